using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen: opens the scene that Button_Click saved under "Load Level".
/// </summary>
public class Load_Screen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SceneManager.LoadScene(PlayerPrefs.GetString("Load Level", "Main_Menu"));
	}
}
