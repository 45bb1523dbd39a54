using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Five-card pick game: each round deals five prizes scaled by the bet, then returns the winnings
/// or a high score to the scene named in "Previous Level".
/// </summary>
public class Spouse_Gameplay : MonoBehaviour {

	public int round;			//keeps track of what round we on
	public int winnings;		//keeps track of prizes

	public int [] prizes;		//array to store potential winnings each round

	private Update_Winnings winning_update;		//reference to Update_Winnings script to display winnings
	private TextMesh winnings_text;		//to keep track of alloted prizes

	public bool picked;			//boolean controling if user has picked a card
	public bool flipped;		//whether all cards are flipped
	public bool lose;			//boolean determining if user has lost as well as if loss sound should be played

	public float restart_timer;				//timer until game is restarted
	private float finish_timer;				//timer until game is over & returns to main game

	private bool ending;			//boolean to stop reset() from continuously being called

	private int bet;			//variable to store the bet of the game

	public AudioClip win_sound;		//win sound	
	public AudioClip lose_sound;	//lose sound

	Texture [] spouse_textures;			//array to store card fronts
	public Vector3 [] positions;		//array to store card positions

	void Start ()
	{
		round = 0;
		winnings = 0;			//user hasn't won anythint yet

		finish_timer = 2;

		spouse_textures = new Texture[5];
		set_textures ();			//set card textures based on game version

		positions = new Vector3[5];			//where each card sits

		ending = false;			//user hasn't been determined to lose yet
		lose = false;			//if lose, will play lose sound

		// The stored bet is divided by 25 with integer division, so a bet of 60 gives 2 and
		// anything under 25 gives 0 before the floor of 1 below.
		bet = PlayerPrefs.GetInt ("Current Bet", 25) / 25;			//get bet made in main game

		print (bet);

		//if this is the highscore-related minigame, then set bet to a hardcoded value
		if (PlayerPrefs.GetString ("Previous Level", "Main_Slot") == "Minigame_Menu") {
			bet = 20;
		}
		if (bet < 1)
			bet = 1;

		restart_timer = 0;

		//Find winnings for display
		winnings_text = GameObject.Find ("Winnings").GetComponent <TextMesh> ();
		winning_update = Camera.main.GetComponent<Update_Winnings> ();

		reset ();			//start game
	}
	
	void Update () 
	{
		winning_update.update_winnings (winnings);			//update display

		//calculate when to trigger the auto-flip back of the cards and the transition into the main game
		if (flipped && int.Parse(winnings_text.text) == winnings) {
			finish_timer -= Time.deltaTime;
			//flip back cards if enough time has passed
			if (finish_timer < -5) {
				foreach (GameObject spouse in GameObject.FindGameObjectsWithTag ("Spouse"))
					spouse.GetComponent <Spouse> ().flip_back ();
			}
			//else if enough time has passed to rotate cards around, turn rotation on
			else if (finish_timer < 0) {
				foreach (GameObject spouse in GameObject.FindGameObjectsWithTag ("Spouse"))
					spouse.GetComponent <Spouse> ().rotate = true;
			}
		}

		//Determine if player has moved to the next round
		if (restart_timer > 0) {
			restart_timer -= Time.deltaTime;
			// The next round starts only when the timer crosses zero from above; a timer set to
			// exactly 0 never triggers it.
			if (restart_timer < 0) {
				// reset() runs before each Spouse resets, so the cards read the new round's
				// prizes.
				reset ();

				GameObject [] spouses = GameObject.FindGameObjectsWithTag ("Spouse");
				for (int i = 0; i < spouses.Length; i++)
					spouses [i].GetComponent <Spouse> ().reset ();
			}
		}
	}

	public void end_game ()
	{
		//doesn't trigger multiple times
		if (ending)
			return;
		ending = true;

		//increment times played
		int times_played = PlayerPrefs.GetInt ("SIL Pickem Plays", 0);
		times_played += 1;
		PlayerPrefs.SetInt ("SIL Pickem Plays", times_played);

		//if previous level was highscore-related minigame, set highscore & go to highscore list
		if (PlayerPrefs.GetString ("Previous Level", "Main_Slot") == "Minigame_Menu") {
			Camera.main.GetComponent <HighScore> ().set_highscore ("Five Card Pickem", winnings);
			SceneManager.LoadScene ("HighScore_List");
		}
		else {	//otherwise set winnings as winnings from previous minigame and return to main game
			PlayerPrefs.SetInt ("Minigame Winnings", winnings);
			SceneManager.LoadScene (PlayerPrefs.GetString ("Previous Level", "Main_Slot"));
		}
	}

	public void reset ()
	{
		// Start calls reset() once, so the first dealt round is 1, not 0.
		round ++;		//player has completed another round

		positions [0] = new Vector3 (0, 0, -1f);			//center
		positions [1] = new Vector3 (7, 4, -1f);			//top-right
		positions [2] = new Vector3 (7, -4, -1f);			//bottom-right
		positions [3] = new Vector3 (-7, 4, -1f);			//top-left
		positions [4] = new Vector3 (-7, -4, -1f);			//bottom-left

		prizes = new int[5];		//to store round prizes
		// Example with bet 2 in round 1: prizes are 120, 40, 150, 220 and 20 before shuffling.
		prizes[0] = bet * (round * 10 + 50);
		prizes[1] = bet * (round * 20);
		prizes[2] = bet * (round * 75);
		prizes[3] = bet * (round * 10 + 100);
		prizes[4] = bet * (round * 10);

		// Prize slots drop to zero one after another as rounds pass, so by round 8 only the
		// round*75 prize remains.
		if (round > 1)
			prizes [4] = 0;
		if (round > 3)
			prizes [1] = 0;
		if (round > 5)
			prizes [0] = 0;
		if (round > 7)
			prizes [3] = 0;
		
		finish_timer = 2;

		print ("Round = " + round);
		print ("Bet = " + bet);
		for (int i = 0; i < 5; i++)
			print (prizes [i]);
		
		// Ten passes of a Fisher–Yates style swap, drawing each index from j to 4, so every slot
		// can move but j stays inside the array.
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j <5; j++) {
				int temp = prizes [j];
				int rand = Random.Range (j, 5);

				prizes [j] = prizes [rand];
				prizes [rand] = temp;
			}
		}

		int index = 0;
		//Display the prizes under each card
		foreach (GameObject txt in GameObject.FindGameObjectsWithTag ("SpouseText")) {
			txt.GetComponent <TextMesh> ().text = prizes [index].ToString();
			index ++;
		}

		picked = false;		//player hasn't picked card
		flipped = false;	//cards aren't flipped
	}

	//set card textures depending on game version
	void set_textures ()
	{
		Textures textures = Camera.main.GetComponent <Textures>();

		int game_version = PlayerPrefs.GetInt ("Version", 1);

		// Version 0 leaves the card textures null, so cards get no texture in that version.
		if (game_version == 0) {
		}
		else {
			print ("Standard");
			//standard cards
			for (int i = 0; i < 5; i++)
				spouse_textures [i] = textures.Pickem_Card_2;

			foreach (Transform child in GameObject.Find ("BG").transform)
				child.GetComponent <Renderer> ().material.mainTexture = textures.background;
		}

		foreach (Transform child in GameObject.Find ("Spouses").transform) {
			//get the value of the card to determine which spouse texture to display
			int val = (child.gameObject.GetComponent <Spouse> ().val);
			child.GetComponent <Renderer>().material.mainTexture = spouse_textures [val];
		}
	}
}
