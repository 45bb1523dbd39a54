/*
 * Shows a help panel that pauses play: showing sets Time.timeScale to 0, runs the virtual hide
 * hook and activates how_to_ui, and hiding undoes each step. Subclasses supply the objects to hide
 * and the rules text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour {

	public GameObject how_to_ui;

	void Awake () {
		Application.targetFrameRate = 30;
		QualitySettings.vSyncCount = 2;
	}

	// Use this for initialization
	public virtual void Start () {
		
	}

	void Update ()
	{
		
	}

	public virtual void find_game_objects ()
	{
		
	}

	public void show_how_to_play ()
	{
		Debug.Log ("Show How To Play");
		// With timeScale at 0, Time.deltaTime reads 0, so every timer counted down with it stands
		// still until hide_how_to_play sets it back to 1.
		Time.timeScale = 0f;
		hide_game_objects ();
		string txt = get_howto_text ();
		enable_howto_ui (txt);

	}

	public void hide_how_to_play ()
	{
		Time.timeScale = 1f;
		show_game_objects ();
		disable_howto_ui ();
	}

	private void enable_howto_ui (string text)
	{
		how_to_ui.SetActive (true);
		set_howto_text ();
	}

	private void disable_howto_ui ()
	{
		how_to_ui.SetActive (false);
	}

	public virtual void show_game_objects ()
	{
		
	}

	

	public virtual void hide_game_objects ()
	{
		
	}

	private void set_howto_text ()
	{
		// Only the first direct child named Text gets the rules text.
		foreach (Transform child in how_to_ui.transform) {
			if (child.name == "Text") {
				child.GetComponent <Text> ().text = get_howto_text ();
				break;
			}
		}
	}

	public virtual string get_howto_text ()
	{
		string howto = "You play to win the game";
		return howto;
	}
}
