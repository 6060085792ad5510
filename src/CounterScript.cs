/*
 * Shows the player's move count in this object's GUIText and the move limit as "/max" in the
 * CounterTotal object, placing both in the left margin beside the board. AddOne raises the shown
 * number. When the PlayerPrefs value for RetryShown plus the level index is 1 and a limit exists,
 * AddOne also colours the number by how close it is to the limit. SetLevelIndex and SetMaxMoves
 * should run before Reset, because Reset reads both to write the total and to decide whether it is
 * visible.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class CounterScript : MonoBehaviour
{
    public Font numberFont;

    public Defines defines;

    public int font_size = 0;

    public int level_index = 0;

    public int max_moves = 0;

    public virtual void Start()   
    {
    	gameObject.GetComponent<GUIText>().font = numberFont;
    	GameObject.Find("CounterTotal").GetComponent<GUIText>().font = numberFont;
        // The counter text is a tenth of the screen height and the total is half that, e.g. 72 and
        // 36 on a 720-pixel screen.
        font_size = Screen.height / 10;
    	gameObject.GetComponent<GUIText>().fontSize = font_size;
    	GameObject.Find("CounterTotal").GetComponent<GUIText>().fontSize = font_size / 2;
        UpdatePos();
    }

    public virtual void Update()   
    {
    	
    }

    public virtual void SetLevelIndex(int index)   
    {
    	level_index = index;
    }

    public virtual void SetMaxMoves(int max)   
    {
    	max_moves = max;
    }

    public virtual void AddOne()   
    {
    	// The count is kept only in the displayed text, so it is parsed back each time.
    	int counter = UnityBuiltins.parseInt(gameObject.GetComponent<GUIText>().text);
    	// Stops at 99; at the cap the text stays the same but colour and position still update.
    	if (counter < 99)
    	{
    		counter++;
    		gameObject.GetComponent<GUIText>().text = counter.ToString();
    	}
        int retry_shown = PlayerPrefs.GetInt("RetryShown" + level_index, 0);
        if (retry_shown == 1 && max_moves > 0)
        {
            // With max_moves 20: 21 or more is red, 18 to 20 orange, 15 to 17 yellow, and below
            // that black.
            if (counter > max_moves)
    		    gameObject.GetComponent<GUIText>().color = Color.red;
    	    else if (counter >= max_moves - 2)
    		    gameObject.GetComponent<GUIText>().color = new Color(1f, 0.6f, 0f);
    	    else if (counter >= max_moves - 5)
    		    gameObject.GetComponent<GUIText>().color = new Color(0.85f, 0.85f, 0f);
    	    else
    		    gameObject.GetComponent<GUIText>().color = Color.black;
            }
        UpdatePos();
    }

    public virtual void UpdatePos()   
    {
        int board_width = defines.GetBoardWidth();
        float curWidth = gameObject.GetComponent<GUIText>().GetScreenRect().width;
        float totalWidth = Screen.width;
        // This is the margin on each side of the board. With a 1000-pixel screen, a 600-pixel
        // board and a 50-pixel counter, offsetX is 75 and start_x is 0.075, centring the counter
        // in the left margin.
        float difWidth = (totalWidth - board_width) / 2;
        float offsetX = (difWidth - curWidth) / 2;
        float start_x = offsetX / totalWidth;

        GameObject reload = GameObject.Find("Reload");
        // The pixel distance from the top of the screen to the Reload texture's lower edge; the
        // counter's y sits 10% further down.
        float reloadSizeY = Screen.height - reload.GetComponent<GUITexture>().GetScreenRect().y;
        float decSizeY = 1.1f * reloadSizeY;
        float start_y = 1 - decSizeY / Screen.height;

        GUIText total_guitext = GameObject.Find("CounterTotal").GetComponent<GUIText>();

        float total_x_offset = 0.9f * curWidth + total_guitext.GetScreenRect().width / 2;

        int retry_shown = PlayerPrefs.GetInt("RetryShown" + level_index, 0);
        float decTotalWidth = total_guitext.GetScreenRect().width / 2;
        // When the total is shown, both texts move left by half its width so the pair stays
        // centred; otherwise there is no shift.
        if (retry_shown == 0 || max_moves == 0) decTotalWidth = 0;

        Vector3 position = gameObject.transform.position;
        	position.x = start_x - decTotalWidth / Screen.width;
        	position.y = start_y;
        gameObject.transform.position = position;

        Vector3 total_position = total_guitext.transform.position;
        total_position.x = start_x + total_x_offset / Screen.width - decTotalWidth / Screen.width;
        // The total sits one counter font size below the counter.
        total_position.y = start_y - ((float) font_size) / Screen.height;
        total_guitext.transform.position = total_position;
    }

    public virtual void Reset()   
    {
    	gameObject.GetComponent<GUIText>().text = "0";
    	gameObject.GetComponent<GUIText>().color = Color.black;
        int retry_shown = PlayerPrefs.GetInt("RetryShown" + level_index, 0);
    	GameObject.Find("CounterTotal").GetComponent<GUIText>().text = "/" + max_moves;
    	// The total text is always written, but it is made transparent unless retry is shown.
    	if (retry_shown == 1)
    	{
            Color total_color = GameObject.Find("CounterTotal").GetComponent<GUIText>().color;
            total_color.a = 1;
            GameObject.Find("CounterTotal").GetComponent<GUIText>().color = total_color;
        }
        else
        {
            Color total_color = GameObject.Find("CounterTotal").GetComponent<GUIText>().color;
            total_color.a = 0;
            GameObject.Find("CounterTotal").GetComponent<GUIText>().color = total_color;
        }
        UpdatePos();
    }

    public virtual void Main()
    {
    }
}
