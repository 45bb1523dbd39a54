/*
 * Help panel for the card-picking scene: Start caches the GUI and HowToPlay objects so the base
 * class can hide them while the rules show and restore them afterwards.
 */
using UnityEngine;

public class HowToPlay_FiveCard : HowToPlay {

	private GameObject gui;
	private GameObject howto_button;

	// Use this for initialization
	public override void Start () {
		Debug.Log ("override start");
		// This runs in place of the empty base Start, so the references exist before
		// show_how_to_play is first called.
		find_game_objects ();
		Debug.Log("override start end");
	}

	void Update ()
	{
		
	}

	public override void find_game_objects ()
	{
		Debug.Log ("HTP Wheel Start");
		gui = GameObject.Find ("GUI");
		howto_button = GameObject.Find ("HowToPlay");
	}

	public override void hide_game_objects ()
	{
		Debug.Log ("Hide GAme Objects");
		gui.SetActive (false);
		howto_button.SetActive (false);
	}

	public override void show_game_objects ()
	{
		gui.SetActive (true);
		howto_button.SetActive (true);
	}

	public override string get_howto_text ()
	{
		string howto = "\n" + "\n" + "\n";
		howto += "• Click a card to select it." + "\n";
		howto += "• Each card has a prize value associated with it." + "\n";
		howto += "• Keep Playing until you select a card with a '0' behind it " + "\n";

		return howto;
	}
}
