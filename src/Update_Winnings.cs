using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the "Winnings" display (a Text or a TextMesh) up to a target, reading the shown value
/// back from it.
/// </summary>
public class Update_Winnings : MonoBehaviour {

	private int increment;
	private GameObject display;

	void Awake () {
		display = GameObject.Find("Winnings");
	}

	// Sized so the count from the shown value finishes in about two seconds, at least 1.
	public void set_increment (int target) {
		increment = Mathf.CeilToInt(((target - get_value()) * Time.deltaTime) / 2);
		if (increment < 1)
			increment = 1;
	}

	// Moves the shown value one step toward target, never past it; true once it is there.
	public bool update_winnings (int target) {
		int val = get_value() + increment;
		if (val > target)
			val = target;
		set_value(val);
		return val == target;
	}

	int get_value () {
		Text text = display.GetComponent<Text>();
		return int.Parse(text != null ? text.text : display.GetComponent<TextMesh>().text);
	}

	void set_value (int val) {
		Text text = display.GetComponent<Text>();
		if (text != null)
			text.text = val.ToString();
		else
			display.GetComponent<TextMesh>().text = val.ToString();
	}
}
