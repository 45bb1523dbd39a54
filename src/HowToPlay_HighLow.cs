/*
 * Help panel for the higher/lower game: Start caches the Higher, Lower and HowToPlay buttons, and
 * the base class deactivates all three while the rules show, so no guess can be made then.
 */
using UnityEngine;

public class HowToPlay_HighLow : HowToPlay {

	private GameObject high_button;
	private GameObject low_button;

	private GameObject howto_button;

	// Use this for initialization
	public override void Start () {
		Debug.Log ("override start");
		find_game_objects ();
		Debug.Log("override start end");
	}

	void Update ()
	{
		
	}

	public override void find_game_objects ()
	{
		Debug.Log ("HTP Wheel Start");
		// Each button must be active when this runs; one found inactive stays null, and the later
		// hide and show calls on it would throw.
		high_button = GameObject.Find ("Higher");
		low_button = GameObject.Find ("Lower");
		howto_button = GameObject.Find ("HowToPlay");
	}

	public override void hide_game_objects ()
	{
		high_button.SetActive (false);
		low_button.SetActive (false);
		howto_button.SetActive (false);
	}

	public override void show_game_objects ()
	{
		high_button.SetActive (true);
		low_button.SetActive (true);
		howto_button.SetActive (true);
	}

	public override string get_howto_text ()
	{
		// Unlike the other panels, this text starts with no leading blank lines.
		string howto = "• Click Higher or Lower buttons to place bet.";
		howto += "\n";
		howto += "• Adjust slider at top to change bet. " + "\n";
		howto += "• Receive your bet + bonus for every correct guess ";
		howto += "\n";
		howto += "• No money is won/lost on a tie. ";
		howto += "\n";
		howto += "• Ace is high, two is low.";
		return howto;
	}
}
