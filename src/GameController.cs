using UnityEngine;

// Runs the turns. The other parts reach each other through its singleton.
public class GameController : MonoBehaviour {

	public static GameController instance;

	public Stats stats;
	public HUD hud;
	public SocialController social;
	public StoreController store;
	public Ads ads;
	public Placeholder currentSpawn;
	public GridController grid;
	public Tutorial tutorial;
	public Cursor cursor;
	public SpawnController spawner;
	public DoubleIncomeBuff buff;
	public Definitions.GameStates currentState;

	void Awake () {
		instance = this;
		stats = new Stats ();
	}

	void Start () {
		if (!stats.IsTutorial ()) {
			currentSpawn.SetRandomItem ();
		}
	}

	public bool IsRunning () {
		return currentState != Definitions.GameStates.gameover;
	}

	// The mini nuke empties an occupied cell, any other item fills a free one; else no turn is taken.
	public void PlayTurn (Element cell) {
		if (!IsRunning ()) {
			return;
		}
		if (stats.turns <= 0) {
			hud.ShowNoTurns (true);
			return;
		}
		if (currentSpawn.IsBulldoze () && cell.level != 0) {
			cell.Reset (true, false);
		} else if (!currentSpawn.IsBulldoze () && cell.level == 0) {
			cell.PlaceItem (currentSpawn.level, true, true, currentSpawn.IsBonus ());
		} else {
			SoundController.instance.PlayCantPlace ();
			return;
		}
		stats.turns--;
		stats.turnsUsed++;
		cursor.HideCursor (true);

		int income = grid.Income ();
		if (stats.doubleIncomeBuff) {
			income *= 2;
			buff.TurnUsed ();
		}
		stats.AddCoins (income);

		grid.MoveAllUnits (true);
		grid.UpdateGround ();
		spawner.SpawnEnemy ();
		spawner.Act ();

		currentSpawn.SetRandomItem ();
		currentSpawn.transform.position = grid.FindNextFreeCell (cell.x, cell.y);
		stats.Save ();
		if (grid.IsFull ()) {
			currentState = Definitions.GameStates.gameover;
			hud.ShowGameOver (true);
		}
	}

	public void NewGame () {
		hud.ShowGameOver (false);
		grid.Clear ();
		stats.score = 0;
		currentSpawn.Reset ();
		currentSpawn.SetRandomItem ();
		spawner.Reset ();
		currentState = Definitions.GameStates.playing;
	}
}
