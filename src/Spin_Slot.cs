using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the five reels. Each reel stops when its timer runs out and the reel to its left has
/// stopped, then draws its five symbols and hands the column to GameFlow.
/// </summary>
public class Spin_Slot : MonoBehaviour {

	public bool spinning;
	public float spin_speed;
	public float[] col_timers = new float[5];

	private bool[] col_spinning = new bool[5];
	private Create_Icons creator;
	private Game_Odds odds;
	private GameFlow gameflow;

	// Use this for initialization
	void Start () {
		creator = Camera.main.GetComponent<Create_Icons>();
		odds = Camera.main.GetComponent<Game_Odds>();
		gameflow = Camera.main.GetComponent<GameFlow>();
	}

	// Update is called once per frame
	void Update () {
		if (!spinning)
			return;

		for (int x = 0; x < 5; x++) {
			if (!col_spinning[x])
				continue;

			//move the icons down and wrap them to the top
			float top = creator.icon_positions[x, 0].y + 100;
			float bottom = creator.icon_positions[x, 4].y - 100;
			for (int y = 0; y < 5; y++) {
				RectTransform rt = creator.icon_array[x, y].GetComponent<RectTransform>();
				Vector2 pos = rt.anchoredPosition;
				pos.y -= spin_speed * Time.deltaTime;
				if (pos.y < bottom)
					pos.y += top - bottom;
				rt.anchoredPosition = pos;
			}

			col_timers[x] -= Time.deltaTime;
			if (col_timers[x] <= 0 && (x == 0 || !col_spinning[x - 1]))
				stop_column(x);
		}
	}

	public void spin_slot () {
		spinning = true;
		spin_speed = 2000f;

		//reel 0 stops first and reel 4 last
		for (int x = 0; x < 5; x++) {
			col_spinning[x] = true;
			col_timers[x] = 1f + 0.5f * x;
		}

		GetComponent<Sounds>().play_play_slot_sound();
	}

	//draw the column's symbols, at most one Bonus a reel
	void stop_column (int x) {
		col_spinning[x] = false;
		bool bonus_valid = true;

		for (int y = 0; y < 5; y++) {
			int index = odds.random_tile_index(x, bonus_valid);
			if (odds.names[index] == "Bonus")
				bonus_valid = false;

			Image icon = creator.icon_array[x, y];
			icon.sprite = creator.current_icon_array[index];
			icon.name = odds.names[index];
			icon.GetComponent<RectTransform>().anchoredPosition = creator.icon_positions[x, y];
		}

		GetComponent<Sounds>().play_spin_tick_sound();
		gameflow.check_column(x);

		if (x == 4)
			spinning = false;
	}
}
