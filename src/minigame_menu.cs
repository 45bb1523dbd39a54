using UnityEngine;
using UnityEngine.SceneManagement;

public class Minigame_Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // The bomb game reads this key to choose free-play prizes and to route its end to the high
        // score list.
        PlayerPrefs.SetString("Previous Level", "Minigame_Menu");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
