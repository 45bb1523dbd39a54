using UnityEngine;

/// <summary>
/// While activated, one paying symbol, drawn at random, turns wild before the lines are scored.
/// </summary>
public class Wild_Bonus : MonoBehaviour {

	public bool activated;
	public string wild;

	public void activate () {
		wild = Camera.main.GetComponent<Game_Odds>().names[Random.Range(0, 10)];
		activated = true;
	}

	public void deactivate () {
		activated = false;
	}
}
