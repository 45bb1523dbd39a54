/*
 * Help panel for the bomb scene: Start caches the GUI, Bomb and HowToPlay objects, which the base
 * class deactivates while the rules show and reactivates when they close.
 */
using UnityEngine;

public class HowToPlay_Bomb : HowToPlay {

	private GameObject gui;
	private GameObject bomb;

	private GameObject howto_button;

	// Use this for initialization
	public override void Start () {
		Debug.Log ("override start");
		// GameObject.Find returns only active objects, so this lookup must run before any of them
		// is hidden; later show and hide calls reuse these cached references.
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
		bomb = GameObject.Find ("Bomb");
		howto_button = GameObject.Find ("HowToPlay");
	}

	public override void hide_game_objects ()
	{
		Debug.Log ("Hide GAme Objects");
		gui.SetActive (false);
		howto_button.SetActive (false);
		bomb.SetActive (false);
	}

	public override void show_game_objects ()
	{
		gui.SetActive (true);
		bomb.SetActive (true);
		howto_button.SetActive (true);
	}

	public override string get_howto_text ()
	{
		string howto = "\n" + "\n" + "• Choose a pair of pliers to select multiplier.." + "\n";
		howto += "• Then choose a wire to select Bonus." + "\n";
		howto += "• Cutting a wire that disarms the bomb increases your prize ";
		howto += "\n";
		howto += "• Cutting a wire that detonates the bomb ends the game ";
		howto += "\n";
		return howto;
	}
}
