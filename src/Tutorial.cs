using UnityEngine;
using System.Collections;

/// <summary>
/// A step counter runs from -7 to 8. Most steps advance only when the expected cell is tapped. Each
/// one places a fixed item, refreshes the ground, queues the next spawn near that cell and moves
/// the arrow to the next target.
/// </summary>
public class Tutorial : MonoBehaviour {

	[SerializeField]GameObject arrow;
	[SerializeField]GameObject achievementFinger;
	[SerializeField]GameObject storeFinger;
	GameController gc;

	/// <summary>
	/// Steps -7 and 3 advance on any call and only show a message.
	/// </summary>
	int tutorial = -7;

	// Use this for initialization
	void Start () {
		//start the tutorial
		gc = GameController.instance;
		if (gc.stats.IsTutorial ()){
			gc.currentState = Definitions.GameStates.tutorial;
			gc.currentSpawn.SetItem (1, true, false);
			gc.hud.ShowMessageBox ("Welcome to Castle Puzzle!");

			//create the arrow
			arrow = Instantiate (arrow);
			arrow.transform.position = new Vector3 (0, 0.5f, 0);
		}
	}

	public void CheckTutorial(Element elem) {
		switch (tutorial) {
		case -7:
			tutorial++;
			//show the message to tell the player how to place a game object and what to do
			gc.hud.ShowMessageBox("Place 3 objects of the same type next to each other to combine them.  Place the flashing object at the marker. \n\n To place, tab at the space or drag the object there.");
			break;

		case -6:
			//if the player places the starting object in the right spot
			if (elem.x == 0 && elem.y == 0){
				elem.PlaceItem(1, true, true, false);
				gc.grid.UpdateGround ();
				gc.currentSpawn.SetItem (1, true, false);
				// The next spawn is put on a free cell next to the one just filled.
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (1, 0.5f, 0));
			}
			break;

		case -5:
			//if the player places the second object in the right spot
			if (elem.x == 1 && elem.y == 0){
				elem.PlaceItem(1, true, true, false);
				gc.grid.UpdateGround ();
				gc.currentSpawn.SetItem (1, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (2, 0.5f, 0));
			}
			break;
			
		case -4:
			//telling them what happened
			if (elem.x == 2 && elem.y == 0){
				elem.PlaceItem(1, true, true, false);
				gc.grid.UpdateGround ();
				gc.currentSpawn.SetItem (1, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				gc.hud.ShowMessageBox("You did it!\n If you want to score more points, combine 4 or more objects of the same type to create a bonus combination! \n Let's try it.");
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (4, 4.5f, 0));
			}
			break;
			
		case -3:
			//if they place in the right
			if (elem.x == 4 && elem.y == 4){
				elem.PlaceItem(1, true, true, false);
				gc.grid.UpdateGround ();
				gc.currentSpawn.SetItem (1, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (5, 4.5f, 0));
			}
			break;
			
		case -2:
			//if they place in the right spot
			if (elem.x == 5 && elem.y == 4){
				elem.PlaceItem(1, true, true, false);
				gc.grid.UpdateGround ();
				gc.currentSpawn.SetItem (1, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				//move arrow because new combo move mechanics
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (4, 2.5f, 0));
			}
			break;
			
		case -1:
			//if in the right spot
			if (elem.x == 4 && elem.y == 2){
				elem.PlaceItem(1, true, true, false);
				gc.grid.UpdateGround ();
				gc.currentSpawn.SetItem (1, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (4, 3.5f, 0));
			}
			break;
			
		case 0:
			//if in the right spot
			if (elem.x == 4 && elem.y == 3){
				elem.PlaceItem(1, true, true, false);
				gc.grid.UpdateGround ();
				//spawn a bush
				gc.currentSpawn.SetItem (2, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				//tell them what happened because you are awesome
				gc.hud.ShowMessageBox("You did it! Notice how the bush looks different than the normal combination. \n Let's create a tree by combining the bushes near the bottom.");
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (4, 0.5f, 0));
			}
			break;
			
		case 1:
			//if they are in the right spot
			if (elem.x == 4 && elem.y == 0){
				elem.PlaceItem(2, true, true, false);
				gc.grid.UpdateGround ();
				//spawn a tree now
				gc.currentSpawn.SetItem (3, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				gc.hud.ShowMessageBox("Awesome! \n We now have 2 trees.  If we combine 3 trees together... we may get something even better! Let's give that a try.. place the tree by the other trees to combine.");
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (5, 1.5f, 0));
			}
			break;
			
		case 2:
			//if they are in the right spot
			if (elem.x == 5 && elem.y == 1){
				elem.PlaceItem(3, true, true, false);
				gc.grid.UpdateGround ();
				//spawn a random item
				gc.currentSpawn.SetItem (99, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				//tell them what happened because you are awesome
				gc.hud.ShowMessageBox("We just combined the trees into a house!\n It is very important to create more houses because they generate coins.  More coins are generated when they are upgraded higher.  Bonus houses and castles generate even more coins!\n");
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (3, 1.5f, 0));
			}
			break;
			
		case 3:
			tutorial++;
			//tell them what to do
			gc.hud.ShowMessageBox("Mini Nuke is used to destory placed objects. Let's try it out by destorying the grass.");
			break;
			
		case 4:
			//if they are in the right spot
			if (elem.x == 3 && elem.y == 1){
				// This step clears the cell instead of placing an item, matching the Mini Nuke
				// message.
				elem.Reset (true, true);
				gc.grid.UpdateGround ();
				//spawn a wizard
				gc.currentSpawn.SetItem (100, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				//tell them what to do
				gc.hud.ShowMessageBox("Wizard's Pillar can act as a wildcard.  We will use it with the bushes to create a tree.\n If it doesn't get used to complete a combination, the magic power is lost.");
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (4, 4.5f, 0));
			}
			break;
			
		case 5:
			//if they are in the right spot
			if (elem.x == 4 && elem.y == 4){
				elem.PlaceItem(100, true, true, false);
				gc.grid.UpdateGround ();
				//spawn an angry pig
				gc.currentSpawn.SetItem (20, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				//tell them what to do
				gc.hud.ShowMessageBox("The land of Puzzle Castle is usually peaceful.  Until the Angry Pig appears... We should put it far away");
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (0, 4.5f, 0));
			}
			break;
			
		case 6:
			//if they are in the right spot
			if (elem.x == 0 && elem.y == 4){
				elem.PlaceItem(20, true, true, false);
				gc.grid.UpdateGround ();
				//spawn a bush
				gc.currentSpawn.SetItem (2, true, false);
				gc.currentSpawn.transform.position = gc.grid.FindNextFreeCell(elem.x, elem.y);
				tutorial++;
				//tell them what to do
				gc.hud.ShowMessageBox("Angry Pig moves around every turn.  It can be killed by using Mini Nuke or by trapping them so they have no where to move.  Let's trap the Angry Pig!");
				arrow.GetComponent<UpAndDown> ().NewLoc (new Vector3 (0, 5.5f, 0));
			}
			break;

		case 7:
			//if they are in the right spot
			if (elem.x == 0 && elem.y == 5){
				elem.PlaceItem(2, true, true, false);
				gc.grid.UpdateGround ();
				// Play resumes and units may move before the tutorial is marked complete. After
				// this the counter is 8, no case matches, and further calls do nothing.
				gc.currentState = Definitions.GameStates.playing;
				gc.grid.MoveAllUnits (true);
				gc.stats.CompleteTutorial ();
				//finish tutorial
				gc.hud.ShowMessageBox("Objects must be placed every turn.  Game is over when the board is filled with no placeable move.\n You can trade coins for objects at the store if you need.  Shop can be access by clicking on the coin icon from the top or the shop icon at the bottom of the screen.\n\n  Build the greatest empire in Puzzle Castle!");
				//destory the arrow
				arrow.SetActive (false);
				Destroy (arrow);
			}
			break;
		}
	}

	public void FingerAtAchievement () {
		//show the achievement finger
		achievementFinger.SetActive (true);
		GUIAnimSystem.Instance.MoveIn (achievementFinger.transform, true);
		StartCoroutine (HideFinger (achievementFinger));
	}

	public void FingerAtStore () {
		//show the store finger
		storeFinger.SetActive (true);
		GUIAnimSystem.Instance.MoveIn (storeFinger.transform, true);
		StartCoroutine (HideFinger (storeFinger));
	}

	/// <summary>
	/// After 15 seconds the finger animates out but stays active.
	/// </summary>
	IEnumerator HideFinger (GameObject finger) {
		yield return new WaitForSeconds (15.0f);
		GUIAnimSystem.Instance.MoveOut (finger.transform, true);
	}
}
