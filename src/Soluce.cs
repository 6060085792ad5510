/*
 * Records a solution as a JSON array of move strings, storing each logged move through ToString;
 * ToJSON nests id, pkg and the moves under a "soluce" key.
 */
using System;
using SimpleJSON;

[Serializable]
public class Soluce
{
	public string pkg = "MAIN";

	public string id = "EMPTY";
	
	public JSONArray moves = new JSONArray();
    
	public virtual void Reset()   
	{ 
		moves = new JSONArray();
	}
	
	public virtual int GetCount()   
	{ 
		return moves.Count;
	}
	
	public virtual string GetMoveAt(int i)   
	{ 
		// The cast uses SimpleJSON's conversion of the node to a string.
		return ((string)moves[i]);
	}
	
	public virtual void LogMove(object move)   
	{ 
		moves.Add(move.ToString());
	}
	
	public virtual string ToJSON()   
	{ 
		var obj = new JSONClass ();
		obj["soluce"]["id"] = id;
		obj["soluce"]["pkg"] = pkg;
		for (int i = 0; i < moves.Count; ++i)
			obj["soluce"]["moves"][i]=moves[i];
		return obj.ToString();
	}
}
