/*
 * Keeps a top-ten table of scores and names for each game in PlayerPrefs, together with a play
 * count and a running total. set_highscore reports the score to the social leaderboard, stores the
 * game as "Previous Game", inserts the score into the table and updates the totals. On the
 * HighScore_List scene, Start reads that game back to fill the score list, the name list and the
 * average. On the Main_Menu scene, Start fills the name field, and change_player_name saves it as
 * the name later stored beside new scores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class HighScore : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        if(SceneManager.GetActiveScene().name == "HighScore_List")
        {
            string game = PlayerPrefs.GetString("Previous Game", string.Empty);
            GameObject.Find("Game_Text").GetComponent<Text>().text = game;

            string scoreString = string.Empty;

            // Keys take the form game + " High Score " + rank, for example "Spinner High Score 3",
            // and name keys insert "Name " before the rank.
            string highscore_key = game + " High Score ";

            for (int i = 1; i <= 10; i++)
            {
                scoreString += PlayerPrefs.GetInt(highscore_key + i.ToString(), 0).ToString() + "\n";
            }

            GameObject.Find("Scores").GetComponent<Text>().text = scoreString;

            string nameString = string.Empty;

            for (int i = 1; i <= 10; i++)
            {
                nameString += PlayerPrefs.GetString(highscore_key + "Name " + i.ToString(), "Player1") + "\n";
            }

            GameObject.Find("Names").GetComponent<Text>().text = nameString;

            int totalScore = PlayerPrefs.GetInt(game + " Total", 0);
            // A default of 1 avoids dividing by zero for a game never played, and the integer
            // division truncates, so a total of 25 over 2 plays shows 12.
            int numPlays = PlayerPrefs.GetInt(game + " Plays", 1);

            string averageScoreText = "Average Score: " + (totalScore/numPlays) + "\nPlays: " + numPlays;
            GameObject.Find("Average_Score").GetComponent<Text>().text = averageScoreText;
        } else if(SceneManager.GetActiveScene().name == "Main_Menu")
        {
            GameObject.Find("NameField").GetComponent<InputField>().text = PlayerPrefs.GetString("Player Name", "Player1");
        }
	}

    /// <summary>
    /// Any game name not listed falls through to an empty id.
    /// </summary>
    string get_leaderboard_id(string game)
    {
        string id = string.Empty;

        switch (game)
        {
            case "Horse Racing": id = "LEADERBOARD_ID_HORSE_RACING"; break;
            case "Bomb Defusal": id = "LEADERBOARD_ID_BOMB_DEFUSAL"; break;
            case "Pickem": id = "LEADERBOARD_ID_PICKEM"; break;
            case "High Low": id = "LEADERBOARD_ID_HIGH_LOW"; break;
            case "Five Card Pickem": id = "LEADERBOARD_ID_FIVE_CARD_PICKEM"; break;
            case "Spinner": id = "LEADERBOARD_ID_SPINNER"; break;
            default: break;
        }

        return id;
    }

    public void show_leaderboards()
    {
        Social.ShowLeaderboardUI();
    }

    public void set_highscore(string game, int score)
    {
        Social.ReportScore(score, get_leaderboard_id(game), success => {});

        PlayerPrefs.SetString("Previous Game", game);

        string highscore_key = game + " High Score ";

        string name_key = game + " High Score Name ";

        // A marker of 11 means the score is not in the top ten, and the shift loop below then does
        // nothing.
        int marker = 11;

        // Scanning from rank 10 up to rank 1 leaves marker at the highest rank whose stored score
        // is strictly beaten; with 50, 40, 30 and zeros stored, a new 35 gives marker 3, and a tie
        // ranks below the equal score.
        for (int i = 10; i > 0; i--)
        {
            if (score > PlayerPrefs.GetInt(highscore_key + i.ToString(), 0))
            {
                marker = i;
            }
        }

        // Walks from rank 10 down to marker, copying each entry from the rank above so that
        // entries move down one place and the old rank 10 is dropped, then writes the new score
        // and the current player name at marker.
        for(int i = 10; i >= marker; i--)
        {
            if (marker == i)
            {
                PlayerPrefs.SetInt(highscore_key + i.ToString(), score);
                PlayerPrefs.SetString(name_key + i.ToString(), PlayerPrefs.GetString("Player Name", "Player1"));
                print("Finished " + name_key + i.ToString());
            }
            else
            {
                PlayerPrefs.SetInt(highscore_key + i.ToString(), PlayerPrefs.GetInt(highscore_key + (i - 1).ToString(), 0));
                PlayerPrefs.SetString(name_key + i.ToString(), PlayerPrefs.GetString(name_key + (i - 1).ToString(), "Player1"));
            }
        }

        // Plays and Total grow on every call, including when the score misses the top ten.
        int numPlays = PlayerPrefs.GetInt(game + " Plays", 0);
        numPlays++;
        PlayerPrefs.SetInt(game + " Plays", numPlays);

        int totalScore = PlayerPrefs.GetInt(game + " Total", 0);
        totalScore += score;
        print("Total Score: " + totalScore);
        PlayerPrefs.SetInt(game + " Total", totalScore);
    }

    public void change_player_name()
    {
        string newName = GameObject.Find("NameField").GetComponent<InputField>().text;
        PlayerPrefs.SetString("Player Name", newName);
    }
	
	// Update is called once per frame
	void Update () {}
}
