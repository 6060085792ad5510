/*
 * Holds one level's data: package and id strings, a move limit, ball and square coordinates, and
 * twelve arrays of sixteen ints.
 */
using System;

[Serializable]
public class Level
{
	public string pkg = "MAIN";

	public string id = "EMPTY";

    public int max_moves = 0;
	
	public int ball_x;
	public int ball_y; 
	public int square_x = 15;
	public int square_y = 11;
	
	public int[][] grid = new int[][] {new int[16],new int[16],new int[16],new int[16],new int[16],new int[16],new int[16],new int[16],new int[16],new int[16],new int[16],new int[16]};
}
