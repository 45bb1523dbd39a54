/*
 * Help panel for the pick scene: Start caches the HowToPlay button and the Pickems object, which
 * the base class hides while the rules show and shows again after.
 */
using UnityEngine;

public class HowToPlay_Pickem : HowToPlay {

	private GameObject howto_button;

	private GameObject cards;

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
		howto_button = GameObject.Find ("HowToPlay");
		cards = GameObject.Find ("Pickems");
	}

	public override void hide_game_objects ()
	{
		// Deactivating Pickems also hides everything parented under it.
		cards.SetActive (false);
		howto_button.SetActive (false);
	}

	public override void show_game_objects ()
	{
		cards.SetActive (true);
		howto_button.SetActive (true);
	}

	public override string get_howto_text ()
	{
		string howto = "\n" + "\n" + "\n" + "• Click card to reveal prize amount" + "\n";
		howto += "• Keep picking cards until you run out of picks " + "\n";
		return howto;
	}
}
