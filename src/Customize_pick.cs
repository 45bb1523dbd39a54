using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on each spawned icon button; a click saves that icon to the slot currently being edited.
/// </summary>
public class Customize_pick : MonoBehaviour {

	Customize2 cust;

	// Use this for initialization
	void Start () {
		cust = GameObject.Find ("Canvas").GetComponent<Customize2> ();
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void print()
    {
        Debug.Log(name);
    }

	public void pick_new_icon()
	{
		// The button's name is the sprite's resource name, set when load_icons creates it.
		cust.new_icon = name;			// The string stored corresponds to the new png file name and clicking will reload the original screen
		cust.hide_menu(true);
	}
}
