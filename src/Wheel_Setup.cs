/*
 * Ends the wheel game on a timer: hide_spin hides the Spin Button and starts a five-second
 * countdown, after which Update saves the play count and the Total shown on screen, then loads the
 * high-score list or the previous level. A timer of zero or less means idle, and show_spin brings
 * the button back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Wheel_Setup : MonoBehaviour 
{
	private float timer;

	void Start () 
	{
		timer = 0;
	}
	
	void Update () 
	{
		if(timer > 0)
		{
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				int winnings = int.Parse(GameObject.Find("Total").GetComponent<Text>().text);
				int plays = PlayerPrefs.GetInt("Wheel Plays", 0);
				plays += 1;
				PlayerPrefs.SetInt("Wheel Plays", plays);
				plays = PlayerPrefs.GetInt("Spinner Winnings", 0);
				plays += winnings;
				PlayerPrefs.SetInt("Spinner Winnings", plays);
				if(PlayerPrefs.GetString("Previous Level", "Main_Slot") == "Minigame_Menu")
				{
					Camera.main.GetComponent<HighScore>().set_highscore("Spinner", winnings);
					SceneManager.LoadScene("HighScore_List");
				}
				else
				{
					PlayerPrefs.SetInt("Minigame Winnings", winnings);
					SceneManager.LoadScene(PlayerPrefs.GetString("Previous Level", "Main_Slot"));
				}
			}
		}
	}
	
	public void hide_spin()
	{
		GameObject.Find("Spin Button").SetActive(false);
		timer = 5;
	}

	public void show_spin()
	{
		GameObject.Find("Spin Button").SetActive(true);
	}
}
