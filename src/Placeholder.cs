/*
 * Holds the next item for the player: a random level, sometimes from an easier pool, or one forced
 * by SetItem or AddToQueue, whose sprite it shows and sends to the HUD. Replaced levels are
 * stashed and handed back after queued repeats. Update pulses the child's scale while ready or
 * flash is set.
 */
using UnityEngine;

public class Placeholder : Element {

	[SerializeField] Sprite bulldoze;
	[SerializeField] Sprite wildcard;
	[SerializeField] Sprite finger;

	public bool flash = false;
	public bool ready = false;
	public int checkLevel;

	Vector3 scale;
	float midScale = 1.05f;
	float rate = 2.5f;
	float ratio = 1.35f;
	Transform child;
	int stashedItem;
	int queueItemQty;
	bool easyMode;
	bool bonus;

	protected override void Awake () {
		child = transform.GetChild (0);
		spriteRenderer = child.GetComponent<SpriteRenderer>();
		ready = true;
	}

	protected override void Start () {
		// Integer Random.Range excludes the upper bound, so this draws 1 to 4 and easy mode starts
		// one time in four; Reset draws 0 to 4, one in five.
		easyMode = Random.Range (1, 5) == 2;
	}

	void Update(){
		if (flash || ready) {
			// Sine swings the exponent between -1 and 1, so scale runs from 1.05/1.35 ≈ 0.78 to
			// 1.05×1.35 ≈ 1.42, about every 2.5 seconds.
			float val = midScale*Mathf.Pow (ratio, Mathf.Sin (Time.time * rate));
			for (int i = 0; i < 3; i++) {
				scale [i] = val;
			}
			child.localScale = scale;
		}
	}

	protected override void LoadTexture (int index, bool bonus = false) {
		if (IsBuildingRange(index, false)) {
			spriteRenderer.sprite = bonus ? bonusEmptyTextures [index] : emptyTextures [index];
		} else if (IsEnemyRange(index,false)) {
			spriteRenderer.sprite = enemyTextures [index % 20];
		} else if (index == 99) {
			spriteRenderer.sprite = bulldoze;
		} else if (index == 100) {
			spriteRenderer.sprite = wildcard;
		} else if (index == 101) {
			spriteRenderer.sprite = finger;
		} else if (IsJunkRange(index)) {
			spriteRenderer.sprite = disasterTexture[index % 20];
		}
		// If no range matches, the previous sprite stays and is sent again.
		GameController.instance.hud.UpdateCurrentItem (spriteRenderer.sprite);
	}

	public void Reset(){
		easyMode = Random.Range (0, 5) == 2;
	}

	public void OffEasyMode(){
		easyMode = false;
	}

	public bool IsBulldoze(){
		return level == 99;
	}

	public bool IsMover(){
		return level == 101;
	}

	public void SetRandomItem(int item = -1) {
		ready = true;
		item = GetStashedItem ();
		bonus = false;
		level = item == -1 ? (easyMode ? Definitions.GetEasyRandomLevel () : Definitions.GetRandomLevel ()) : item;
		checkLevel = level;
		LoadTexture (level);
	}

	int GetStashedItem(){
		int ret = -1;
		// Queued repeats return the current level; once the count is spent the stash comes back
		// once. With AddToQueue(lv, 2) the next two picks give lv, the third the replaced level.
		// Nothing returns while the stash is 0.
		if (stashedItem > 0) {
			if (queueItemQty > 0) {
				queueItemQty--;
				ret = level;
			} else {
				ret = stashedItem;
				stashedItem = 0;
			}
		}

		return ret;
	}

	public void AddToQueue(int lv, int defaultQty = 2){
		queueItemQty = defaultQty;
		SetItem(lv);
	}

	public void SetItem(int item, bool stash = true, bool bonus = false) {
		if (stash) {
			stashedItem = level;
		}
		this.bonus = bonus;
		level = item;
		checkLevel = item;
		LoadTexture (item, bonus);
	}

	public void ResetLevelOnCheck(){
		level = checkLevel;
	}

	public void UpdateXY(int x, int y){
		this.x = x;
		this.y = y;
	}

	public override bool IsBonus(){
		return bonus;
	}

	public virtual void LevelUp(bool bonus = false, bool justUpgraded = false) {}

	public override void PlaceItem(int item, bool userPlaced = true, bool addScore = true, bool bonus = false) {}

	public override void GoToAndReset(Vector3 go) {}

	public override void MoveTo(Vector3 to, bool animate = false) {}

}
