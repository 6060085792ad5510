/*
 * Keeps the board's grid size and offers shared helpers: converting between grid cells and world
 * positions under the main orthographic camera, loading move solutions from JSON text assets,
 * counting level assets at start, and returning interface text in the system language. The three
 * size helpers share one derivation. They take the available height, remove a 1% margin, scale it
 * by AssetLoader.boardRatio, and divide by gridHeight to get one cell's size. The board width is
 * then gridWidth cells of that size, centred on the origin. SetGridSize changes the grid that
 * every later position call uses.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using SimpleJSON;
using Boo.Lang.Builtins;
using Boo.Lang;
using UnityScript.Steps;
using UnityScript.Expressions;
using UnityEngine.UI;
using UnityScript;

[Serializable]
public class Defines : MonoBehaviour
{

	/// <summary>
	/// Shared by every instance and filled only in Start, so it reads 0 until some Defines has
	/// started; if several instances start, the last one's count stays.
	/// </summary>
	[NonSerialized]
	public static int numberOfLevels;

	/// <summary>
	/// Number of rows; the size helpers divide by it to get the cell size, so 0 gives an infinite
	/// or NaN size.
	/// </summary>
	public float gridHeight;

	/// <summary>
	/// Number of columns; multiplied by the cell size to get the board width, which the board is
	/// centred on.
	/// </summary>
	public float gridWidth;

	/// <summary>
	/// Defaults to a 16-column by 12-row grid; values serialized on the component replace these
	/// when Unity loads it.
	/// </summary>
	public Defines()
	{
		gridHeight = 12f;
		gridWidth = 16f;
	}

	/// <summary>
	/// Expects an object "soluce" holding "id", "pkg" and a "moves" array. Input that is not
	/// already a string is coerced through the Boo runtime before parsing. Each move is written by
	/// index into soluce.moves, so that collection must accept every index from 0 to the move count
	/// minus one.
	/// </summary>
	public virtual Soluce LoadSoluceFromJSON(object json)
	{
		Soluce soluce = new Soluce();
		object text = json;
		if (!(json is string))
		{
			text = RuntimeServices.Coerce(text, typeof(string));
		}
		JSONNode mJSON = JSON.Parse((string)text);
		soluce.id = (string)mJSON["soluce"]["id"];
		soluce.pkg = (string)mJSON["soluce"]["pkg"];
		// The move count is read from the parsed tree on every pass; an empty or absent array
		// copies nothing and leaves soluce.moves as constructed.
		for (int i = 0; i < mJSON["soluce"]["moves"].Count; i++)
		{
			soluce.moves[i] = mJSON["soluce"]["moves"][i];
		}
		return soluce;
	}

	/// <summary>
	/// Builds a resource path such as "Soluces/p1-3-soluce" for pkgName "p1" and levelId 3. When no
	/// TextAsset exists there, it logs the level id and returns null, so callers must handle a null
	/// Soluce.
	/// </summary>
	public virtual Soluce LoadSoluceFromFile(object pkgName, object levelId)
	{
		string fileName = "Soluces/" + pkgName + "-" + levelId + "-soluce";
		TextAsset f = (TextAsset)Resources.Load(fileName, typeof(TextAsset));
		Soluce soluce;
		if (f == null)
		{
			Debug.Log("Soluce File not found : " + levelId);
			soluce = null;
		}
		else
		{
			string json = f.text;
			soluce = LoadSoluceFromJSON(json);
		}
		return soluce;
	}

	/// <summary>
	/// Counts every TextAsset under the "Levels" resources folder once, at startup, and publishes
	/// the count through the static field.
	/// </summary>
	public virtual void Start()
	{
		UnityEngine.Object[] levels = Resources.LoadAll("Levels", typeof(TextAsset));
		numberOfLevels = levels.GetLength(0);
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Takes the values as given with no range check; call it before any position conversion for a
	/// level whose grid differs from the current one.
	/// </summary>
	public virtual void SetGridSize(float w, float h)
	{
		gridWidth = w;
		gridHeight = h;
	}

	/// <summary>
	/// Returns the world-space centre of the cell at row y, column x, with row 0 at the top and
	/// rows growing downward. Example with orthographicSize 5 and boardRatio 1: height 10, less 1%
	/// gives 9.9, cell 9.9/12 = 0.825, board width 16*0.825 = 13.2. Cell (0,0) then gives x =
	/// 0.4125 - 6.6 = -6.1875 and y = 4.95 - 0.4125 = 4.5375.
	/// </summary>
	public virtual Vector2 GetObjectScreenPositionForGridAt(int y, int x)
	{
		Vector2 res = default(Vector2);
		float contSize = 2 * Camera.main.GetComponent<Camera>().orthographicSize;
		float contHeightWithMargin = contSize - contSize * (1 / 100f);
		float contHeightWithBoard = contHeightWithMargin * AssetLoader.boardRatio;
		float unitSize = contHeightWithBoard / gridHeight;
		float contWidth = gridWidth * unitSize;
		// Adding half a cell centres the object in its cell, and subtracting half the board width
		// puts the board's horizontal middle at world x 0.
		res.x = x * unitSize + (unitSize / 2) - (contWidth / 2);
		// The sign is flipped because grid rows count downward while world y points up.
		res.y = contHeightWithBoard / 2 - (y * unitSize + (unitSize / 2));
		return res;
	}

	/// <summary>
	/// Returns the text for id in French, Spanish or German when the system language matches, and
	/// in English otherwise. An id missing from a language block falls through to the English
	/// table, and an id missing there gives an empty string. Texts containing {0} are format
	/// templates that callers fill in. Texts ending in a space, such as the "buy credits" one,
	/// expect a price to be appended.
	/// </summary>
	public virtual string __(StringId id)
	{
		if (Application.systemLanguage == SystemLanguage.French)
		{
			StringId frenchId = id;
			if (frenchId == StringId.SWIPE_RIGHT)
			{
				return "Balayez à droite";
			}
			if (frenchId == StringId.SWIPE_LEFT)
			{
				return "Balayez à gauche";
			}
			if (frenchId == StringId.SWIPE_UP)
			{
				return "Balayez vers le haut";
			}
			if (frenchId == StringId.SWIPE_DOWN)
			{
				return "Balayez vers le bas";
			}
			if (frenchId == StringId.TAP)
			{
				return "Touchez l'écran";
			}
			if (frenchId == StringId.TRY_AGAIN)
			{
				return "Essayez encore ! {0} coups ou moins !";
			}
			if (frenchId == StringId.NOT_BAD)
			{
				return "Pas mal ! Mais pouvez-vous le refaire en {0} coups ?";
			}
			if (frenchId == StringId.CONGRATS)
			{
				return "Félicitations !";
			}
			if (frenchId == StringId.CONGRATS_SUBTITLE)
			{
				return "Vous avez fini le jeu en {0} !";
			}
			if (frenchId == StringId.CONGRATS_BODY)
			{
				return "Défiez vos amis et comparez vos aptitudes\nen partageant votre score sur Facebook.\nQui sera le plus malin ?";
			}
			if (frenchId == StringId.SHARE_BUTTON)
			{
				return "Partager";
			}
			if (frenchId == StringId.SKIP)
			{
				return "Ignorer";
			}
			if (frenchId == StringId.THANKS)
			{
				return "Merci !";
			}
			if (frenchId == StringId.MINUTES)
			{
				return "minutes";
			}
			if (frenchId == StringId.SECONDS)
			{
				return "secondes";
			}
			if (frenchId == StringId.TAKE)
			{
				return "Prendre";
			}
			if (frenchId == StringId.WITH)
			{
				return "avec";
			}
			if (frenchId == StringId.MOVE)
			{
				return "Déplacer";
			}
			if (frenchId == StringId.TO_BOTTOM_LEFT)
			{
				return "en bas à gauche";
			}
			if (frenchId == StringId.ABOVE)
			{
				return "au dessus";
			}
			if (frenchId == StringId.LEVEL)
			{
				return "Niveau";
			}
			if (frenchId == StringId.NO_HINTS)
			{
				return "Aucun indice n'est disponible pour ce niveau.";
			}
			if (frenchId == StringId.CREDITS)
			{
				return "Crédits restants :";
			}
			if (frenchId == StringId.STUCK)
			{
				return "Coincé ?\n\nVous pouvez acheter des crédits d'aide et les utiliser pour\ndébloquer jusqu'à 2 indices par niveau : le 1er pour vous guider\net le 2ème pour obtenir une partie de la solution.";
			}
			if (frenchId == StringId.BUY_CREDITS)
			{
				return "Acheter 10 crédits pour ";
			}
			if (frenchId == StringId.UNLOCK_HINT_1)
			{
				return "Débloquer l'indice n°1";
			}
			if (frenchId == StringId.UNLOCK_HINT_2)
			{
				return "Débloquer l'indice n°2";
			}
			if (frenchId == StringId.THEN)
			{
				return "puis";
			}
			if (frenchId == StringId.START_WITH)
			{
				return "Démarrer par : ";
			}
			if (frenchId == StringId.BUY_CREDITS_NO_PRICE)
			{
				return "Acheter 10 crédits";
			}
			if (frenchId == StringId.SQUARE_HELP)
			{
				return "Toucher l'écran une fois permet de\nbasculer entre la boule et le carré.\nVous pouvez maintenant déplacer le carré.";
			}
			if (frenchId == StringId.FREE_HELP)
			{
				return "* Les indices sont gratuits pour ce niveau, utilisez les !";
			}
			if (frenchId == StringId.SQUARE_BALL_HELP)
			{
				return "Vous pouvez vous appuyer contre la\nboule avec le carré (et vice versa) pour\naccéder à de nouvelles zones de la grille.";
			}
			if (frenchId == StringId.SHARE_FRIEND)
			{
				return "Partagez avec un ami";
			}
			if (frenchId == StringId.NEXT_LEVEL)
			{
				return "Niveau suivant";
			}
			if (frenchId == StringId.CLEARED)
			{
				return "Niveaux terminés";
			}
			if (frenchId == StringId.WIN_LABEL)
			{
				return "et gagnez 2 crédits d'aide";
			}
		}
		// Reached for French only when the id matched none of the French entries; the language
		// test then fails and the code continues to the English table.
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			StringId spanishId = id;
			if (spanishId == StringId.SWIPE_RIGHT)
			{
				return "Deslízate a la derecha";
			}
			if (spanishId == StringId.SWIPE_LEFT)
			{
				return "Deslízate a la izquierda";
			}
			if (spanishId == StringId.SWIPE_UP)
			{
				return "Deslízate hacia ariba";
			}
			if (spanishId == StringId.SWIPE_DOWN)
			{
				return "Deslízate hacia abajo";
			}
			if (spanishId == StringId.TAP)
			{
				return "Pulse sobre la pantalla";
			}
			if (spanishId == StringId.TRY_AGAIN)
			{
				return "¡Inténtalo de nuevo! {0} movimientos o menos.";
			}
			if (spanishId == StringId.NOT_BAD)
			{
				return "¡No está mal! ¿Puede hacerlo en {0} movimientos?";
			}
			if (spanishId == StringId.CONGRATS)
			{
				return "¡Enhorabuena!";
			}
			if (spanishId == StringId.CONGRATS_SUBTITLE)
			{
				return "¡Ha terminado este difícil juego en {0}!";
			}
			if (spanishId == StringId.CONGRATS_BODY)
			{
				return "Desafía a tus amigos y vea cómo se comparan,\ncompartiendo su tiempo en Facebook.\n¡Vamos a ver quién es el más listo!";
			}
			if (spanishId == StringId.SHARE_BUTTON)
			{
				return "Compartir";
			}
			if (spanishId == StringId.SKIP)
			{
				return "Omitir";
			}
			if (spanishId == StringId.THANKS)
			{
				return "¡Gracias!";
			}
			if (spanishId == StringId.MINUTES)
			{
				return "minutos";
			}
			if (spanishId == StringId.SECONDS)
			{
				return "segundos";
			}
			if (spanishId == StringId.TAKE)
			{
				return "Tomar";
			}
			if (spanishId == StringId.WITH)
			{
				return "con";
			}
			if (spanishId == StringId.MOVE)
			{
				return "Mover";
			}
			if (spanishId == StringId.TO_BOTTOM_LEFT)
			{
				return "abajo a la izquierda";
			}
			if (spanishId == StringId.ABOVE)
			{
				return "por encima";
			}
			if (spanishId == StringId.LEVEL)
			{
				return "Nivel";
			}
			if (spanishId == StringId.NO_HINTS)
			{
				return "No ayuda disponible para este nivel.";
			}
			if (spanishId == StringId.CREDITS)
			{
				return "Créditos restantes :";
			}
			if (spanishId == StringId.STUCK)
			{
				return "¿Bloqueados?\n\nPuedes comprar créditos de ayuda y utilizarlos para\ndesbloquear hasta 2 índices por nivel: el primero para guiarle\ny el secundo para obtener una parte de la solución";
			}
			if (spanishId == StringId.BUY_CREDITS)
			{
				return "Comprar 10 créditos por ";
			}
			if (spanishId == StringId.UNLOCK_HINT_1)
			{
				return "Desbloqeuar al índice n°1";
			}
			if (spanishId == StringId.UNLOCK_HINT_2)
			{
				return "Desbloqeuar al índice n°2";
			}
			if (spanishId == StringId.THEN)
			{
				return "y";
			}
			if (spanishId == StringId.START_WITH)
			{
				return "Empezar con : ";
			}
			if (spanishId == StringId.BUY_CREDITS_NO_PRICE)
			{
				return "Comprar 10 créditos";
			}
			if (spanishId == StringId.SQUARE_HELP)
			{
				return "Al tocar la pantalla se alterna\nentre la bola y el cuadrado.\nAhora puede mover el cuadrado.";
			}
			if (spanishId == StringId.FREE_HELP)
			{
				return "* Los índices son gratuitos para este nivel.";
			}
			if (spanishId == StringId.SQUARE_BALL_HELP)
			{
				return "Puede apoyar la bola sobre el\ncuadrado (y viceversa) para llegar\na nuevas áreas del juego.";
			}
			if (spanishId == StringId.SHARE_FRIEND)
			{
				return "Compartir con un amigo";
			}
			if (spanishId == StringId.NEXT_LEVEL)
			{
				return "Próximo nível";
			}
			if (spanishId == StringId.CLEARED)
			{
				return "Niveles terminados";
			}
			if (spanishId == StringId.WIN_LABEL)
			{
				return "y ganar a 2 créditos de ayuda";
			}
		}
		if (Application.systemLanguage == SystemLanguage.German)
		{
			StringId germanId = id;
			if (germanId == StringId.SWIPE_RIGHT)
			{
				return "Bitte Streichen Sie nach rechts";
			}
			if (germanId == StringId.SWIPE_LEFT)
			{
				return "Bitte Streichen Sie nach links";
			}
			if (germanId == StringId.SWIPE_UP)
			{
				return "Bitte Streichen Sie nach oben";
			}
			if (germanId == StringId.SWIPE_DOWN)
			{
				return "Bitte Streichen Sie nach unten";
			}
			if (germanId == StringId.TAP)
			{
				return "Bitte tippen Sie auf dem Bildschirm";
			}
			if (germanId == StringId.TRY_AGAIN)
			{
				return "Noch einmal! {0} Bewegungen oder weniger!";
			}
			if (germanId == StringId.NOT_BAD)
			{
				return "Nicht schlecht! Können Sie es in {0} Bewegungen beenden?";
			}
			if (germanId == StringId.CONGRATS)
			{
				return "Glückwunsche!";
			}
			if (germanId == StringId.CONGRATS_SUBTITLE)
			{
				return "Sie beendete dieses schwierige Spiel in {0}!";
			}
			if (germanId == StringId.CONGRATS_BODY)
			{
				return "Fordern Sie Ihre Freunde heraus, und finden wie klug\nsind Sie, indem Ihre Spielstand auf Facebook zu teilen.\nLassen Sie uns finden, wer die klügste ist!";
			}
			if (germanId == StringId.SHARE_BUTTON)
			{
				return "Teilen";
			}
			if (germanId == StringId.SKIP)
			{
				return "Ignorieren";
			}
			if (germanId == StringId.THANKS)
			{
				return "Vielen Dank!";
			}
			if (germanId == StringId.MINUTES)
			{
				return "minuten";
			}
			if (germanId == StringId.SECONDS)
			{
				return "sekunden";
			}
			if (germanId == StringId.TAKE)
			{
				return "Nehmen Sie";
			}
			if (germanId == StringId.WITH)
			{
				return "mit";
			}
			if (germanId == StringId.MOVE)
			{
				return "Bewegen Sie";
			}
			if (germanId == StringId.TO_BOTTOM_LEFT)
			{
				return "nach Links unten";
			}
			if (germanId == StringId.ABOVE)
			{
				return "über";
			}
			if (germanId == StringId.LEVEL)
			{
				return "Level";
			}
			if (germanId == StringId.NO_HINTS)
			{
				return "Es gibt keine Hinweise für dieses Level.";
			}
			if (germanId == StringId.CREDITS)
			{
				return "Münzen übrig:";
			}
			if (germanId == StringId.STUCK)
			{
				return "Kommen Sie nicht weiter?\n\nSie können Münzen kaufen und bis zu 2\nHinweise pro Level freischalten: Den Ersten, um\nSie auf den richtigen Weg zu bringen und\nden Zweiten für einen Teil der Lösung.";
			}
			if (germanId == StringId.BUY_CREDITS)
			{
				return "Kaufen Sie 10 Münzen für ";
			}
			if (germanId == StringId.UNLOCK_HINT_1)
			{
				return "Schalten Sie Hinweis #1 frei";
			}
			if (germanId == StringId.UNLOCK_HINT_2)
			{
				return "Schalten Sie Hinweis #2 frei";
			}
			if (germanId == StringId.THEN)
			{
				return "dann";
			}
			if (germanId == StringId.START_WITH)
			{
				return "Fangen Sie an mit: ";
			}
			if (germanId == StringId.BUY_CREDITS_NO_PRICE)
			{
				return "Kaufen Sie 10 Münzen";
			}
			if (germanId == StringId.SQUARE_HELP)
			{
				return "Ein Tippen auf den Bildschirm schaltet\nzwischen den Ball und den Quadrat um zu bewegen.\nJetzt, können Sie den Quadrat zu bewegen.";
			}
			if (germanId == StringId.FREE_HELP)
			{
				return "* Hinweise sind frei für das Level, benutzen Sie!";
			}
			if (germanId == StringId.SQUARE_BALL_HELP)
			{
				return "Sie können gegen der Ball mit dem\nQuadrat lehnen (und umgekehrt), um\nneue Zonen zuzugreifen.";
			}
			if (germanId == StringId.SHARE_FRIEND)
			{
				return "Mit einem Freund teilen";
			}
			if (germanId == StringId.NEXT_LEVEL)
			{
				return "Nächste Level";
			}
			if (germanId == StringId.CLEARED)
			{
				return "Levels beendet";
			}
			if (germanId == StringId.WIN_LABEL)
			{
				return "und 2 Hinweise-Münzen gewinnen";
			}
		}
		// English table, used for every other system language and for any id that a language block
		// above did not return.
		StringId defaultId = id;
		if (defaultId == StringId.SWIPE_RIGHT)
		{
			return "Please swipe right";
		}
		if (defaultId == StringId.SWIPE_LEFT)
		{
			return "Please swipe left";
		}
		if (defaultId == StringId.SWIPE_UP)
		{
			return "Please swipe up";
		}
		if (defaultId == StringId.SWIPE_DOWN)
		{
			return "Please swipe down";
		}
		if (defaultId == StringId.TAP)
		{
			return "Please tap on the screen";
		}
		if (defaultId == StringId.TRY_AGAIN)
		{
			return "Try again! {0} moves max!";
		}
		if (defaultId == StringId.NOT_BAD)
		{
			return "Not bad! Now can you finish it in {0} moves?";
		}
		if (defaultId == StringId.CONGRATS)
		{
			return "Congratulations!";
		}
		if (defaultId == StringId.CONGRATS_SUBTITLE)
		{
			return "You finished this difficult game in {0}!";
		}
		if (defaultId == StringId.CONGRATS_BODY)
		{
			return "Challenge your friends and find out how smart you\nare by sharing your score on Facebook.\nLet's find out who is the smartest!";
		}
		if (defaultId == StringId.SHARE_BUTTON)
		{
			return "Share on Facebook";
		}
		if (defaultId == StringId.SKIP)
		{
			return "Skip";
		}
		if (defaultId == StringId.THANKS)
		{
			return "Thank you!";
		}
		if (defaultId == StringId.MINUTES)
		{
			return "minutes";
		}
		if (defaultId == StringId.SECONDS)
		{
			return "seconds";
		}
		if (defaultId == StringId.TAKE)
		{
			return "Take";
		}
		if (defaultId == StringId.WITH)
		{
			return "with";
		}
		if (defaultId == StringId.MOVE)
		{
			return "Move";
		}
		if (defaultId == StringId.TO_BOTTOM_LEFT)
		{
			return "to bottom left";
		}
		if (defaultId == StringId.ABOVE)
		{
			return "above";
		}
		if (defaultId == StringId.LEVEL)
		{
			return "Level";
		}
		// The rest of the English table is a chain of conditional expressions in the same order as
		// the if statements; any id not listed yields string.Empty.
		return (defaultId == StringId.NO_HINTS) ? "There are no hints available for this level." : ((defaultId == StringId.CREDITS) ? "Credits remaining:" : ((defaultId == StringId.STUCK) ? "Stuck?\n\nYou can buy help credits and use them to\nunlock up to 2 hints per level : one to guide you\nand another to get a fraction of the solution." : ((defaultId == StringId.BUY_CREDITS) ? "Buy 10 credits for " : ((defaultId == StringId.UNLOCK_HINT_1) ? "Unlock hint #1" : ((defaultId == StringId.UNLOCK_HINT_2) ? "Unlock hint #2" : ((defaultId == StringId.THEN) ? "then" : ((defaultId == StringId.START_WITH) ? "Start with:" : ((defaultId == StringId.BUY_CREDITS_NO_PRICE) ? "Buy 10 credits" : ((defaultId == StringId.SQUARE_HELP) ? "A tap on the screen toggles between\nmoving the ball and moving the square.\nNow you can move the square." : ((defaultId == StringId.FREE_HELP) ? "* Hints are free for this level, use them!" : ((defaultId == StringId.SQUARE_BALL_HELP) ? "You can lay the ball against the\nsquare (and vice-versa) to\nreach new parts of the grid." : ((defaultId == StringId.SHARE_FRIEND) ? "Share with a friend" : ((defaultId == StringId.NEXT_LEVEL) ? "Next level" : ((defaultId == StringId.CLEARED) ? "Levels cleared" : ((defaultId == StringId.WIN_LABEL) ? "and win 2 free help credits" : string.Empty)))))))))))))));
	}

	/// <summary>
	/// Uses the same cell-size derivation as the world-space helpers but starts from Screen.height,
	/// so the result is in pixels and truncated to an int. Example: Screen.height 1000 and
	/// boardRatio 1 give 990, a cell of 82.5 and a width of 1320.
	/// </summary>
	public virtual int GetBoardWidth()
	{
		float contHeight = Screen.height;
		float contHeightWithMargin = contHeight - contHeight * (1 / 100f);
		float contHeightWithBoard = contHeightWithMargin * AssetLoader.boardRatio;
		float unitSize = contHeightWithBoard / gridHeight;
		float contWidth = gridWidth * unitSize;
		return (int)contWidth;
	}

	/// <summary>
	/// Reverses GetObjectScreenPositionForGridAt. Using its example numbers, world point (-6.1875,
	/// 4.5375) gives x = floor((-6.1875 + 6.6)/0.825) = floor(0.5) = 0 and y = floor((4.95 -
	/// 4.5375)/0.825) = 0. Points off the board give negative or too-large indices, because nothing
	/// clamps them.
	/// </summary>
	public virtual Vector2 GetGridPositionForObjectOnScreenAt(float y, float x)
	{
		Vector2 res = default(Vector2);
		float contSize = 2 * Camera.main.GetComponent<Camera>().orthographicSize;
		float contHeightWithMargin = contSize - contSize * (1 / 100f);
		float contHeightWithBoard = contHeightWithMargin * AssetLoader.boardRatio;
		float unitSize = contHeightWithBoard / gridHeight;
		float contWidth = gridWidth * unitSize;
		// Floor, not rounding, so every point inside a cell maps to that cell's index; the whole
		// number is then stored back into the float Vector2.
		res.x = UnityBuiltins.parseInt(Mathf.Floor((x + contWidth / 2) / unitSize));
		res.y = UnityBuiltins.parseInt(Mathf.Floor((contHeightWithBoard / 2 - y) / unitSize));
		return res;
	}

	/// <summary>
	/// Moves the object to the centre of cell (y, x) and keeps its z. Because transform.position
	/// returns a copy, each change is written back, and the position is read again before y is set.
	/// </summary>
	public virtual void MoveObjectAt(GameObject obj, int y, int x)
	{
		Vector2 pos = GetObjectScreenPositionForGridAt(y, x);
		Vector3 position = obj.transform.position;
		position.x = pos.x;
		obj.transform.position = position;
		position = obj.transform.position;
		position.y = pos.y;
		obj.transform.position = position;
	}

	/// <summary>
	/// Pads the index to three digits: 7 gives "blevel007", 42 gives "blevel042" and 123 gives
	/// "blevel123". Indexes of 1000 or more print all their digits, and a negative index such as -5
	/// gives "blevel00-5".
	/// </summary>
	public static string ComputeLevelName(int index)
	{
		string name = "blevel";
		// Fewer than 10 gets two zeros, 10 to 99 gets one zero, and 100 or more gets none.
		return (index >= 10) ? ((index >= 100) ? name + index : name + "0" + index) : name + "00" + index;
	}

	public virtual void Main()
	{
	}
}
