/*
 * Runs a 3x3 sliding puzzle with one empty cell. Touching a cell collider moves its piece into an
 * adjacent empty cell; the grid updates at once, and the piece animates over one second while
 * further touches are ignored. After each move the grid is checked against a fixed target layout.
 * On a match the sejf object is shown, the colliders are switched off, a sound plays and the
 * ukladanka_end cutscene is played or queued. A null grid entry marks the empty cell.
 */
using UnityEngine;
using System.Collections;

public class UkladankaScript : MonoBehaviour
{
	/// <summary>
	/// Must hold at least nine colliders, each named "line_column", because Start and GetKolider
	/// index and parse them.
	/// </summary>
	public ObserverCollider[] kolidery;

	/// <summary>
	/// Indexed [line, column]; a cell whose scene object is not found stays null and counts as the
	/// empty slot.
	/// </summary>
	private GameObject[,] elementy = new GameObject[3, 3];
	/// <summary>
	/// Slot positions stay fixed for the whole puzzle; pieces move between them, and the positions
	/// do not follow the pieces.
	/// </summary>
	private Vector2[,] vec3elementyPos = new Vector2[3, 3];
	private int currentLine;
	private int currentColumn;
	private int destinationLine;
	private int destinationColumn;
	/// <summary>
	/// Up, down, left and right neighbours of the touched cell, each as a line and column pair.
	/// </summary>
	private int[][] destinationFields = new int[][]
		{
			new int[2],
			new int[2],
			new int[2],
			new int[2]
		};
	private bool allowToChangePos = false;
	private float changePosTime;
	private AnimationCurve[] curveElementyPos = new AnimationCurve[2];
	private AnimationCurve[] curveElementyScale = new AnimationCurve[2];
	/// <summary>
	/// Piece names expected in each cell when solved; the centre entry is never compared because
	/// the centre must be empty.
	/// </summary>
	private string[,] correctElementyPlacement =
	{
		{"1_2", "2_0", "2_2"},
		{"2_1", "null", "0_2"},
		{"1_0", "1_1", "0_0"}
	};
	public GameObject sejf;
	

	void Start()
	{
		for (int i = 0; i < 9; i++)
		{
			kolidery [i].TouchUp += new ObserverColliderTouchEventHandler(GetKolider);
		}
		//pobieranie GameObjectow i pozycji
		GameObject tmp;
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				// A piece's name i_j gives its starting cell only; once it moves, its name no
				// longer matches its cell.
				tmp = GameObject.Find("/swiat2D/ukladanka/" + i + "_" + j);
				if (tmp != null)
				{
					elementy[i, j] = tmp;
					vec3elementyPos[i, j] = tmp.transform.localPosition;
				}
			}
		}
		//ustawienie pozycji miejsca na srodku
		vec3elementyPos[0, 1] = new Vector2((vec3elementyPos[0, 2].x + vec3elementyPos[0, 0].x) / 2.0f, vec3elementyPos[0, 0].y);
	}

	//pobranie aktualnego pola
	private void GetKolider(ObserverTouch kolider)
	{
		if (allowToChangePos)
			return;
		
		SoundSystem.Instance.PlayEvent(SoundSystemEvents.SklepienieSpeech.Sklepienie.sfxSklPrzedmiot);

		currentLine = kolider.TouchCollider.gameObject.name[0] - '0';
		currentColumn = kolider.TouchCollider.gameObject.name[2] - '0';
		if (elementy[this.currentLine, currentColumn] != null)
		{
			destinationFields[0][0] = currentLine - 1;
			destinationFields[0][1] = currentColumn;
			destinationFields[1][0] = currentLine + 1;
			destinationFields[1][1] = currentColumn;
			destinationFields[2][0] = currentLine;
			destinationFields[2][1] = currentColumn - 1;
			destinationFields[3][0] = currentLine;
			destinationFields[3][1] = currentColumn + 1;
		}
		CheckField();
	}

	//sprawdzenie sasiednich pol
	private bool CheckField()
	{
		// The first in-bounds empty neighbour, in the order up, down, left, right, receives the
		// piece; with one empty cell at most one qualifies.
		for(int i = 0; i < 4; i++)
		{
			//if pola nie istnieja
			if (destinationFields[i][0] < 0 || destinationFields[i][0] > 2 || destinationFields[i][1] < 0 || destinationFields[i][1] > 2)
			{
				continue;
			}

			if (elementy[destinationFields[i][0], destinationFields[i][1]] == null)
			{
				// The grid is updated before the animation starts, so the coroutine finds the
				// moved piece in the destination cell.
				elementy[destinationFields[i][0], destinationFields[i][1]] = elementy[currentLine, currentColumn];
				destinationLine = destinationFields[i][0];
				destinationColumn = destinationFields[i][1];
				elementy[currentLine, currentColumn] = null;
				StartCoroutine(ChangePosCoroutine());
				return true;
			}
		}
		return false;
	}

	private IEnumerator ChangePosCoroutine()
	{
		curveElementyPos[0] = AnimationCurve.EaseInOut(0.0f, vec3elementyPos[currentLine, currentColumn].x, 1.0f, vec3elementyPos[destinationLine, destinationColumn].x);
		curveElementyPos[1] = AnimationCurve.EaseInOut(0.0f, vec3elementyPos[currentLine, currentColumn].y, 1.0f, vec3elementyPos[destinationLine, destinationColumn].y);
		// Scale starts and ends at the piece's own scale with a key of 1.5 times at 0.5 s, so the
		// piece swells mid-move and returns to size.
		curveElementyScale[0] = AnimationCurve.EaseInOut(0.0f, elementy[destinationLine, destinationColumn].transform.localScale.x, 1.0f, elementy[destinationLine, destinationColumn].transform.localScale.x);
		curveElementyScale[1] = AnimationCurve.EaseInOut(0.0f, elementy[destinationLine, destinationColumn].transform.localScale.y, 1.0f, elementy[destinationLine, destinationColumn].transform.localScale.y);
		curveElementyScale[0].AddKey(0.5f, elementy[destinationLine, destinationColumn].transform.localScale.x * 1.5f);
		curveElementyScale[1].AddKey(0.5f, elementy[destinationLine, destinationColumn].transform.localScale.y * 1.5f);
		changePosTime = Time.time;
		// This flag both blocks new touches and lets Update drive the curves until the coroutine
		// clears it after the check.
		allowToChangePos = true;

		yield return new WaitForSeconds(1.0f);
		CheckElementyPlacing();
		allowToChangePos = false;
	}

	//sprawdzenie poprawnego ulozenia wszystkich elementow
	private bool CheckElementyPlacing()
	{
		// A solution needs the centre empty, so any piece there ends the check at once.
		if (elementy[1, 1] != null)
			return false;
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if ((i == 1) && (j == 1))
					continue;
				if (elementy[i, j].name != correctElementyPlacement[i, j])
					return false;
			}
		}
		sejf.SetActiveRecursively(true);
		for (int i = 0; i < 9; i++)
		{
			kolidery[i].gameObject.SetActiveRecursively(false);
		}
		SoundSystem.Instance.PlayEvent(SoundSystemEvents.SklepienieSpeech.Sklepienie.sfxSklZapadka);
		// When a cutscene is already playing, the end cutscene is queued; otherwise it plays once.
		if(CutsceneManager.Instance.IsPlaying)
		{
			CutsceneManager.Instance.GlobalBreakLock = true;
			CutsceneManager.Instance.QueueCutscene(SklepienieConsts.Cutscenes.ukladanka_end);
		}
		else
		{
			CutsceneManager.Instance.PlayCutsceneOnce(SklepienieConsts.Cutscenes.ukladanka_end);
		}
		return true;
	}

	void Update ()
	{
		if (allowToChangePos)
		{
			// Curves are evaluated at the seconds since the move began, 0 to 1; assigning a
			// Vector2 sets local z to 0, and z scale is fixed at 0.5.
			elementy[destinationLine, destinationColumn].transform.localPosition = new Vector2(curveElementyPos[0].Evaluate(Time.time - changePosTime), curveElementyPos[1].Evaluate(Time.time - changePosTime));
			elementy[destinationLine, destinationColumn].transform.localScale = new Vector3(curveElementyScale[0].Evaluate(Time.time - changePosTime), curveElementyScale[1].Evaluate(Time.time - changePosTime), 0.5f);
		}
		if(AdventureManager.IsDeveloper)
			Testy();
	}

	void Testy()
	{
		// Holding E with the developer flag set skips the puzzle and runs the same completion
		// steps as a solved grid.
		if (Input.GetKey(KeyCode.E))
		{
			sejf.SetActiveRecursively(true);
			for (int i = 0; i < 9; i++)
			{
				kolidery[i].gameObject.SetActiveRecursively(false);
			}
			// Deactivating this object also stops its Update, so the shortcut fires only once.
			this.gameObject.active = false;
			if(CutsceneManager.Instance.IsPlaying)
			{
				CutsceneManager.Instance.GlobalBreakLock = true;
				CutsceneManager.Instance.QueueCutscene(SklepienieConsts.Cutscenes.ukladanka_end);
			}
			else
			{
				CutsceneManager.Instance.PlayCutsceneOnce(SklepienieConsts.Cutscenes.ukladanka_end);
			}
		}
	}
}
