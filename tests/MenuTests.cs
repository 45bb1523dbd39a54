/*
 * Drives the main menu and the scenes it leads to through the Play harness. Each test starts with
 * Play.Open, which empties PlayerPrefs and lets the test seed the keys it needs. It then sends
 * text commands through Play.Do and checks saved prefs, shown texts and the active scene. Tests
 * run one at a time because they share the static PlayerPrefs store and the loaded scene.
 * Play.Reload keeps the prefs, which shows what persists between visits.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Seeds prefs as if initial setup were done, with the given last play date, streak length and
    /// credits. It is passed as Play.Open's callback, so it runs after the prefs are emptied and
    /// before the scene's first frame.
    /// </summary>
    static void Played(string date, int days, int credits)
    {
        PlayerPrefs.SetInt("Initial Setup", 1);
        PlayerPrefs.SetString("Last Play Date", date);
        PlayerPrefs.SetInt("Consecutive Days", days);
        PlayerPrefs.SetInt("Credits", credits);
    }

    [Fact]
    public void The_start_takes_typed_commands_and_shows_the_screen()
    {
        // Console output is captured because the scene, show and failed click or key commands
        // print there. The old writer is restored in finally, so a throwing command cannot leave
        // later tests writing into this buffer.
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Play.Open("Main_Menu");
            Play.Do("click Standard", "scene", "show Credits", "show", "click Nowhere", "key Q");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Carriage returns are stripped so the expectations hold whatever newline the platform
        // writes.
        string shown = output.ToString().Replace("\r", "");
        Assert.Contains("Loaded scene GUI_Slot\n", shown);
        // scene prints the active scene's name, then show Credits prints the credits text; 5000 is
        // the default once prefs are emptied.
        Assert.Contains("GUI_Slot\nCredits: 5000\n", shown);
        // A bare show lists texts under their paths, hidden ones included, and writes newlines
        // inside a text as a backslash and n, hence the escaped form. At the default stake
        // Icon_1's five-symbol pay reads 60.
        Assert.Contains("Hidden/Pay Table/Icon_1/Text: 5-<color=gray>60</color>\\n", shown);
        // Unknown targets and keys are reported on the console rather than setting Engine.error,
        // which would fail Play.Do.
        Assert.Contains("nothing to click at Nowhere\nno key Q\n", shown);
    }

    [Fact]
    public void Daily_bonus_pays_a_streak_once_a_day()
    {
        Play.Open("Main_Menu");
        // On a first visit with empty prefs, credits and the player name get their defaults and no
        // bonus panel appears.
        Assert.Equal(5000, PlayerPrefs.GetInt("Credits"));
        Assert.Equal("Player 1", PlayerPrefs.GetString("Player Name"));
        Assert.Null(GameObject.Find("Daily_Bonus"));

        // Yesterday's date with a six-day streak extends it to 7 and pays 3000, so 100 + 3000 =
        // 3100.
        Play.Open("Main_Menu", () => Played(DateTime.Today.AddDays(-1).ToString(), 6, 100));
        Assert.Equal(3100, PlayerPrefs.GetInt("Credits"));
        Assert.Contains("daily bonus of 3000 credits", Play.Shown("Daily_Bonus/Bonus_Text"));
        Play.Do("click Close Bonus");
        Assert.Null(GameObject.Find("Daily_Bonus"));

        // A second visit on the same day shows no bonus and leaves both credits and the streak as
        // they were.
        Play.Reload("Main_Menu");
        Assert.Null(GameObject.Find("Daily_Bonus"));
        Assert.Equal(3100, PlayerPrefs.GetInt("Credits"));
        Assert.Equal(7, PlayerPrefs.GetInt("Consecutive Days"));
    }

    [Fact]
    public void Daily_bonus_after_a_gap_starts_the_streak_again()
    {
        // A last play three days ago breaks the streak, so it restarts at 1 and pays 1000: 100
        // becomes 1100.
        Play.Open("Main_Menu", () => Played(DateTime.Today.AddDays(-3).ToString(), 4, 100));
        Assert.Equal(1100, PlayerPrefs.GetInt("Credits"));
        Assert.Equal(1, PlayerPrefs.GetInt("Consecutive Days"));
    }

    [Fact]
    public void Reset_profile_shows_the_confirmation_and_restores_the_defaults()
    {
        Play.Open("Main_Menu");
        // Reset Profile toggles the confirmation by moving Reset between the Visible and Hidden
        // parents.
        Play.Do("click Reset Profile");
        Assert.Equal("Visible", GameObject.Find("Reset").transform.parent.name);
        Play.Do("click Reset Profile");
        Assert.Equal("Hidden", GameObject.Find("Reset").transform.parent.name);
        // Credits are changed first so the confirm step has to visibly restore the 5000 default.
        PlayerPrefs.SetInt("Credits", 7);
        Play.Do("click Confirm Reset");
        Assert.Equal(5000, PlayerPrefs.GetInt("Credits"));
    }

    [Fact]
    public void Player_name_is_saved_and_shown_on_the_next_menu()
    {
        Play.Open("Main_Menu");
        // The typed name is saved to prefs at once and shown in the field after a reload.
        Play.Do("type NameField Ada Lovelace");
        Assert.Equal("Ada Lovelace", PlayerPrefs.GetString("Player Name"));
        Play.Reload("Main_Menu");
        Assert.Equal("Ada Lovelace", Play.Get<InputField>("NameField").text);
    }

    [Theory]
    [InlineData("Customize2", "Customize2", "Main_Menu")]
    [InlineData("Icon_Store", "Icon_Store", "Main_Menu")]
    [InlineData("Minigame_Menu", "Minigame_Menu", "Main_Menu")]
    [InlineData("Store", "Store", "Main_Menu")]
    [InlineData("Customize", "Customize", "Back")]
    [InlineData("Standard", "GUI_Slot", "Main_Menu")]
    public void Menu_buttons_open_their_scenes(string button, string scene, string back)
    {
        Play.Open("Main_Menu");
        Play.Do("click " + button);
        Assert.Equal(scene, Play.Scene);
        // Standard also records its Version pref before GUI_Slot opens. Customize's way out is a
        // button named Back; the others use Main_Menu.
        if (button == "Standard")
            Assert.Equal("Standard", PlayerPrefs.GetString("Version"));
        Play.Do("click " + back);
        Assert.Equal("Main_Menu", Play.Scene);
    }

    [Fact]
    public void High_scores_are_ranked_with_names_and_play_again_reopens_the_game()
    {
        // Two Pickem entries and the player name Zed are seeded; the two set_highscore calls then
        // add 400 and 200 under Zed.
        Play.Open("Minigame-Pickem", () =>
        {
            PlayerPrefs.SetString("Player Name", "Zed");
            PlayerPrefs.SetInt("Pickem High Score 1", 500);
            PlayerPrefs.SetString("Pickem High Score Name 1", "Ann");
            PlayerPrefs.SetInt("Pickem High Score 2", 300);
            PlayerPrefs.SetString("Pickem High Score Name 2", "Bob");
        });
        Camera.main.GetComponent<HighScore>().set_highscore("Pickem", 400);
        Camera.main.GetComponent<HighScore>().set_highscore("Pickem", 200);
        Play.Reload("HighScore_List");
        Assert.Equal("Pickem", Play.Shown("Game_Text"));
        // Scores sort high to low with the new ones placed among the old: 500, 400, 300, 200.
        // Empty slots follow as 0 under Player1.
        Assert.StartsWith("500\n400\n300\n200\n0\n", Play.Shown("Scores"));
        Assert.StartsWith("Ann\nZed\nBob\nZed\nPlayer1\n", Play.Shown("Names"));
        // Only the two scores set here are counted: (400 + 200) / 2 = 300 over 2 plays. The seeded
        // entries would give 350 over 4.
        Assert.Equal("Average Score: 300\nPlays: 2", Play.Shown("Average_Score"));
        Play.Do("click Play Again");
        Assert.Equal("Minigame-Pickem", Play.Scene);

        // Play Again opens Minigame- followed by the Previous Game pref, so Spinner leads to
        // Minigame-Spinner.
        PlayerPrefs.SetString("Previous Game", "Spinner");
        Play.Reload("HighScore_List");
        Play.Do("click Play Again");
        Assert.Equal("Minigame-Spinner", Play.Scene);
    }

    [Fact]
    public void Icon_store_sells_a_set_only_for_enough_credits()
    {
        // 25000 credits buy the Emoji set for 20000, leaving 5000. The Penguin set at 100000 is
        // then refused, leaving credits, its unlock pref and its label unchanged.
        Play.Open("Icon_Store", () => PlayerPrefs.SetInt("Credits", 25000));
        Play.Do("click Emoji/Buy");
        Assert.Equal(5000, PlayerPrefs.GetInt("Credits"));
        Assert.Equal("Yes", PlayerPrefs.GetString("Emoji_Icons_Unlocked"));
        Assert.Equal("Bought", Play.Shown("Emoji/Buy/Text"));
        Assert.Equal("Credits: 5000", Play.Shown("Credits"));

        Play.Do("click Penguin/Buy");
        Assert.Equal(5000, PlayerPrefs.GetInt("Credits"));
        Assert.Equal("No", PlayerPrefs.GetString("Penguin_Icons_Unlocked", "No"));
        Assert.Equal("Buy - 100000", Play.Shown("Penguin/Buy/Text"));

        // The purchase survives a reload, and clicking the set's icon fills the preview with its
        // sprites.
        Play.Reload("Icon_Store");
        Assert.Equal("Bought", Play.Shown("Emoji/Buy/Text"));
        Play.Do("click Emoji/Icon");
        Assert.Equal("Emoji-Smile-Teeth", Play.Get<Image>("Preview Row 1/Object 0").sprite.name);
    }

    [Fact]
    public void Bought_credits_come_only_from_a_paid_purchase()
    {
        Play.Open("Store", () => PlayerPrefs.SetInt("Credits", 100));
        // Without an approved purchase the click adds nothing. After Approve one click adds 1000,
        // and the next adds nothing again.
        Play.Do("click Buy 1K");
        Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
        UnityPurchasing.Approve(Purchaser.PRODUCT_1K_CREDITS);
        Play.Do("click Buy 1K");
        Assert.Equal(1100, PlayerPrefs.GetInt("Credits"));
        Assert.Equal("Credits: 1100", Play.Shown("Credits"));
        Play.Do("click Buy 1K");
        Assert.Equal(1100, PlayerPrefs.GetInt("Credits"));
    }
}
