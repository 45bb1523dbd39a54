/*
 * Holds click handlers for menu buttons, each of which loads a scene chosen from the button
 * object's own name or from values kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Button_Click : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void go_to_name()
    {
        print(name);
        // These two targets go through Load_Screen, with the real destination saved under the
        // "Load Level" key; any other name is loaded directly as a scene.
        if (name == "Customize2" || name == "Icon_Store")
        {
            PlayerPrefs.SetString("Load Level", name);
            SceneManager.LoadScene("Load_Screen");
        }
        else
        {
            SceneManager.LoadScene(name);
        }
    }

    public void go_to_slot()
    {
        PlayerPrefs.SetString("Version", name);
        SceneManager.LoadScene("GUI_Slot");
    }

    public void go_to_prev_game()
    {
        string prev_game = PlayerPrefs.GetString("Previous Game", string.Empty);
        string next_scene = string.Empty;
        // Maps the label saved under "Previous Game" to its scene; a missing or unlisted label
        // leaves next_scene empty.
        switch (prev_game)
        {
            case "Horse Racing":
                next_scene = "Minigame-HorseRacing";
                break;
            case "Bomb Defusal":
                next_scene = "Minigame-Bomb";
                break;
            case "Pickem":
                next_scene = "Minigame-Pickem";
                break;
            case "High Low":
                next_scene = "Minigame-High_Low";
                break;
            case "Five Card Pickem":
                next_scene = "Minigame-Five-Card-Pickem";
                break;
            case "Spinner":
                next_scene = "Minigame-Spinner";
                break;
            default:
                break;
        }

        SceneManager.LoadScene(next_scene);
    }
}
