/*
 * Adapts the HowToPlay base to the wheel minigame: it looks up the GUI, Spin, Quit and HowToPlay
 * objects by name, hides or shows all four together, and supplies the wheel's rule text.
 */
using UnityEngine;

public class HowToPlay_Wheel : HowToPlay
{
	private GameObject gui;
	private GameObject spin_button;
	private GameObject quit_button;
	private GameObject howto_button;

	/// <summary>
	/// The objects must be found here before hide_game_objects or show_game_objects run, or
	/// SetActive is called on null references.
	/// </summary>
	public override void Start()
	{
		Debug.Log("override start");
		find_game_objects();
		Debug.Log("override start end");
	}

	void Update () 
	{
	
	}

	public override void find_game_objects()
	{
		Debug.Log("HTP Wheel Start");
		gui = GameObject.Find("GUI");
		spin_button = GameObject.Find("Spin Button");
		quit_button = GameObject.Find("Quit Button");
		howto_button = GameObject.Find("HowToPlay"); 
		Debug.Log("HTP Wheel end");
	}

	public override void hide_game_objects()
	{
		Debug.Log("Hide GAme Objects");
		gui.SetActive(false);
		spin_button.SetActive(false);
		quit_button.SetActive(false);
		howto_button.SetActive(false);
	}

	public override void show_game_objects()
	{
		gui.SetActive(true);
		spin_button.SetActive(true);
		quit_button.SetActive(true);
		howto_button.SetActive(true);
	}

	public override string get_howto_text()
	{
		// The rule text matches Game_Spinner: plus 20% per spin, halving on the first two strikes,
		// zero on the third.
		string str = "" +
			"\n" + "• Click 'SPIN' or press Space Bar to spin the Wheel" +
			"\n" + "• Every Spin increases your bonus by 20%." +
			"\n" + "• Strikes divide your bonus in half. " +
			"\n" + "• The third strike removes your bonus completely " +
			"\n" + "  and ends the game." +
			"\n" + "• Click 'QUIT' to preserve your bonus and end the game.";
		return str;
	}
}
