using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Horse race: the player picks one of five horses and wins its prize times the multiplier for its
/// finishing place.
/// </summary>
public class Horse_Race : MonoBehaviour {

	public GameObject [] horses = new GameObject[5];						//all horses
	public GameObject [] leaderboard = new GameObject[5];					//leaderboard for finishes

	public bool go;				//whether game has started
	private int moving_horse;	//which horse is randomly moving

	public int [] finished_position = new int[5];		//stores horses finished position

	public int picked_horse;			//ID of user's horse
	private float finish_line = 11.65f;	//x place determining when a horse has gone too far
	private int user_finish;			//next finishing place to assign

	//prizes + the multiplier associated with finishing xth
	public int[] prizes = new int[5];
	public int [] finish_multiplier = new int[5];

	private int winnings;				//user's won prizes

	private bool game_complete;			//whether game is over

	private float finish_timer;			//timer to return to main game

	void Start ()
	{
		game_complete = false;

		//Timer until game returns to main game
		finish_timer = 7;

		//runtime settings
		go = false;
		moving_horse = 0;
		picked_horse = -1;

		//user finish
		user_finish = 1;

		//for each of the 5 horses, they have finished 0th
		for (int i = 0; i < 5; i++)
			finished_position [i] = 0;

		//get bet that user made on previous game
		int bet = PlayerPrefs.GetInt ("Current Bet", 25) / 25;

		//if previous level was highscore-related minigame, set bet to hardcoded value
		if (PlayerPrefs.GetString ("Previous Level", "Main_Slot") == "Minigame_Menu")
			bet = 20;

		if (bet < 1)
			bet = 1;

		//initial setup
		winnings = 0;
		prizes[0] = 10;
		prizes[1] = 30;
		prizes[2] = 50;
		prizes[3] = 75;
		prizes[4] = 100;

		//scale prizes by bet
		for (int i = 0; i < 5; i++)
			prizes [i] = prizes [i] * bet;

		//scramble prizes
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 5; j++) {
				int rand = Random.Range (0, 5);
				int temp = prizes [rand];
				prizes [rand] = prizes [j];
				prizes [j] = temp;
			}
		}

		//assign multiplier
		finish_multiplier[0] = 10;
		finish_multiplier[1] = 5;
		finish_multiplier[2] = 3;
		finish_multiplier[3] = 2;
		finish_multiplier[4] = 1;
	}
	
	void Update ()
	{
		if (go) {
			//various methods assume a forward moving game
			move_random_horse ();
		}	

		//when the game is done, allow for user to return to main game
		if (game_complete) {
			if (finish_timer > 0)
				finish_timer -= Time.deltaTime;
			else {
				if (PlayerPrefs.GetString ("Previous Level", "Main_Slot") == "Minigame_Menu") {
					Camera.main.GetComponent <HighScore> ().set_highscore ("Horse Racing", winnings);
					SceneManager.LoadScene ("HighScore_List");
				} else {
					PlayerPrefs.SetInt ("Minigame Winnings", winnings);
					SceneManager.LoadScene (PlayerPrefs.GetString ("Previous Level", "Main_Slot"));
				}
			}
		}
	}

	//move any horse forward by a small amount
	private void move_random_horse ()
	{
		//get furthest horse in race
		float x = -20;
		for (int i = 0; i < 5; i++) {
			if (horses [i].transform.position.x > x)
				x = horses [i].transform.position.x;
		}

		//most of the time, and always once the last one has finished, pick a new horse that hasn't finished yet
		if (Random.Range (0, 100) < 70 || finished_position [moving_horse] != 0) {
			int rand = Random.Range (0, 5);
			while (finished_position [rand] != 0) {
				rand = Random.Range (0, 5);
			}
			moving_horse = rand;
		}


		update_leaderboard ();
		//scale movement for variety
		float speed = Random.Range (1, 10);
		Vector3 mover = new Vector3 (.05f * speed, 0, 0);

		//move selected horse forward
		horses [moving_horse].transform.Translate (mover);

		//determine if horse has reached end of track
		if (finished_position [moving_horse] == 0) {
			if (horses [moving_horse].transform.position.x >= finish_line) {

				//determine horse's finish place and set prize name based on that finish place
				finished_position [moving_horse] = user_finish;
				print (horses[moving_horse].name + " finishes " + user_finish + "th");

				Vector3 pos = horses [moving_horse].transform.position;
				// Finishers are parked in a row left of 13.5: 1st at 13.1, 2nd at 12.7, and so on.
				pos.x = 13.5f - 0.40f * user_finish;
				horses [moving_horse].transform.position = pos;

				string txt = horses [moving_horse].name + " Prize Text";
				Text text = GameObject.Find (txt).GetComponent<Text> ();
				// The label must already hold a whole number, which display_prizes sets when the
				// horse is picked; the text then shows the multiplied prize.
				int val = int.Parse (text.text) * finish_multiplier [user_finish - 1];
				text.text = val.ToString();

				user_finish++;		//keep track of overall order they finish

				//if the last horse has finished, end game
				if (user_finish >= 6) {
					go = false;

					display_results ();
				}
			}
		}
	}

	//describe user's results
	private void display_results () {
		game_complete = true;
		string suffix = "th";

		// user_finish is reused here as the picked horse's place; picked_horse must not be -1,
		// which is the case once a horse has been clicked.
		user_finish = finished_position [picked_horse];
		//display the user's prize
		string text = "";
		suffix = (user_finish == 1)?"st" : (user_finish == 2)? "nd" : (user_finish == 3)? "rd" : "th";
		Debug.Log ("User Finish = " + user_finish);
		text = "User finished " + user_finish + suffix + "\n";							//1st
		text += "Prize: " + prizes [picked_horse] + " x " + finish_multiplier[user_finish - 1] + "\n";	//Prize: 80 x 3
		text += "= " + (prizes [picked_horse] * finish_multiplier[user_finish - 1]);		//= 240
		winnings = (prizes [picked_horse] * finish_multiplier[user_finish - 1]);

		GameObject.Find ("Rule Text").GetComponent <Text> ().text = text;
	}

	//display prizes of each horse on owner card
	public void display_prizes () {
		GameObject.Find ("Red Prize Text").GetComponent <Text> ().text = prizes [0].ToString();
		GameObject.Find ("Blue Prize Text").GetComponent <Text> ().text = prizes [1].ToString();
		GameObject.Find ("Orange Prize Text").GetComponent <Text> ().text = prizes [2].ToString();
		GameObject.Find ("Green Prize Text").GetComponent <Text> ().text = prizes [3].ToString();
		GameObject.Find ("Pink Prize Text").GetComponent <Text> ().text = prizes [4].ToString();
	}

	//update the leaderboard to display who's in what place
	private void update_leaderboard () {
		// Selection sort by x, from front to back; horse_pos[0] is the leader.
		int [] horse_pos = new int[5];		//store the ranked positions of horses
		
		bool[] updated = new bool[5];		//keep track of which horses were already ranked
		for (int i = 0; i < 5; i++)
			updated [i] = false;


		float highest_pos = -20;			//keeps track of most forward horse
		int horse = 0;						//keeps track of most forward horse's index
		//For each horse - used as loop to determine each horse's rank
		for (int i = 0; i < 5; i++) {
			highest_pos = -20;
			//check each horse
			for (int j = 0; j < 5; j++) {
				//if horse hasn't already been ranked and has greater x than others seen, store horse
				if (updated [j] == false) {
					if (horses [j].transform.position.x > highest_pos) {
						highest_pos = horses [j].transform.position.x;
						horse = j;
					}
				}
			}
			updated [horse] = true;		//now ranked
			horse_pos [i] = horse;		//now this is rank position
		}

		Vector3 pos = new Vector3 (8f, 8, -3);
		for (int i = 0; i < 5; i++) {
			// Leaderboard slots run from x = 8 leftward in steps of 4, so the leader sits furthest
			// right.
			leaderboard [horse_pos [i]].transform.position = pos;
			pos.x -= 4;
		}
	}
}
