/*
 * Drives one bonus tile: Start loads its sprite and animator controller and builds a separate
 * GUIText label showing bonusNumber. Show and Hide set visibility by moving the tile to z -1 or
 * -11 and toggling the label, and shown records which state is current. Clear is a coroutine that
 * fires the Clear trigger, waits, then hides the tile. Reset waits until clearing is false, then
 * shows the tile and fires Animate again. Move places the tile in world space and the label at the
 * matching viewport point.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class BonusBehavior : MonoBehaviour
{
    public Animator anim;
    public int anim_id;
    public int clear_id;
    /// <summary>
    /// True for the whole of Clear, so Reset can wait for it.
    /// </summary>
    public bool clearing = false;
    public int bonusNumber;

    public Font font;
    public GameObject label;
    public bool labelEnabled;
    public bool shown = true;

    public virtual void Start()   
    {
        anim = (Animator) gameObject.GetComponent(typeof(Animator));
        anim.runtimeAnimatorController = AssetLoader.LoadAnimationController("bonus");
        ((SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer))).sprite = AssetLoader.LoadSprite("bonus");
        clear_id = Animator.StringToHash("Clear");
        anim_id = Animator.StringToHash("Animate");
        clearing = false;

        // The label font size is 60% of the sprite's pixel height, so a 50-pixel-tall sprite gives
        // size 30.
        float fontSize = ( (SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer))).sprite.rect.size.y * 0.6f;

        label = new GameObject();
        Vector3 labelPosition = label.transform.position;
        labelPosition.x = gameObject.transform.position.x;
        labelPosition.y = gameObject.transform.position.y;
        label.transform.position = labelPosition;
        label.AddComponent(typeof(GUIText));
        label.GetComponent<GUIText>().anchor = TextAnchor.MiddleCenter;
        label.GetComponent<GUIText>().alignment = TextAlignment.Center;
        label.GetComponent<GUIText>().color = Color.white;
        label.GetComponent<GUIText>().text = string.Empty + bonusNumber;
        label.GetComponent<GUIText>().fontSize = (int) fontSize;
        label.GetComponent<GUIText>().font = font;
        // Starts shown, so the label follows labelEnabled as Show would set it.
        label.GetComponent<GUIText>().enabled = labelEnabled;
    }

    public virtual IEnumerator Clear()   
    {        
        clearing = true;
        // A random delay of up to 0.15 s, so bonuses cleared together do not start their animation
        // on the same frame.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.15f));
        anim.SetTrigger(clear_id);

        // Gives the Clear animation 0.7 s before the tile is hidden.
        yield return new WaitForSeconds(0.7f);

        Vector3 position = gameObject.transform.position;
        position.z = -11;
        gameObject.transform.position = position;
        clearing = false;
        Hide();
    }

    public virtual IEnumerator Reset()   
    {
        while (clearing) yield return new WaitForSeconds(0.1f);
        Show();
        anim.SetTrigger(anim_id);
    }

    public virtual void Hide()   
    {
        Vector3 position = gameObject.transform.position;
        position.z = -11;
        gameObject.transform.position = position;
        label.GetComponent<GUIText>().enabled = false;
        shown = false;
    }

    public virtual void Show()   
    {
        Vector3 position = gameObject.transform.position;
        position.z = -1;
        gameObject.transform.position = position;
        if (labelEnabled) label.GetComponent<GUIText>().enabled = true; else label.GetComponent<GUIText>().enabled = false;
        shown = true;
    }

    public virtual void setLabelEnabled(bool enabled)   
    {
        labelEnabled = enabled;
        // Reapplies the current visibility so the new label setting takes effect at once, without
        // changing shown.
        if (shown) Show(); else Hide();
    }

    public virtual void Move(float x, float y)   
    {        
        Vector3 position = gameObject.transform.position;
        position.x = x;
        position.y = y;
        gameObject.transform.position = position;

        int ScreenHeight = Screen.height;
        int ScreenWidth = Screen.width;

        float cameraHeight = ((Camera) Camera.main.GetComponent(typeof(Camera))).orthographicSize;
        float cameraWidth = ((Camera) Camera.main.GetComponent(typeof(Camera))).orthographicSize * ScreenWidth / ScreenHeight;

        float heightAreaSize = cameraHeight * 2;
        float widthAreaSize = cameraWidth * 2;

        // This reduces to (x + cameraWidth) / (2 * cameraWidth), a 0 to 1 viewport fraction. With
        // orthographic size 5 on an 800x600 screen, cameraWidth is about 6.67, so x = 0 gives 0.5
        // and x = -6.67 gives 0.
        float xScreen = (x + cameraWidth) * ScreenWidth / widthAreaSize / ScreenWidth;

        Vector3 labelPosition = label.transform.position;
        labelPosition.x = xScreen;
        label.transform.position = labelPosition;

        // The same mapping vertically: y from -cameraHeight to cameraHeight becomes 0 to 1.
        float yScreen = (y + cameraHeight) * ScreenHeight / heightAreaSize / ScreenHeight;

        labelPosition = label.transform.position;
        labelPosition.y = yScreen;
        label.transform.position = labelPosition;
    }        

    public virtual void Update()
    {
    }        

    public virtual void Main()
    {
    }
}
