/*
 * A grid tile that reacts to the pointer and works with its BoardScript. Hovering a free target
 * highlights it and has the board flash neighbors for the current object; pressing claims the tile
 * once, takes the board's current object as its type, advances the board and colors it. Flash and
 * ResetFlash toggle half transparency and a looping scale animation on the first child.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TileScript : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler {

	public enum TileType {
		empty,wood,rock
	}

	public int x;
	public int y;
	public Color highlight;
	public Color unhighlight;
	public bool myCell;
	public BoardScript board;
	public bool occupied;
	public TileType tileType;

	Image image;

	public bool flashing;

	GUIAnim guiAnim;

	void Start(){
		image = GetComponent<Image> ();
		guiAnim = transform.GetChild (0).GetComponent<GUIAnim> ();
	}

	public void ResetFlash(){
		flashing = false;
		if (guiAnim.IsAnimating()) {
			guiAnim.m_ScaleLoop.Enable = false;
			guiAnim.MoveIn ();
			guiAnim.Anim_Idle_StopScaleLoop ();
		}



		Color newColor = image.color;
		newColor.a = 1f;
		image.color = newColor;
	}

	public void Flash(TileType tile){
		Color newColor = image.color;
		newColor.a = .5f;
		image.color = newColor;
		flashing = true;

		if (!guiAnim.IsAnimating ()) {
			guiAnim.m_ScaleLoop.Enable = true;
			guiAnim.MoveIn ();

		}
	}

	public void Highlighted(bool highlighted){
		if (highlighted) {
			image.color = highlight;
		} else {
			image.color = unhighlight;
		}
	}

	/// <summary>
	/// Empty leaves the current color as it is.
	/// </summary>
	void SetColor(TileType tile){
		if (tile==TileType.rock) {
			image.color = Color.cyan;
		} else if (tile == TileType.wood) {
			image.color = Color.blue;
		}
	}

	/// <summary>
	/// The occupied check makes a second press do nothing, so the board's object only advances once
	/// per tile.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData){
		if (occupied)
			return;
		occupied = true;
		tileType = board.GetCurrentObject ();
		board.GetNextObject ();
		guiAnim.MoveIn ();
		SetColor (tileType);
	}

	public void OnPointerUp(PointerEventData eventData){}

	public void OnPointerEnter(PointerEventData eventData){
		if (board.IsTargetOccupied (x, y)) 
			return;

		Highlighted (true);
		board.FlashNeighbors (x, y, board.GetCurrentObject ());
	}

	public void OnPointerExit(PointerEventData eventData){
		if (occupied)
			return;
		Highlighted (false);
	}

	public bool IdenticalTo(TileType type){
		return tileType == type;
	}

}
