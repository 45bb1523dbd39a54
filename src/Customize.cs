/*
 * Lets the player pick custom slot icons. Objects named with a " Pic" or " Input" suffix restore
 * their state on Start from a PlayerPrefs key: "Custom " plus the name with the suffix removed.
 * Clicking saves the matching input field's text under that same key, then downloads the image
 * into the "<name> Pic" object's Image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Customize : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (name.EndsWith ("Pic")) {
			string key = "Custom " + name;
			// Drops " Pic", e.g. "Custom Icon 3 Pic" becomes "Custom Icon 3".
			key = key.Remove (key.Length - 4);
			string path = PlayerPrefs.GetString (key, "Default");
			// The last two characters hold the index: " 3" trims to "3", while "12" stays whole.
			string index = key[key.Length - 2].ToString () + key[key.Length - 1].ToString ();
			index = index.Trim (' ');

			if (path != "Default") {
				StartCoroutine (change_picture (path));
			} else {
				// The index is 1-based, so icon 3 uses standard set element 2.
				Texture2D bt = (Texture2D)Camera.main.GetComponent<Textures> ().icon_set_standard [int.Parse (index) - 1];
				GetComponent<Image> ().overrideSprite = Sprite.Create (bt, new Rect (0, 0, bt.width, bt.height), new Vector2 (0.5f, 0.5f));
			}
		} else if (name.EndsWith ("Input")) {
			string key = "Custom " + name;
			// Drops the six characters of " Input".
			key = key.Remove (key.Length - 6);
			string index = key[key.Length - 2].ToString () + key[key.Length - 1].ToString ();
			index = index.Trim (' ');

			// Indices 11 to 13 get named placeholder texts; the others get "Icon N Path".
			if (index == "11") {
				GetComponent<InputField> ().text = PlayerPrefs.GetString (key, "Spin Icon Path");
			} else if (index == "12") {
				GetComponent<InputField> ().text = PlayerPrefs.GetString (key, "Wild Icon Path");
			} else if (index == "13") {
				GetComponent<InputField> ().text = PlayerPrefs.GetString (key, "Bonus Icon Path");
			} else {
				GetComponent<InputField> ().text = PlayerPrefs.GetString (key, "Icon " + index + " Path");
			}
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void clicked () {
		print ("Clicked");
		string name_to_search = name + " Input";
		// The button object carries the bare name, so the key matches the one Start reads.
		string url = GameObject.Find (name_to_search).GetComponent <InputField> ().text;
		string key = "Custom " + name;
		PlayerPrefs.SetString (key, url);
		print (key);
		print (url);
		StartCoroutine (change_picture (url));
	}

	public IEnumerator change_picture (string url) {
		GameObject obj = null;
		if (name.EndsWith ("Pic")) {
			obj = gameObject;
		} else {
			obj = GameObject.Find (name + " Pic");
		}
		// A "Default" path leaves the current sprite unchanged.
		if (url != "Default") {			
			using WWW www = new WWW (url);
			yield return www;
			obj.GetComponent<Image> ().overrideSprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0.5f, 0.5f));
		}
	}

	public void back_to_main_menu () {
		SceneManager.LoadScene ("Main_Menu");
	}

	public void advance_to_game () {
		// The game scene reads "Version" "Custom" as custom icon mode.
		PlayerPrefs.SetString ("Version", "Custom");
		SceneManager.LoadScene ("Main_Slot");
	}
}
