using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Higher-or-lower game over six cards: the player stakes part of a bank on each of five guesses
/// and the final bank becomes the winnings.
/// </summary>
public class High_Low_Game : MonoBehaviour {

	public GameObject[] cards = new GameObject[6];	//all the cards in the game

	private int curr_card;			//keep tracl of what card we're on
	private int [] card_vals;		//value of cards from 2-14
	private string guess;			//user's guess

	private float start_timer;		//start flipping cards after timer

	private float end_timer;		//timer before returning to main game

	//sounds to play
	public AudioClip win_sound;
	public AudioClip lose_sound;

	private int bet;				//amount of cents initially wagered

	private int bank;				//game's total won or lost money

	private GameObject bet_slider;		//slider for user to raise/lower bet

	private int correct_bonus;		//bonus for each correct guess


	void Start ()
	{
		card_vals = new int[6];
		guess = string.Empty;		//no initial guess
		curr_card = 1;

		determine_numbers ();		//find number values for each card

		start_timer = .75f;
		end_timer = 0;

		//store cards for later reference
		for (int i = 0; i < 6; i++)
			cards [i] = GameObject.Find ("Card " + i);

		//get the bet from previous game
		int bet = PlayerPrefs.GetInt ("Current Bet", 25) / 25;

		//if previous level was highscore-related minigame, set bet to hardcoded value
		if (PlayerPrefs.GetString ("Previous Level", "Main_Slot") == "Minigame_Menu")
			bet = 20;
		
		if (bet < 1)
			bet = 1;

		//bonus is 5x whatever the user's bet was - the 1st card doesn't have a bonus though
		correct_bonus = 5 * bet;

		//Set up all of the bonus texts to corresponding values when you get a guess correct
		for (int i = 1; i <= 5; i++)
			GameObject.Find ("Card " + i + " Text").GetComponent<TextMesh> ().text = "+" + correct_bonus;

		// Example: a stored bet of 50 gives 2, a bank of 80, an opening stake of 40 and a bonus of
		// 10 per correct guess.
		bank = bet * 40;		//set bank to 40 * whatever user bet
		this.bet = bank / 2;	//set user's initil bet to half the bank

		//Find slider UI and set max, value, etc
		bet_slider = GameObject.Find ("Bet_Slider");
		bet_slider.GetComponent <Slider> ().maxValue = bank;
		bet_slider.GetComponent <Slider> ().value = bank / 2;

		//Display initial bank
		GameObject.Find ("Bank").GetComponent <Text> ().text = bank.ToString ();
	}
	
	void Update ()
	{
		//once timer runs out, flip first card face-up
		if (start_timer > 0) {
			start_timer -= Time.deltaTime;
			if (start_timer <= 0) {
				Debug.Log ("Start Flip Card 1");
				cards [0].GetComponent <PlayingCard> ().flip_card ();			}
		}

		//Handle user having made a guess
		if (guess != string.Empty) {

			PlayingCard currCard = cards [curr_card].GetComponent <PlayingCard> ();

			// The result is only judged after the card has fully flipped; earlier frames start the
			// flip or wait for it.
			if (currCard.flipped == false && currCard.rotate == false) {		//if the current card facedown, flip it
				currCard.flip_card ();
				return;
			} else if (currCard.flipped == false) {							//if it's flipping over, return
				return;
			}

			//FIND WHETHER GUESS WAS CORRECT/INCORRECT
			print ("Curr card = " + curr_card);
			bool won = false;
			// Guards the card array, which has indices 0 to 5 only.
			if (curr_card > 5) {
				return;
			}
			
			if (guess == "higher") {
				if (card_vals [curr_card] > card_vals [curr_card - 1]) {
					print ("Correct");
					bank += bet;
					Camera.main.GetComponent <AudioSource>().PlayOneShot (win_sound, PlayerPrefs.GetFloat("Volume", 1));
					won = true;
				} else {
					print ("Incorrect");
					bank -= bet;
					Camera.main.GetComponent <AudioSource>().PlayOneShot (lose_sound, PlayerPrefs.GetFloat("Volume", 1));
				}
			} else if (guess == "lower") {
				if (card_vals [curr_card] < card_vals [curr_card - 1]) {
					print ("Correct");
					bank += bet;
					Camera.main.GetComponent <AudioSource>().PlayOneShot (win_sound, PlayerPrefs.GetFloat("Volume", 1));
					won = true;
				} else {
					print ("Incorrect");
					bank -= bet;
					Camera.main.GetComponent <AudioSource>().PlayOneShot (lose_sound, PlayerPrefs.GetFloat("Volume", 1));
				}
			}
			// A tie counts as wrong in the checks above, so this adds back the stake that was
			// taken off, leaving the bank as it was.
			if (card_vals [curr_card] == card_vals [curr_card - 1])
				bank += bet;			//no change in money on tie guess

			//IF WIN, display that yeah they got part of the bonus
			if (won) {
				GameObject txt = GameObject.Find ("Card " + curr_card + " Text");
				txt.GetComponent <MeshRenderer> ().enabled = true;
				bank += correct_bonus;	//if correct, increase by bonus as well
			}

			guess = string.Empty;	//reset guess for next round

			//update bank in game and increase max slider value
			GameObject.Find ("Bet_Slider").GetComponent <Slider> ().maxValue = bank;
			GameObject.Find ("Bank").GetComponent <Text> ().text = bank.ToString ();


			//IF on last card, start counting to return to main game
			if (curr_card >= 5)
				end_timer = 5;

			curr_card ++;		//move on to next card
		}

		//Determine when to go back to main game
		if (end_timer > 0) {
			end_timer -= Time.deltaTime;
			if (end_timer <= 0) {
				//If coming from highscore-related minigamemenu, save highscore and return
				if (PlayerPrefs.GetString ("Previous Level", "Main_Slot") == "Minigame_Menu") {
					Camera.main.GetComponent <HighScore> ().set_highscore ("High Low", bank);
					SceneManager.LoadScene ("HighScore_List");
				} else {	//otherwise, set winnings as the banked money and return to main game
					PlayerPrefs.SetInt ("Minigame Winnings", bank);
					SceneManager.LoadScene (PlayerPrefs.GetString ("Previous Level", "Main_Slot"));
				}
			}
		}
	}

	//player has made 'higher' guess
	public void guess_higher ()
	{
		if (curr_card > 5)
			return;
		// Ignores new guesses while the previous one is still resolving.
		if (guess != string.Empty)
			return;
		guess = "higher";
	}

	//player has made 'lower' guess
	public void guess_lower ()
	{
		if (curr_card > 5)
			return;
		if (guess != string.Empty)
			return;
		guess = "lower";
	}
	
	//randomizes which PlayingCard object will have which number value
	private void determine_numbers ()
	{
		int [] card_nums = new int[6];

		//-1 indicates empty element
		for (int i = 0; i < 6; i++)
			card_nums [i] = -1;

		//Assign a random value to a new card_num
		for (int i = 0; i < 6; i++) {
			// Draws six distinct indices from 0 to 51; after 100 failed redraws a duplicate is
			// allowed.
			int num = Random.Range (0, 52);
			int count = 0;
			while (in_array (card_nums, num)) {
				num = Random.Range (0, 52);
				count++;
				if (count > 100)
					break;
			}
			card_nums [i] = num;
		}

		//assign a random value to each PlayingCard
		for (int i = 0; i < 6; i++) {
			cards [i].GetComponent <PlayingCard> ().assign_number (card_nums [i]);
			// Rank from the index: four indices per rank, so 0–3 are 2 and 48–51 are 14 (ace);
			// this must match PlayingCard.assign_number.
			card_vals [i] = (card_nums [i] / 4) + 2;
		}
	}

	//check whether num has already been used
	private bool in_array (int [] nums, int val)
	{
		foreach (int num in nums) {
			if (val == num)
				return true;
		}
		return false;
	}
	
	//update user's bet by the slider's current value
	public void update_bet ()
	{
		bet = (int)GameObject.Find ("Bet_Slider").GetComponent <Slider> ().value;
		GameObject.Find ("Bet").GetComponent <Text> ().text = "Bet: " + bet;
	}
}
