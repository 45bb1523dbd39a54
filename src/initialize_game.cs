/*
 * Runs at game start. It writes default preferences on the first launch, then compares the stored
 * last-play date with today to either grant a daily credit bonus or remove the bonus window.
 * Consecutive days raise the bonus, capped at five days. It also offers a full preference reset
 * and a toggle that shows or hides the reset screen.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Initialize_Game : MonoBehaviour {

    private GameObject reset;

	// Use this for initialization
	void Start () {
        reset = GameObject.Find("Reset");

        // Initial Setup is 0 only when the key is missing, and reset_prefs sets it to 1, so the
        // defaults are written once.
        if (PlayerPrefs.GetInt("Initial Setup", 0) == 0) {
            reset_prefs();
        }

        // Set up and compare daily dates
        String today = DateTime.Today.ToString();
        // With no stored date the default is today, so the comparison below is 0 and no bonus is
        // granted on a first launch.
        String last_play = PlayerPrefs.GetString("Last Play Date", today);
        bool streak = false;

        // Check if this is a streak
        if (DateTime.Parse(last_play).AddDays(1) == DateTime.Today) {
            streak = true;
        }

        // Check if playing more than one game in a day
        int date_comparison = DateTime.Compare(DateTime.Parse(today), DateTime.Parse(last_play));

        // Saved before any bonus is paid, so a later start on the same day compares equal and
        // skips the bonus.
        PlayerPrefs.SetString("Last Play Date", today);

        // Check for streaks or multiple games for daily bonus
        if (streak) {
            // Streak example: a stored count of 2 becomes 3, giving a bonus of 2000.
            int days = PlayerPrefs.GetInt("Consecutive Days", 0);
            days++;

            print("Give Bonus" + days);
            daily_bonus(days);
            PlayerPrefs.SetInt("Consecutive Days", days);
        }
        else if (date_comparison == 0) {
            hide_bonus();
        }
        else {
            // Any other stored date restarts the streak at one day.
            print("give bonus");
            daily_bonus(1);
            PlayerPrefs.SetInt("Consecutive Days", 1);
        }
    }

    // Give the user a daily bonus
    void daily_bonus(int days) {

        int bonus = 500;
        int credits = 0;

        // Caps the streak, so the bonus runs from 1000 credits on day one to 3000 from day five
        // on.
        if (days > 5) {
            days = 5;
        }

        bonus += (days * 500);

        credits = PlayerPrefs.GetInt("Credits", 0);
        credits += bonus;
        PlayerPrefs.SetInt("Credits", credits);

        String display_text = "Congratulions!  \nYou win a daily bonus of " + bonus.ToString() + " credits\n\nCome back daily for higher bonuses\n\nCurrent Credits: " + credits.ToString();

        // Update display text
        GameObject.Find("Bonus_Text").GetComponent<Text>().text = display_text;
    }

    // Hide the daily bonus window
    public void hide_bonus() {

        Destroy(GameObject.Find("Daily_Bonus"));
    }

    // Restore all default Preferences
    public void reset_prefs() {
        // Everything is deleted first, so keys not rewritten below are gone afterwards.
        PlayerPrefs.DeleteAll();                            // Clear everything, and restore to defaults
        PlayerPrefs.SetInt("Initial Setup", 1);
        // Bomb_Game divides this bet by 25 to scale its wire prizes.
        PlayerPrefs.SetInt("Current Bet", 25);
        PlayerPrefs.SetInt("Lines", 25);
        PlayerPrefs.SetInt("Credits", 5000);
        PlayerPrefs.SetString("Previous Level", "GUI_Slot");
        PlayerPrefs.SetInt("BG-Red", 50);
        PlayerPrefs.SetInt("BG-Blue", 150);
        PlayerPrefs.SetInt("BG-Green", 100);
        PlayerPrefs.SetInt("BG2-Red", 200);
        PlayerPrefs.SetInt("BG2-Blue", 200);
        PlayerPrefs.SetInt("BG2-Green", 200);
        PlayerPrefs.SetString("Player Name", "Player 1");

        PlayerPrefs.SetInt("Custom Set", 1);           // Start custom icons at set 1

        //Default Icon Names
        PlayerPrefs.SetString("Custom Set 1 Name", "Custom Set 1");
        PlayerPrefs.SetString("Custom Set 2 Name", "Custom Set 2");
        PlayerPrefs.SetString("Custom Set 3 Name", "Custom Set 3");
        PlayerPrefs.SetString("Custom Set 4 Name", "Custom Set 4");
        PlayerPrefs.SetString("Custom Set 5 Name", "Custom Set 5");

        // Icon sets 
        for (int i = 1; i <= 5; i++) {
            // Each of the five sets gets the same thirteen default icon paths.
            PlayerPrefs.SetString("Custom Set " + i + " Icon_1", "Icons/Standard/checkbook");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_2", "Icons/Standard/credit_card");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_3", "Icons/Standard/chips");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_4", "Icons/Standard/ace-of-spades");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_5", "Icons/Standard/TreasureChest1");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_6", "Icons/Standard/cash");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_7", "Icons/Standard/gold_coin");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_8", "Icons/Standard/icon02");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_9", "Icons/Standard/dice");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_10", "Icons/Standard/gem");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_11", "Icons/Special/icon05");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_12", "Icons/Special/btn_spin");
            PlayerPrefs.SetString("Custom Set " + i + " Icon_13", "Icons/Special/Bonus");
        }

        // Together with the deleted Last Play Date, this means the next streak check starts from
        // nothing.
        PlayerPrefs.SetInt("Consecutive Days", 0);
    }

    // UI link fucntion to display profile reset screen
    public void reset_profile() {
        
        // Shows or hides the reset screen by moving it between the Visible and Hidden parents;
        // each call flips the state.
        if (reset.transform.parent.name == "Hidden") {
            reset.transform.SetParent(GameObject.Find("Visible").transform);
        }
        else {
            reset.transform.SetParent(GameObject.Find("Hidden").transform);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
