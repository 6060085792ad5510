using System;
using System.IO;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Play screen state: loads the current level, places the ball and the square, records the moves
/// and routes finished touches to the buttons.
/// </summary>
[Serializable]
public class Globals : MonoBehaviour
{
	public Defines defines;

	public CounterScript counter;

	public GameObject ball;

	public GameObject square;

	/// <summary>
	/// Set while a move animation plays; the reload button does nothing meanwhile.
	/// </summary>
	public bool animating;

	public Level level = new Level();

	public Soluce soluce = new Soluce();

	public virtual void Start()
	{
		int index = PlayerPrefs.GetInt("CurrentLevel", 1);
		string levelName = Defines.ComputeLevelName(index);
		TextAsset f = (TextAsset)Resources.Load("Levels/" + levelName, typeof(TextAsset));
		// As with a missing soluce file, a missing level file is logged and the default Level kept.
		if (f == null)
		{
			Debug.Log("Level File not found : " + levelName);
		}
		else
		{
			LoadLevelFromJSON(f.text);
		}
		defines.SetGridSize(level.grid[0].Length, level.grid.Length);
		counter.SetLevelIndex(index);
		counter.SetMaxMoves(level.max_moves);
		ReloadLevel();
	}

	/// <summary>
	/// Reads a JSON object shaped like {"level":{"pkg","id","max_moves","ball_x",...,"grid":[[...]]}}.
	/// </summary>
	public virtual void LoadLevelFromJSON(string json)
	{
		JSONNode node = JSON.Parse(json)["level"];
		level.pkg = node["pkg"];
		level.id = node["id"];
		level.max_moves = node["max_moves"].AsInt;
		level.ball_x = node["ball_x"].AsInt;
		level.ball_y = node["ball_y"].AsInt;
		level.square_x = node["square_x"].AsInt;
		level.square_y = node["square_y"].AsInt;
		for (int y = 0; y < level.grid.Length; y++)
		{
			for (int x = 0; x < level.grid[y].Length; x++)
			{
				level.grid[y][x] = node["grid"][y][x].AsInt;
			}
		}
	}

	/// <summary>
	/// Restarts the level in place: no moves recorded, the counter at 0, ball and square back on
	/// their cells.
	/// </summary>
	public virtual void ReloadLevel()
	{
		soluce.Reset();
		counter.Reset();
		defines.MoveObjectAt(ball, level.ball_y, level.ball_x);
		defines.MoveObjectAt(square, level.square_y, level.square_x);
	}

	/// <summary>
	/// menu_root picks the menu, or the end screen once the game is finished.
	/// </summary>
	public virtual void BackToMenu()
	{
		Application.LoadLevel("menu_root");
	}

	/// <summary>
	/// Writes the recorded moves where Defines.LoadSoluceFromFile reads them.
	/// </summary>
	public virtual void SaveMoves()
	{
		soluce.id = level.id;
		soluce.pkg = level.pkg;
		string fileName = soluce.pkg + "-" + soluce.id + "-soluce.txt";
		File.WriteAllText(Path.Combine(Application.dataPath, "Resources", "Soluces", fileName), soluce.ToJSON());
	}

	/// <summary>
	/// As on the end screen, a touch that ends on a button sends it OnTouchHandler, once a frame.
	/// </summary>
	public virtual void Update()
	{
		GUILayer guiLayer = (GUILayer)Camera.main.GetComponent(typeof(GUILayer));
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				GUIElement hitElement = guiLayer.HitTest(Input.GetTouch(i).position);
				if (hitElement)
				{
					hitElement.SendMessage("OnTouchHandler");
					break;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
