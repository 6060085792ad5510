/*
 * Builds the end-of-game screen at runtime. Start creates or fills GUIText labels for a title, a
 * subtitle showing the stored total play time, a body text, a share button caption and a skip
 * caption, and it sizes the share button texture to the screen. Update hit-tests touches that have
 * ended against the main camera's GUI layer and sends OnTouchHandler to the touched element, which
 * is how button scripts such as ForwardScript react. ShareCancelled and ShareSuccess are
 * coroutines that log the outcome, reset CurrentLevel to 1 and load play_screen after a delay. The
 * serialized references defines, font, facebookButton, facebookLabel, skipLabel, dialog and
 * googleAnalytics must be assigned before Start runs.
 */
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class EndScene : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject congratsLabel;
    
    public UnityEngine.GameObject subtitleLabel;
    
    public UnityEngine.GameObject detailsLabel;
    
    public UnityEngine.GameObject label;
    
    public UnityEngine.GameObject facebookButton;
    
    public UnityEngine.GameObject facebookLabel;
    
    public UnityEngine.GameObject skipLabel;
    
    public Defines defines;
    
    public UnityEngine.Font font;
    
    public RetryDialogScript dialog;
    
    public GoogleAnalyticsV4 googleAnalytics;
    
    public virtual void Start()
    {
        UnityEngine.Debug.Log("End Scene Start");
        googleAnalytics.LogScreen("FacebookShare");
        int screen_h = UnityEngine.Screen.height;
        // Font sizes scale with screen height through integer division. For example, 1080 px gives
        // 108, 67 and 54.
        int title_font_size = (screen_h / 10);
        int subtitle_font_size = (screen_h / 16);
        int body_font_size = (screen_h / 20);
        // Any object assigned in the inspector is replaced by a fresh one. Positions below are
        // viewport coordinates from 0 to 1, so an x of 0.5 centers the label horizontally.
        congratsLabel = new UnityEngine.GameObject();
        // transform.position returns a copy of the Vector3, so each component change must be
        // written back. Reading it again before setting y keeps the x that was just stored.
        UnityEngine.Vector3 congrats_pos = congratsLabel.transform.position;
        congrats_pos.x = 0.5f;
        congratsLabel.transform.position = congrats_pos;
        congrats_pos = congratsLabel.transform.position;
        congrats_pos.y = 0.9f;
        congratsLabel.transform.position = congrats_pos;
        congratsLabel.AddComponent(typeof(UnityEngine.GUIText));
        UnityEngine.GUIText congrats_text = congratsLabel.GetComponent<UnityEngine.GUIText>();
        congrats_text.anchor = UnityEngine.TextAnchor.MiddleCenter;
        congrats_text.alignment = UnityEngine.TextAlignment.Center;
        congrats_text.color = UnityEngine.Color.black;
        congrats_text.text = defines.__(StringId.CONGRATS);
        congrats_text.fontSize = title_font_size;
        congrats_text.font = font;
        subtitleLabel = new UnityEngine.GameObject();
        UnityEngine.Vector3 subtitle_pos = subtitleLabel.transform.position;
        subtitle_pos.x = 0.5f;
        subtitleLabel.transform.position = subtitle_pos;
        subtitle_pos = subtitleLabel.transform.position;
        subtitle_pos.y = 0.78f;
        subtitleLabel.transform.position = subtitle_pos;
        subtitleLabel.AddComponent(typeof(UnityEngine.GUIText));
        string subtitle_string = defines.__(StringId.CONGRATS_SUBTITLE);
        // Total play time in seconds, or 0 if none was ever stored. The value is floored, so
        // partial seconds never round up.
        float play_time_total = UnityEngine.PlayerPrefs.GetFloat("TotalGameTime", 0f);
        UnityEngine.Debug.Log("EndScene : TotalPlayTime = " + play_time_total);
        double ptt_val = UnityEngine.Mathf.Floor(play_time_total);
        string time_string = string.Empty;
        // 45 s gives "45 " plus the seconds word. 125 s gives "2 " plus the minutes word, and the
        // leftover seconds are dropped.
        if(ptt_val < 60)
        {
            time_string = string.Format("{0} " + defines.__(StringId.SECONDS), (int)UnityEngine.Mathf.Floor((float)ptt_val));
        }else{
            if(ptt_val < 3600)
            {
                float pttm = UnityEngine.Mathf.Floor((float)(ptt_val/60));
                time_string = string.Format("{0} " + defines.__(StringId.MINUTES), pttm);
            }else{
                // The hours form uses a fixed h separator. 3725 s gives ptth 1 and pttm_m
                // floor(125/60) = 2, and minutes below 10 are zero-padded, giving "1h02".
                float ptth = UnityEngine.Mathf.Floor((float)(ptt_val/3600));
                float pttm_m = UnityEngine.Mathf.Floor((float)((ptt_val - (ptth * 3600))/60));
                time_string = string.Format("{0}h{1}", ptth, (pttm_m >= 10)? (object)pttm_m : "0" + pttm_m);
            }
        }
        // The localized subtitle carries a {0} placeholder. Replace does not interpret braces, so
        // any other braces in the text are left as they are.
        subtitle_string = subtitle_string.Replace("{0}", time_string);
        UnityEngine.GUIText subtitle_text = subtitleLabel.GetComponent<UnityEngine.GUIText>();
        subtitle_text.anchor = UnityEngine.TextAnchor.MiddleCenter;
        subtitle_text.alignment = UnityEngine.TextAlignment.Center;
        subtitle_text.color = UnityEngine.Color.black;
        subtitle_text.text = subtitle_string;
        subtitle_text.fontSize = subtitle_font_size;
        subtitle_text.font = font;
        detailsLabel = new UnityEngine.GameObject();
        UnityEngine.Vector3 details_pos = detailsLabel.transform.position;
        details_pos.x = 0.5f;
        detailsLabel.transform.position = details_pos;
        details_pos = detailsLabel.transform.position;
        details_pos.y = 0.5f;
        detailsLabel.transform.position = details_pos;
        detailsLabel.AddComponent(typeof(UnityEngine.GUIText));
        UnityEngine.GUIText details_text = detailsLabel.GetComponent<UnityEngine.GUIText>();
        details_text.anchor = UnityEngine.TextAnchor.MiddleCenter;
        details_text.alignment = UnityEngine.TextAlignment.Center;
        details_text.color = UnityEngine.Color.black;
        details_text.text = defines.__(StringId.CONGRATS_BODY);
        details_text.fontSize = body_font_size;
        details_text.font = font;
        UnityEngine.Vector3 fb_button_pos = facebookButton.transform.position;
        fb_button_pos.x = 0.5f;
        facebookButton.transform.position = fb_button_pos;
        fb_button_pos = facebookButton.transform.position;
        fb_button_pos.y = 0.1f;
        facebookButton.transform.position = fb_button_pos;
        // facebookButton must already carry a GUITexture, whose texture is swapped for the one
        // loaded by AssetLoader.
        UnityEngine.GUITexture fb_element = ((UnityEngine.GUITexture)facebookButton.GetComponent(typeof(UnityEngine.GUITexture)));
        UnityEngine.Texture fb_texture = AssetLoader.LoadTexture("facebook");
        fb_element.GetComponent<UnityEngine.GUITexture>().texture = fb_texture;
        float fb_texture_w = fb_texture.width;
        float fb_texture_h = fb_texture.height;
        // The aspect ratio is kept when shrinking. With a 1000 px wide screen and a 500x100
        // texture, the width is capped at 350 and the height becomes 70.
        float ratio = (fb_texture_w / fb_texture_h);
        float screen_w = UnityEngine.Screen.width;
        if(fb_texture_w > 0.35f * screen_w)
        {
            fb_texture_w = 0.35f * screen_w;
            fb_texture_h = (fb_texture_w / ratio);
        }
        // pixelInset is a Rect copy, so each field is written back. Negative half-size x and y
        // center the texture on its viewport position, for example -175 and -35 for a 350x70
        // texture.
        UnityEngine.Rect fb_inset = fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
        fb_inset.x = (-fb_texture_w / 2);
        fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset = fb_inset;
        fb_inset = fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
        fb_inset.y = (-fb_texture_h / 2);
        fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset = fb_inset;
        fb_inset = fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
        fb_inset.width = fb_texture_w;
        fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset = fb_inset;
        fb_inset = fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
        fb_inset.height = fb_texture_h;
        fb_element.GetComponent<UnityEngine.GUITexture>().pixelInset = fb_inset;
        float fb_button_x = facebookButton.transform.position.x;
        // Button width as a fraction of screen width, so it can be combined with the viewport x
        // coordinates below.
        float fb_button_rect_w = (fb_texture_w / UnityEngine.Screen.width);
        UnityEngine.Vector3 fb_label_pos = facebookLabel.transform.position;
        // Provisional x, replaced once the caption's width can be measured.
        fb_label_pos.x = 0.4f;
        facebookLabel.transform.position = fb_label_pos;
        fb_label_pos = facebookLabel.transform.position;
        fb_label_pos.y = 0.1f;
        facebookLabel.transform.position = fb_label_pos;
        facebookLabel.AddComponent(typeof(UnityEngine.GUIText));
        UnityEngine.GUIText fb_label_text = facebookLabel.GetComponent<UnityEngine.GUIText>();
        fb_label_text.anchor = UnityEngine.TextAnchor.MiddleLeft;
        fb_label_text.alignment = UnityEngine.TextAlignment.Left;
        fb_label_text.color = UnityEngine.Color.white;
        fb_label_text.text = defines.__(StringId.SHARE_BUTTON);
        fb_label_text.fontSize = body_font_size;
        fb_label_text.font = font;
        // This is measured only after the text, size and font are set, because the screen rect
        // depends on them.
        float fb_label_w = facebookLabel.GetComponent<UnityEngine.GUIText>().GetScreenRect().width;
        float fb_label_rect_w = (fb_label_w / UnityEngine.Screen.width);
        // Places the MiddleLeft-anchored caption so it is centered within the button, shifted
        // right by 5% of the button width. Button x 0.5, button width 0.35 and caption width 0.2
        // give 0.5 - 0.175 + 0.0175 + 0.075 = 0.4175.
        float fb_label_x = (fb_button_x - (fb_button_rect_w / 2) + 0.05f * fb_button_rect_w + (fb_button_rect_w - fb_label_rect_w) / 2);
        fb_label_pos = facebookLabel.transform.position;
        fb_label_pos.x = fb_label_x;
        facebookLabel.transform.position = fb_label_pos;
        UnityEngine.Vector3 skip_pos = skipLabel.transform.position;
        skip_pos.x = 0.93f;
        skipLabel.transform.position = skip_pos;
        skip_pos = skipLabel.transform.position;
        skip_pos.y = 0.1f;
        skipLabel.transform.position = skip_pos;
        skipLabel.AddComponent(typeof(UnityEngine.GUIText));
        UnityEngine.GUIText skip_text = skipLabel.GetComponent<UnityEngine.GUIText>();
        skip_text.anchor = UnityEngine.TextAnchor.MiddleCenter;
        skip_text.alignment = UnityEngine.TextAlignment.Center;
        skip_text.color = UnityEngine.Color.grey;
        skip_text.text = defines.__(StringId.SKIP);
        // The skip caption uses a fixed pixel size, unlike the screen-scaled labels.
        skip_text.fontSize = 34;
        skip_text.font = font;
    }
    
    /// <summary>
    /// An iterator method runs nothing until it is enumerated, so this must be started as a
    /// coroutine. It resets CurrentLevel to 1, then waits one second before loading play_screen.
    /// </summary>
    public virtual System.Collections.IEnumerator ShareCancelled()
    {
        googleAnalytics.LogEvent("FacebookShare", "Cancelled", string.Empty, 0);
        UnityEngine.PlayerPrefs.SetInt("CurrentLevel", 1);
        yield return (new UnityEngine.WaitForSeconds(1));
        UnityEngine.Application.LoadLevel("play_screen");
    }
    
    /// <summary>
    /// Shows the thanks message through the shared dialog for 2.5 seconds and hides it before the
    /// scene change. CurrentLevel is reset to 1, as on cancel.
    /// </summary>
    public virtual System.Collections.IEnumerator ShareSuccess()
    {
        googleAnalytics.LogEvent("FacebookShare", "Success", string.Empty, 0);
        UnityEngine.PlayerPrefs.SetInt("CurrentLevel", 1);
        dialog.message = defines.__(StringId.THANKS);
        dialog.showDialog = true;
        yield return new UnityEngine.WaitForSeconds(2.5f);
        dialog.showDialog = false;
        UnityEngine.Application.LoadLevel("play_screen");
    }
    
    public virtual void Update()
    {
        // Needs Camera.main to exist and to carry a GUILayer component.
        UnityEngine.GUILayer guiLayer = ((UnityEngine.GUILayer)UnityEngine.Camera.main.GetComponent(typeof(UnityEngine.GUILayer)));
        for(int i = 0; i < UnityEngine.Input.touchCount; i++)
        {
            // Only touches that have ended count as taps, so a press followed by a release
            // triggers once.
            if(UnityEngine.Input.GetTouch(i).phase.Equals(UnityEngine.TouchPhase.Ended))
            {
                UnityEngine.GUIElement hitElement = guiLayer.HitTest(UnityEngine.Input.GetTouch(i).position);
                if(hitElement != null)
                {
                    // The element is reached by message, so any script on the hit object with an
                    // OnTouchHandler method responds. The break limits each Update to the first
                    // element hit.
                    hitElement.SendMessage("OnTouchHandler");
                    break;
                }
            }
        }
    }
}
