/*
 * Checks Defines on its own, with no scene loaded. It covers level file names, the mapping between
 * board cells and world positions, and hint files (Soluce) read from disk or JSON text. Each test
 * makes a bare Defines; the board test creates a Main Camera first.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class DefinesTests : Play
{
	[Fact]
	public void LevelNamesArePaddedToThreeDigits()
	{
		Assert.Equal(new[] { "blevel007", "blevel042", "blevel123", "blevel1000" }, new[] { 7, 42, 123, 1000 }.Select(Defines.ComputeLevelName));
	}

	[Fact]
	public void CellsMapToTheBoardAndBack()
	{
		new GameObject("Main Camera").AddComponent(typeof(Camera));
		Defines defines = new Defines();
		// A 16 by 12 board of 0.66 unit cells, 10.56 by 7.92 units, centred on the origin.
		Vector2 first = defines.GetObjectScreenPositionForGridAt(0, 0), last = defines.GetObjectScreenPositionForGridAt(11, 15);
		// Cell centres lie half a cell inside the board edge: 5.28 − 0.33 = 4.95 and 3.96 − 0.33 =
		// 3.63. Row 0 is at the top and column 0 at the left.
		Assert.Equal(-4.95f, first.x, 4);
		Assert.Equal(3.63f, first.y, 4);
		Assert.Equal(4.95f, last.x, 4);
		Assert.Equal(-3.63f, last.y, 4);
		// Arguments go y then x. A point just inside the top-left corner is cell (0,0), and one
		// outside the board gives (-1,-1).
		Vector2 cell = defines.GetGridPositionForObjectOnScreenAt(3.96f - 0.01f, -5.28f + 0.01f);
		Assert.Equal((0f, 0f), (cell.x, cell.y));
		cell = defines.GetGridPositionForObjectOnScreenAt(4f, -5.3f);
		Assert.Equal((-1f, -1f), (cell.x, cell.y));
		defines.SetGridSize(12f, 12f);
		first = defines.GetObjectScreenPositionForGridAt(0, 0);
		// Twelve columns make the board 7.92 wide, so the first centre moves to −3.96 + 0.33 =
		// −3.63.
		Assert.Equal(-3.63f, first.x, 4);
		Assert.Equal(608, defines.GetBoardWidth());
	}

	[Fact]
	public void HintsLoadFromTheSoluceFile()
	{
		Defines defines = new Defines();
		Soluce soluce = defines.LoadSoluceFromFile("MAIN", "blevel001");
		Assert.Equal(("blevel001", "MAIN", 4, "DOWN"), (soluce.id, soluce.pkg, soluce.GetCount(), soluce.GetMoveAt(1)));
		Assert.Null(defines.LoadSoluceFromFile("MAIN", "blevel404"));
		Assert.Contains("Soluce File not found : blevel404", log.ToString());
	}

	[Fact]
	public void SolucesRoundTripThroughJsonWithAndWithoutMoves()
	{
		Defines defines = new Defines();
		Soluce soluce = new Soluce { id = "blevel003" };
		Assert.Equal("{\"soluce\":{\"id\":\"blevel003\",\"pkg\":\"MAIN\"}}", soluce.ToJSON());
		Assert.Equal(0, defines.LoadSoluceFromJSON(soluce.ToJSON()).GetCount());
		soluce.LogMove("LEFT");
		soluce.LogMove(StringId.MOVE);
		Soluce back = defines.LoadSoluceFromJSON(new StringBuilder(soluce.ToJSON()));
		Assert.Equal(("blevel003", "MAIN", 2, "MOVE"), (back.id, back.pkg, back.GetCount(), back.GetMoveAt(1)));
		soluce.Reset();
		Assert.Equal(0, soluce.GetCount());
	}
}
