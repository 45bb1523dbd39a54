using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clickable race horse or leaderboard icon; names containing "Leader" only show places and never
/// wobble.
/// </summary>
public class Pick_Horse : MonoBehaviour {

	private Horse_Race hr;		//reference to Horse_Race script
	public int horse_num;		//which horse this is

	//wobble horses while they race
	private float max_angle;	//ends up oscillating this much
	private float rot_speed;	//rotation speed
	private float rot_angle;	//currently rotated amount
	private int rot_dir;		//rotation direction

	void Start ()
	{
		//Store script reference
		hr = GameObject.Find("Horses").GetComponent <Horse_Race> ();

		//for horse wobbling
		rot_speed = 75;
		rot_dir = 1;
		max_angle = 10;
		//wobble final leaderboard horses at different time than race horses
		if (!this.name.Contains ("Leader"))
			gameObject.transform.Rotate (new Vector3 (0f, 0f, -max_angle / 2));
	}
	
	void Update ()
	{
		if (this.name.Contains ("Leader"))
			return;

		//wobble horses
		if (hr.go == true && hr.finished_position [horse_num] == 0) {

			gameObject.transform.Rotate (new Vector3 (0f, 0f, rot_dir * rot_speed * Time.deltaTime));
			rot_angle += (rot_speed * Time.deltaTime);

			// rot_angle only counts up; reversing at each max_angle makes a swing of about 10
			// degrees each way.
			if (rot_angle > max_angle) {
				rot_dir *= -1;
				
				rot_angle = 0;
			}
		}
	}

	//if a horse is clicked
	void OnMouseDown ()
	{
		print (hr.prizes [horse_num]);
		// Starting the race and disabling every horse collider in the same click means only one
		// pick can happen.
		hr.go = true;							//automatically starts the game
		hr.picked_horse = horse_num;			//stores which horse the user selected

		//deactivate all interactions with horses
		foreach (Transform child in GameObject.Find ("Horses").transform) {
			child.gameObject.GetComponent <Collider> ().enabled = false;
		}
		
		//show leaderboard - inactive until game starts
		foreach (Transform child in GameObject.Find ("Leaderboard").transform) {
			child.GetComponent <Renderer> ().enabled = true;
		}

		//clear the rule text ('pick a Horse')
		Text txt = GameObject.Find ("Rule Text").GetComponent <Text> ();
		txt.text = string.Empty;


		//change the color of all non-selected horses' prizes to black 
		foreach (Transform child in GameObject.Find ("Prize Texts").transform) {
			//if it's not our horse's name
			if (child.name != this.name + " Prize Text") {
				child.GetComponent <Text> ().color = Color.black;
			}
		}
		//re-display prizes
		hr.display_prizes ();

	}
}
