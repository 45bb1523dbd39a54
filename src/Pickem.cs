using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prize card for the Pickem game; a click uses up a pick, adds the prize and flips the card to
/// show it.
/// </summary>
public class Pickem : MonoBehaviour {

	public bool rotate;		//whether to continue rotating card
	private float angle;	//position card is rotated to
	private Vector3 rots;	//rotation vectors

	private int prize;		//prize the card offers
	private int extra_picks;//shouldn't play role

	public int val;			//0-4 val of prize card is located at

	private float rot_speed;//card rotation speed

	private Pickem_GamePlay gameplay;		//reference to gameplay script

	bool changed;			//whether card texture has been set to blank

	void Start ()
	{
		rotate = false;		//hasn't been selected yet - prevent rotation

		angle = 0;
		// rot_speed depends on the first frame's deltaTime, and angle counts frames; 90/rot_speed
		// frames at rot_speed degrees each come to about 90 degrees in total.
		rot_speed = 100 * Time.deltaTime;
		rots = new Vector3 (0, rot_speed, 0);
		gameplay = Camera.main.GetComponent <Pickem_GamePlay> ();
		changed = false;
	}
	
	void Update ()
	{
		//If card has been selected and hasn't flipped 90 degrees yet
		if (rotate && angle < 90/rot_speed) {
			transform.Rotate (rots);
			angle ++;
		} else if (!changed && rotate && angle >= 90/rot_speed) {
			//when card hits 90 degrees, switch to the blank face and show the prize
			transform.GetComponent <Renderer> ().material.mainTexture = gameplay.blank_card;
			changed = true;	
			transform.Rotate (rots);
			foreach (Transform child in transform) {
				//change texts to display prize amount
				if (child.name == "Text") {
					int prize = gameplay.prizes [val];
					string str = string.Empty;
					// Prize encoding: 0 means three extra picks and no money, a negative value
					// pays its absolute value plus one extra pick; OnMouseDown uses the same rule.
					if (prize == 0) {				//if prize == 0 -> Set to +3 picks
						str = "+3\nPicks";
					} else if (prize < 0) {			//if prize < 0 -> +1 pick and absolute value of the number as the prize
						prize *= -1;
						str = prize.ToString () + "\n+Pick";
					} else {
						str = prize.ToString ();	//actual value prize
					}
					child.GetComponent <TextMesh> ().text = str;
				}
			}
			angle ++;
		}

		//for other cards - rotate the card back
		else if (rotate && angle <= 180/rot_speed) {
			angle ++;
			transform.Rotate (rots);
		}

	}
	
	//selecting this card
	void OnMouseDown ()
	{
		//can only flip card if picks are > 0
		int picks = PlayerPrefs.GetInt ("Pickem Picks", 0);
		// A card that is already turned pays nothing more.
		if (picks > 0 && !rotate) {
			rotate = true;		//allow for card rotation & flip

			picks--;			//reduce picks as it was used

			//get the prize of this card
			prize = gameplay.prizes [val];
			if (prize == 0)				//if prize is 0, give 3 picks
				picks += 3;
			else if (prize < 0) {		//if prize is <0, give new pick and make number positive
				picks++;
				prize *= -1;
			}

			gameplay.winnings += prize;		//add prize to winnings

			Camera.main.GetComponent <Update_Winnings> ().set_increment (gameplay.winnings);	//update winnings display

			//update picks,display new value
			PlayerPrefs.SetInt("Pickem Picks", picks);
			GameObject.Find ("Picks").GetComponent <Text> ().text = picks.ToString ();
		}
	}
}
