/*
 * Runs the pick'em minigame. Start stores three picks in PlayerPrefs, scales thirteen prizes by
 * the bet and shuffles them, while set_textures gives each card a face by its val. Update shows
 * winnings each frame and, once the picks reach zero, waits for the displayed winnings to catch up
 * before flipping every card, then about 13 seconds after the last pick saves results and loads
 * the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pickem_GamePlay : MonoBehaviour 
{
	private float timer;
	public Material card_mat;
	public Texture blank_card;
	public int winnings;
	public int[] prizes;
	public Texture[] card_textures;

	void Start()
	{
		card_textures = new Texture[13];
		set_textures();

		timer = 3;
		winnings = 0;
		int picks = 3;
		// Picks live in PlayerPrefs, where Update reads them back to detect the end of the game.
		PlayerPrefs.SetInt("Pickem Picks", picks);
		GameObject.Find("Picks").GetComponent<Text>().text = picks.ToString();
		prizes = new int[13];
		// A bet of 100 gives mod 4, so the top prize is 1200 and each -50 entry costs 200.
		int mod = (PlayerPrefs.GetInt("Current Bet", 25) / 25);
		if(PlayerPrefs.GetString("Previous Level", "GUI_Slot") == "Minigame_Menu")
		{
			mod = 20;
		}
		if(mod < 1)
			mod = 1;

		prizes[0] = 25 * mod;
		prizes[1] = -50 * mod;
		prizes[2] = 75 * mod;
		prizes[3] = -50 * mod;
		prizes[4] = 0;
		prizes[5] = 150 * mod;
		prizes[6] = 75 * mod;
		prizes[7] = 25 * mod;
		prizes[8] = 5 * mod;
		prizes[9] = 300 * mod;
		prizes[10] = 100 * mod;
		prizes[11] = 75 * mod;
		prizes[12] = 50 * mod;

		// Fisher-Yates shuffle: slot i swaps with a random slot from i..12, as the integer upper
		// bound is exclusive.
		for(int i = 0; i < 13; i++)
		{
			int temp = prizes[i];
			int rnd = Random.Range(i, 13);
			prizes[i] = prizes[rnd];
			prizes[rnd] = temp;
		}

	}

	void Update()
	{
		Camera.main.GetComponent<Update_Winnings>().update_winnings(winnings);
		if(PlayerPrefs.GetInt("Pickem Picks") <= 0)
		{
			timer -= Time.deltaTime;
			// Cards turn only after the timer passes zero and the on-screen winnings equal the
			// field.
			if(timer < 0 && winnings == int.Parse(GameObject.Find("Winnings").GetComponent<Text>().text))
			{
				foreach(Transform p in GameObject.Find("Pickems").transform)
				{
					p.GetComponent<Pickem>().rotate = true;
				}
			}
			
			// The timer started at 3, so this fires 13 seconds after the picks run out, whether or
			// not the cards have turned.
			if(timer < -10)
			{
				if(PlayerPrefs.GetString("Previous Level", "Main_Slot") == "Minigame_Menu")
				{
					Camera.main.GetComponent<HighScore>().set_highscore("Pickem", winnings);
					SceneManager.LoadScene("HighScore_List");
				}
				else
				{
					// Play count and cumulative winnings are saved, with plays reused for the
					// winnings total, and Minigame Winnings passes this round's result on.
					int plays = PlayerPrefs.GetInt("GC Pickem Plays", 0);
					plays += 1;
					PlayerPrefs.SetInt("GC Pickem Plays", plays);
					plays = PlayerPrefs.GetInt("GC Pickem Winnings", 0);
					plays += winnings;
					PlayerPrefs.SetInt("GC Pickem Winnings", plays);
					PlayerPrefs.SetInt("Minigame Winnings", winnings);
					
					SceneManager.LoadScene("GUI_Slot");
				}
			}
		}
	}

	private void set_textures()
	{
		Textures textures = Camera.main.GetComponent<Textures>();

		if(PlayerPrefs.GetInt("Version", 1) == 0)
		{
		}
		else 
		{
			print("Standard");
			for(int i = 0; i < 13; i++)
			{
				card_textures[i] = textures.Pickem_Card;
			}
			
			foreach (Transform p in GameObject.Find("BG").transform)
			{
				p.GetComponent<Renderer>().material.mainTexture = textures.felt_background;
			}
		}

		for(int i = 0; i < 10; i++)
		{
			for(int j = 0; j < 13; j++)
			{
				Texture temp = card_textures[j];
				int rnd = Random.Range(j, 13);
				card_textures[j] = card_textures[rnd];
				card_textures[rnd] = temp;
			}
		}

		foreach(Transform p in GameObject.Find ("Pickems").transform)
		{
			// Each card picks its texture by its own val, which must lie in 0..12.
			int val = p.gameObject.GetComponent<Pickem>().val;
			p.GetComponent<Renderer>().material.mainTexture = card_textures[val];
		}
	}
}
