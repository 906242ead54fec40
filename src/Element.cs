using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

// One board cell. Child 0 shows the item, the cell's own SpriteRenderer the ground.
public class Element : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler {

	public int x;
	public int y;
	public int level;

	[SerializeField]protected Sprite[] emptyTextures, bonusEmptyTextures, enemyTextures, disasterTexture;
	[SerializeField]Sprite pillar;
	protected SpriteRenderer spriteRenderer;
	protected GameController gc;
	bool bonus;

	protected virtual void Awake () {
		spriteRenderer = transform.GetChild (0).GetComponent<SpriteRenderer>();
		gc = GameController.instance;
	}

	protected virtual void Start () {
		LoadTexture (level, bonus);
	}

	public static bool IsBuildingRange (int level, bool withEmpty) {
		return level >= (withEmpty ? 0 : 1) && level <= 19;
	}

	public static bool IsEnemyRange (int level, bool withJunk) {
		return level >= 20 && level <= (withJunk ? 59 : 39);
	}

	public static bool IsJunkRange (int level) {
		return level >= 40 && level <= 59;
	}

	protected virtual void LoadTexture (int index, bool bonus = false) {
		if (IsBuildingRange (index, false)) {
			spriteRenderer.sprite = bonus ? bonusEmptyTextures [index] : emptyTextures [index];
		} else if (IsEnemyRange (index, false)) {
			spriteRenderer.sprite = enemyTextures [index % 20];
		} else if (IsJunkRange (index)) {
			spriteRenderer.sprite = disasterTexture [index % 20];
		} else {
			spriteRenderer.sprite = index == 100 ? pillar : null;
		}
	}

	public virtual bool IsBonus () {
		return bonus;
	}

	// A building adds 10 points a level, twice for a bonus. Only an item the player placed combines.
	public virtual void PlaceItem (int item, bool userPlaced = true, bool addScore = true, bool bonus = false) {
		level = item;
		this.bonus = bonus;
		LoadTexture (item, bonus);
		if (addScore && IsBuildingRange (item, false)) {
			gc.stats.score += 10 * item * (bonus ? 2 : 1);
		}
		if (userPlaced) {
			SoundController.instance.PlayPlaceItem ();
			gc.grid.Combine (this);
		}
	}

	public void Reset (bool playSound, bool updateGround) {
		level = 0;
		bonus = false;
		LoadTexture (0);
		spriteRenderer.transform.position = transform.position;
		if (playSound) {
			SoundController.instance.PlayDestroy ();
		}
		if (updateGround) {
			gc.grid.UpdateGround ();
		}
	}

	public virtual void GoToAndReset (Vector3 go) {
		MoveTo (go);
		Reset (false, false);
	}

	public virtual void MoveTo (Vector3 to, bool animate = false) {
		if (animate) {
			StartCoroutine (Slide (to));
		} else {
			spriteRenderer.transform.position = to;
		}
	}

	IEnumerator Slide (Vector3 to) {
		Vector3 from = spriteRenderer.transform.position;
		for (float t = 0; t < 0.2f; t += Time.deltaTime) {
			spriteRenderer.transform.position = Vector3.Lerp (from, to, t / 0.2f);
			yield return null;
		}
		spriteRenderer.transform.position = to;
	}

	public void OnPointerDown (PointerEventData eventData) {
		if (gc.currentState == Definitions.GameStates.tutorial) {
			gc.tutorial.CheckTutorial (this);
		} else {
			gc.PlayTurn (this);
		}
	}

	public void OnPointerEnter (PointerEventData eventData) {
		gc.cursor.MoveTo (transform.position);
	}
}
