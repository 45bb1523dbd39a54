/*
 * Counts a wire's prize up on its text label over several frames once activated, then tells
 * Bomb_Game the wire is settled and starts its three-second wait. Bomb_Game assigns the prize and
 * calls reset_score between rounds.
 */
using UnityEngine;

public class Wire_Score : MonoBehaviour {

    public int prize_value;
    private int curr_value;

    private bool activated;
    private bool completed;

    private int increment;

    private Bomb_Game gameplay;

	// Use this for initialization
	void Start () {
        
        curr_value = 0;

        activated = false;
        completed = false;

        gameplay = GameObject.Find("Bomb").GetComponent<Bomb_Game>();
	}
	
	// Update is called once per frame
	void Update () {
        if (activated) {
            if (curr_value < prize_value || prize_value == 0) {

                // Halves the step until it fits the remaining gap. With a zero prize the step
                // falls to 0, the value goes to 1 and is clamped back, so a zero prize finishes in
                // one frame.
                while (increment > (prize_value - curr_value)) {
                    increment /= 2;
                }

                if ((prize_value - curr_value) > increment) {
                    curr_value += increment;

                }
                else {
                    curr_value += 1;
                }

                if (curr_value >= prize_value) {
                    curr_value = prize_value;
                    completed = true;
                    gameplay.wire_selected = true;

                    gameplay.timer = 3f;        // Wait 3 seconds before resetting
                    activated = false;
                }

                // Update display
                set_text_value(curr_value);
            }
        }
	}

    // Set the text of this item
    public void set_text_value(int val) {
        gameObject.GetComponent<TextMesh>().text = val.ToString();
    }

    // Start the loading process of the prize
    public void activate_prize() {

        activated = true;
        // The step is half of what the prize would gain per second times this frame's time,
        // rounded up; a prize of 2000 at 0.02 s gives 20.
        increment = Mathf.CeilToInt((prize_value * Time.deltaTime) / 2);
    }

    // Set the maximum value
    public void assign_prize(int val) {
        prize_value = val;
    }

    // Reset Everything
    public void reset_score() {

        gameObject.GetComponent<TextMesh>().text = "0";

        curr_value = 0;
        prize_value = 0;

        activated = false;
        completed = false;


    }

}
