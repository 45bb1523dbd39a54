using UnityEngine;
using UnityEngine.SceneManagement;

public class Bomb_Game : MonoBehaviour {

    public GameObject explosion;

    /// <summary>
    /// Rounds start at 1, because reset increments this value before any prize is set.
    /// </summary>
    int level;                      // Logic for winnings amount - 25, 50, 75, 100
    int[] prizes;                   // Prize amount for each wire
    int[] mults;                    // Holds multiplier amounts

    public bool wire_selected;          // True if a wire has been selected
    bool advance;                       // True if game should start
    bool detonate;

    float detonate_timer;

    public float timer;                 // Timer control for rounds

    float end_timer;

    int winnings;

    Vector3[] default_positions;
    GameObject[] pliers_list;       // Pliers List

    public GameObject picked_wire;
    public GameObject picked_pliers;

    GameObject red_score;
    GameObject blue_score;
    GameObject yellow_score;
    GameObject green_score;

	// Use this for initialization
	void Start () {
        level = 0;
        prizes = new int[4];
        mults = new int[5];
        default_positions = new Vector3[5];

        wire_selected = false;
        advance = false;
        detonate = false;

        timer = 0;
        detonate_timer = 0;

        winnings = 0;

        blue_score = GameObject.Find("BlueScore");
        red_score = GameObject.Find("RedScore");
        yellow_score = GameObject.Find("YellowScore");
        green_score = GameObject.Find("GreenScore");
      
        // Must run before reset, which restores the pliers from the positions saved here.
        get_pliers();

        reset();
	}
	
	// Update is called once per frame
	void Update () {

        // Update the score board
        Camera.main.GetComponent<Update_Winnings>().update_winnings(winnings);

        // Wait for the next round
        if (wire_selected && advance) {
            
            // wait then reset
            if (timer > 0) {
                timer -= Time.deltaTime;
            }
            else if (detonate) {
                // Only this branch sets end_timer, so the game leaves the scene only after a
                // zero-prize wire.
                detonate_timer = 5f;

                // Get positions of all the pliers
                GameObject[] positions = GameObject.FindGameObjectsWithTag("Position");

                foreach (GameObject position in positions) {
                    Vector3 pos = position.transform.position;

                    GameObject boom = Instantiate(explosion, pos, Quaternion.identity) as GameObject;
                    boom.name = "Explosion";
                }

                detonate = false;
                // The game is over: no further round starts while the end timer runs.
                wire_selected = false;
                end_timer = 2f;
            }
            else {
                reset();
                timer = 0;
            }
        }
        // Initial Setup, show results for 3 seconds before next round
        else if (wire_selected) {

            // The timer was set to 3 by Wire_Score when the picked prize finished counting.
            if (timer > 0) {
                timer -= Time.deltaTime;
            }
            else {
                red_score.GetComponent<Renderer>().enabled = true;
                blue_score.GetComponent<Renderer>().enabled = true;
                yellow_score.GetComponent<Renderer>().enabled = true;
                green_score.GetComponent<Renderer>().enabled = true;

                advance = true;
                timer = 3f;
            }
        }

        if (detonate_timer > 0) {
            detonate_timer -= Time.deltaTime;
            if (detonate_timer <= 0) {
                print("Finish Game");
            }
        }

        if (end_timer > 0) {
            end_timer -= Time.deltaTime;
            if (end_timer <= 0) {
                // Started from the minigame menu
                if (PlayerPrefs.GetString("Previous Level", "Main_Slot") == "Minigame_Menu") {
                    Camera.main.GetComponent<HighScore>().set_highscore("Bomb Defusal", winnings);

                    SceneManager.LoadScene("HighScore_List");
                }
                else {
                    PlayerPrefs.SetInt("Minigame Winnings", winnings);

                    SceneManager.LoadScene(PlayerPrefs.GetString("Previous Level", "GUI_Slot"));
                }
            }
                
        }
	}

    // Wire has been picked
    public void wire_picked(string wire) {
       
        // Wires can be cut only after a pliers has been picked.
        if (picked_pliers == null) {
            return;
        }

        // No longer allow positions to move
        picked_pliers.GetComponent<Bomb_Pliers>().stop_follow();

        GameObject curr_wire = GameObject.Find(wire + "Score");             // Only show the score of the picked wire

        curr_wire.GetComponent<Renderer>().enabled = true;

        int curr_score = curr_wire.GetComponent<Wire_Score>().prize_value;
        curr_wire.GetComponent<Wire_Score>().activate_prize();

        print(curr_score);

        // Check for detonation
        if (curr_score == 0) {           
            detonate = true;
        }
        else {
            GameObject.Find("Disarmed").GetComponent<Renderer>().enabled = true;
        }

        // Update the score
        winnings += curr_score;
        Camera.main.GetComponent<Update_Winnings>().set_increment(winnings);

        // Setup the other wires
        if (wire != "Red") {
            red_score.GetComponent<TextMesh>().text = red_score.GetComponent<Wire_Score>().prize_value.ToString();
        }
        if (wire != "Blue") {
            blue_score.GetComponent<TextMesh>().text = blue_score.GetComponent<Wire_Score>().prize_value.ToString();
        }
        if (wire != "Yellow") {
            yellow_score.GetComponent<TextMesh>().text = yellow_score.GetComponent<Wire_Score>().prize_value.ToString();
        }
        if (wire != "Green") {
            green_score.GetComponent<TextMesh>().text = green_score.GetComponent<Wire_Score>().prize_value.ToString();
        }
    }

    // Set the multiplier, reveal wire prize amounts
    public void set_multiplier(GameObject pliers, int mult) {

        // Picking a pliers fixes the round's wire values as that pliers' multiplier times the
        // shuffled base prizes.
        picked_pliers = pliers;

        red_score.GetComponent<Wire_Score>().assign_prize(mult * prizes[0]);
        blue_score.GetComponent<Wire_Score>().assign_prize(mult * prizes[1]);
        yellow_score.GetComponent<Wire_Score>().assign_prize(mult * prizes[2]);
        green_score.GetComponent<Wire_Score>().assign_prize(mult * prizes[3]);

        // Show all multipliers
        GameObject[] mult_labels = GameObject.FindGameObjectsWithTag("Mult");

        foreach (GameObject label in mult_labels) {
            label.GetComponent<Renderer>().enabled = true;

        }
    }

    // Reset the game for a new round
    public void reset() {

        // The level rises every round, so multipliers grow and wires are zeroed out as play goes
        // on.
        level++;
        advance = false;
        wire_selected = false;
        detonate = false;
        picked_pliers = null;

        // Give the player a sense that the hidden prizes and multipliers have shuffled
        set_multipliers();
        set_prizes();

        print("Level = " + level);

        // Set positions back at the beginning
        for (int i = 0; i < 5; i++) {
            pliers_list[i].transform.position = default_positions[i];               // Reset pliers
            pliers_list[i].GetComponent<Collider>().enabled = true;                 // Enable all pliers
        }

        // Reset and hide score text
        red_score.GetComponent<Renderer>().enabled = false;
        blue_score.GetComponent<Renderer>().enabled = false;
        yellow_score.GetComponent<Renderer>().enabled = false;
        green_score.GetComponent<Renderer>().enabled = false;

        // Hide all Multipliers
        GameObject[] mult_labels = GameObject.FindGameObjectsWithTag("Mult");

        foreach (GameObject label in mult_labels) {
            label.GetComponent<Renderer>().enabled = false;
        }

        // Reset wire
        if (level > 1) {
            Bomb_Wire wire = picked_wire.GetComponent<Bomb_Wire>();

            // Turn off sparks
            wire.sparks1.GetComponent<ParticleRenderer>().enabled = false;
            wire.sparks2.GetComponent<ParticleRenderer>().enabled = false;

            wire.GetComponent<Renderer>().enabled = true;       // Show wire again
        }

        // Turn all wires active again
        GameObject[] wires = GameObject.FindGameObjectsWithTag("Wire");

        foreach (GameObject wire in wires) {
            wire.GetComponent<Collider>().enabled = true;
        }

        // Reset scores
        red_score.GetComponent<Wire_Score>().reset_score();
        blue_score.GetComponent<Wire_Score>().reset_score();
        yellow_score.GetComponent<Wire_Score>().reset_score();
        green_score.GetComponent<Wire_Score>().reset_score();

        // Hide Disarmed Text
        GameObject.Find("Disarmed").GetComponent<Renderer>().enabled = false;
    }

    // Set multipliers for this round
    void set_multipliers() {

        // Multipliers
        mults[0] = level;
        mults[1] = level + 1;
        mults[2] = level + 1;
        mults[3] = level + 2;
        // At level 1 this gives 1, 2, 2, 3 and 3; at level 2 it gives 2, 3, 3, 4 and 5.
        mults[4] = (2 * level) + 1;

        // Shuffle
        for (int i = 0; i < 10; i++) {
            for (int j = 0; j < 5; j++) {

                // Swap values
                int curr = Random.Range(0, 5);
                int temp = mults[curr];

                mults[curr] = mults[j];
                mults[j] = temp;
            }
        }

        // Set the multiplier value on each Pliers
        for (int i = 0; i < 5; i++) {
            pliers_list[i].GetComponent<Bomb_Pliers>().set_multiplier(mults[i]);
        }

    }

    // Set prizes for this round
    void set_prizes() {

        // One step per 25 of bet, with integer division, so a bet of 60 gives 2 and any bet below
        // 25 is raised to 1.
        int multiplier = PlayerPrefs.GetInt("Current Bet", 25) / 25;

        if (PlayerPrefs.GetString("Previous Level", "Main_Slot") == "Minigame_Menu") {
            multiplier = 20;            // Free play minigame multipliers
        }
        if (multiplier < 1) {
            multiplier = 1;             // Make sure there is at least 1
        }

        prizes[0] = 25 * multiplier;
        prizes[1] = 50 * multiplier;
        prizes[2] = 75 * multiplier;
        prizes[3] = 100 * multiplier;

        // Subtract for every level
        if (level > 1) {
            prizes[0] = 0;              // No smallest prize
        }
        if (level > 2) {
            prizes[1] = 0;              // Two prizes are compromised
        }
        if (level > 3) {
            prizes[2] = 0;              // Only the largest prize remains
        }

        // Shuffle them
        for (int i = 0; i < 10; i++) {
            for (int j = 0; j < 4; j++) {

                // swap values
                int curr = Random.Range(0, 4);
                int temp = prizes[curr];

                prizes[curr] = prizes[j];
                prizes[j] = temp;
            }
        }
    }

    // Get list of all pliers in the scene
    void get_pliers() {

        // The scene must hold at least five tagged pliers, or the loop below fails.
        pliers_list = GameObject.FindGameObjectsWithTag("Plier");

        // Save default positions
        for (int i = 0; i < 5; i++) {
            default_positions[i] = pliers_list[i].transform.position;
        }
    }
}
