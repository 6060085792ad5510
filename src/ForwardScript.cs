/// <summary>
/// Drives a corner button that works in one of two modes, chosen by share at Start. DisplayNext and
/// DisplayShare load the matching texture, size the GUITexture inset to it, record button_w and
/// button_h, set the mode and then call Place, which puts the button near the bottom-right corner.
/// A tap arrives as OnTouchHandler, for example from EndScene.Update, and DoForward then either
/// sends DoSimpleShare to the object named MSO or advances CurrentLevel and returns to the menu.
/// </summary>
[System.Serializable]
public class ForwardScript : UnityEngine.MonoBehaviour
{
    public Globals globals;
    
    public Defines defines;
    
    /// <summary>
    /// Button size in pixels, overwritten from the loaded texture before Place reads it.
    /// </summary>
    public int button_w;
    
    public int button_h;
    
    /// <summary>
    /// Selects the mode: true means share, false means next level. DoForward branches on it after
    /// the display methods set it.
    /// </summary>
    public bool share;
    
    public virtual void Start()
    {
        if(share)
        {
            DisplayShare();
        }else{
            DisplayNext();
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Place()
    {
        float width = UnityEngine.Screen.width;
        // Space left on each side of the board. The button is centered in the right-hand strip,
        // and the same gap, taken as a fraction of width, serves as the bottom margin. With width
        // 1000, board 600 and button 100, back_width is 200, the gap is 50 and the margin is 0.05.
        float back_width = ((width - defines.GetBoardWidth()) / 2);
        float buttonGap = ((back_width - button_w) / 2);
        float margin = (buttonGap / width);
        float buttonW = button_w;
        buttonW /= UnityEngine.Screen.width;
        // Continuing that example, buttonW is 0.1, so x becomes 1 - 0.1 - 0.05 = 0.85.
        float buttonX = (1 - buttonW - margin);
        UnityEngine.Vector3 position = gameObject.transform.position;
        position.x = buttonX;
        gameObject.transform.position = position;
        // The vertical offset reuses the horizontally derived margin, so it scales with screen
        // width, not height.
        float buttonY = margin;
        position = gameObject.transform.position;
        position.y = buttonY;
        gameObject.transform.position = position;
    }
    
    public virtual void DisplayNext()
    {
        UnityEngine.GUITexture next_element = (UnityEngine.GUITexture)gameObject.GetComponent(typeof(UnityEngine.GUITexture));
        UnityEngine.Texture next_texture = AssetLoader.LoadTexture("ui_next");
        next_element.GetComponent<UnityEngine.GUITexture>().texture = next_texture;
        UnityEngine.Rect next_inset = next_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
        next_inset.width = next_texture.width;
        next_element.GetComponent<UnityEngine.GUITexture>().pixelInset = next_inset;
        next_inset = next_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
        next_inset.height = next_texture.height;
        next_element.GetComponent<UnityEngine.GUITexture>().pixelInset = next_inset;
        button_w = next_texture.width;
        button_h = next_texture.height;
        share = false;
        Place();
    }
    
    public virtual void DisplayShare()
    {
        // Android uses its own share texture, and every other platform uses the iOS one. Both
        // branches otherwise size the inset the same way.
        if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            UnityEngine.GUITexture share_element = (UnityEngine.GUITexture)gameObject.GetComponent(typeof(UnityEngine.GUITexture));
            UnityEngine.Texture share_tex = AssetLoader.LoadTexture("share_android");
            share_element.GetComponent<UnityEngine.GUITexture>().texture = share_tex;
            UnityEngine.Rect share_inset = share_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
            share_inset.width = share_tex.width;
            share_element.GetComponent<UnityEngine.GUITexture>().pixelInset = share_inset;
            share_inset = share_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
            share_inset.height = share_tex.height;
            share_element.GetComponent<UnityEngine.GUITexture>().pixelInset = share_inset;
            button_w = share_tex.width;
            button_h = share_tex.height;
        }else{
            UnityEngine.GUITexture share_element = (UnityEngine.GUITexture)gameObject.GetComponent(typeof(UnityEngine.GUITexture));
            UnityEngine.Texture share_tex = AssetLoader.LoadTexture("share_ios");
            share_element.GetComponent<UnityEngine.GUITexture>().texture = share_tex;
            UnityEngine.Rect share_inset = share_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
            share_inset.width = share_tex.width;
            share_element.GetComponent<UnityEngine.GUITexture>().pixelInset = share_inset;
            share_inset = share_element.GetComponent<UnityEngine.GUITexture>().pixelInset;
            share_inset.height = share_tex.height;
            share_element.GetComponent<UnityEngine.GUITexture>().pixelInset = share_inset;
            button_w = share_tex.width;
            button_h = share_tex.height;
        }
        share = true;
        Place();
    }
    
    public virtual void DoShare()
    {
    }
    
    public virtual void DoForward()
    {
        if(share)
        {
            // Share mode hands the work to whatever script on MSO handles DoSimpleShare.
            // GameObject.Find looks it up by name on each tap.
            UnityEngine.GameObject.Find("MSO").SendMessage("DoSimpleShare");
        }else{
            int level = UnityEngine.PlayerPrefs.GetInt("CurrentLevel", 1);
            int last_level = UnityEngine.PlayerPrefs.GetInt("MaxLevel", 1);
            // The level advances only while it is below MaxLevel. At the last unlocked level the
            // tap does nothing, not even returning to the menu. The new level is saved before
            // globals.BackToMenu runs.
            if(level < last_level)
            {
                level += 1;
                UnityEngine.PlayerPrefs.SetInt("CurrentLevel", level);
                globals.BackToMenu();
            }
        }
    }
    
    /// <summary>
    /// Entry point for the message EndScene.Update sends to the GUI element under a finished touch.
    /// </summary>
    public virtual void OnTouchHandler()
    {
        DoForward();
    }
}
