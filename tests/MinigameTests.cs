/*
 * Plays each minigame through clicks and waits, with UnityEngine.Random seeded so outcomes repeat,
 * and checks where the winnings end up. Most tests loop over Paths and play a game twice: once
 * opened straight from the slot and once from the minigame menu. Start opens the game, Run
 * advances frames while reading a display, and Finished checks either the slot's credits or the
 * high score list.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MinigameTests
{
    /// <summary>
    /// These are the entry points each game test walks: GUI_Slot opens the game scene directly,
    /// while Minigame_Menu clicks the game's button.
    /// </summary>
    static readonly string[] Paths = { "GUI_Slot", "Minigame_Menu" };

    /// <summary>Opens the game as the bonus round does (back to the slot) or from the minigame menu.</summary>
    static void Start(string game, string from, int seed, int bet = 25)
    {
        // Seeding before Open makes the scene's random draws repeat between runs, and the fixed
        // expectations depend on that.
        UnityEngine.Random.InitState(seed);
        Play.Open(from == "GUI_Slot" ? game : "Minigame_Menu", () =>
        {
            // Both paths set the previous level and the stake, which is 25 unless given. Only the
            // menu path also clicks through, and Finished expects that path to end on the high
            // score list.
            PlayerPrefs.SetString("Previous Level", "GUI_Slot");
            PlayerPrefs.SetInt("Current Bet", bet);
        });
        if (from != "GUI_Slot")
            Play.Do("click " + game);
        Assert.Equal(game, Play.Scene);
    }

    /// <summary>Runs the game for at most that much time, and gives the last number its display showed.</summary>
    static int Run(string game, string display, float seconds)
    {
        int shown = 0;
        // Frames run at 30 per game second, so 9 seconds is up to 270 frames. The loop stops early
        // once the game leaves its scene. shown keeps the display's trailing digits from the last
        // frame read, or 0 if the text ended in no digits.
        for (int frame = 0; frame < seconds * 30 && Play.Scene == game; frame++)
        {
            Match number = Regex.Match(Play.Shown(display), @"\d+$");
            shown = number.Success ? int.Parse(number.Value) : 0;
            Engine.Frame();
        }
        // Frames advanced here bypass Play.Do, so Engine.error is checked separately.
        Assert.Null(Engine.error);
        return shown;
    }

    /// <summary>Winnings go back to the slot's credits; a game from the menu goes to its high score list.</summary>
    static void Finished(string from, string name, int won)
    {
        // Credits start at the 5000 default after Open, so the slot must show exactly 5000 plus
        // the game's winnings.
        if (from == "GUI_Slot")
        {
            Assert.Equal("GUI_Slot", Play.Scene);
            Assert.Equal(5000 + won, Camera.main.GetComponent<GameFlow>().credits);
        }
        else
        {
            Assert.Equal("HighScore_List", Play.Scene);
            Assert.Equal(name, Play.Shown("Game_Text"));
            // From the menu the game's winnings must head the score list as its first recorded
            // play.
            Assert.StartsWith(won + "\n", Play.Shown("Scores"));
            Assert.EndsWith("Plays: 1", Play.Shown("Average_Score"));
        }
    }

    [Fact]
    public void Bonus_selector_opens_the_minigame_it_lands_on()
    {
        UnityEngine.Random.InitState(1);
        Play.Open("Bonus_Selector");
        string lit = null;
        // On each frame, the game whose Image green channel is exactly 0.6 is taken as lit. The
        // last one lit before the scene changes must be a minigame and must be the scene that
        // opens.
        Play.Until(() =>
        {
            if (Play.Scene != "Bonus_Selector")
                return true;
            foreach (Transform game in GameObject.Find("Bonus Games").transform)
                if (game.GetComponent<Image>().color.g == 0.6f)
                    lit = game.name;
            return false;
        });
        Assert.Contains(lit, Scenes.Minigames);
        Assert.Equal(lit, Play.Scene);
    }

    [Fact]
    public void Bomb_is_played_round_by_round_until_a_wire_detonates()
    {
        foreach (string from in Paths)
        {
            Start("Minigame-Bomb", from, 1);
            int won = 0;
            // Up to 29 rounds are played, stopping as soon as the game leaves its scene.
            for (int round = 1; round < 30 && Play.Scene == "Minigame-Bomb"; round++)
            {
                // A wire clicked before any pliers are picked is not cut, so its sparks stay off.
                Play.Do("click Red/Wire-mid");
                Assert.False(Play.Get<ParticleRenderer>("RedSparks1").enabled);
                // Pliers cycle 1 to 5 by round, so round 7 uses Pliers3. The mouse moves before
                // the blue wire is cut, and every round must show positive winnings.
                Play.Do("click Pliers" + (round % 5 + 1), "mouse 3 4", "click Blue/Wire-mid");
                won = Run("Minigame-Bomb", "GUI/Winnings", 9);
                Assert.True(won > 0);
            }
            Finished(from, "Bomb Defusal", won);
        }

        // The second run cuts once and waits 9 seconds, then cuts the wire whose prize is 0. That
        // must set off the explosion within 8 seconds and disable the next pliers' collider.
        Start("Minigame-Bomb", "GUI_Slot", 1);
        Play.Do("click Pliers1", "click Blue/Wire-mid", "wait 9", "click Pliers2");
        string zero = new[] { "Red", "Blue", "Yellow", "Green" }.First(wire => Play.Get<Wire_Score>(wire + "Score").prize_value == 0);
        Play.Do("click " + zero + "/Wire-mid");
        Play.Until(() => GameObject.Find("Explosion") != null, 8);
        Play.Do("wait 1");
        Assert.False(Play.Get<Collider>("Pliers3").enabled);
    }

    [Fact]
    public void Horse_race_pays_the_picked_horse_by_its_place()
    {
        foreach (string from in Paths)
        {
            Start("Minigame-HorseRacing", from, 1);
            // After clicking Green then Red, picked_horse must be 3.
            Play.Do("click Horses/Green", "click Horses/Red");
            Horse_Race race = Play.Get<Horse_Race>("Horses");
            Assert.Equal(3, race.picked_horse);
            Play.Until(() => Play.Shown("Rule Text").StartsWith("User finished"));
            // Each horse must end at x = 13.5 - 0.4 × its finishing position, to 3 decimals;
            // position 2 gives 12.7.
            for (int horse = 0; horse < 5; horse++)
                Assert.Equal(13.5f - 0.4f * race.finished_position[horse], race.horses[horse].transform.position.x, 3);
            // The winnings are the trailing number of Rule Text on the last frame before the scene
            // changes.
            Finished(from, "Horse Racing", Run("Minigame-HorseRacing", "Rule Text", 60));
        }
    }

    [Fact]
    public void Pickem_turns_cards_until_the_picks_run_out_and_a_turned_card_pays_once()
    {
        foreach (string from in Paths)
        {
            Start("Minigame-Pickem", from, 1);
            Pickem_GamePlay game = Camera.main.GetComponent<Pickem_GamePlay>();
            Play.Do("click Pickems/Card 0");
            string picks = Play.Shown("Picks");
            int won = game.winnings;
            // Clicking an already turned card again must change neither the picks left nor the
            // winnings.
            Play.Do("click Pickems/Card 0");
            Assert.Equal(picks, Play.Shown("Picks"));
            Assert.Equal(won, game.winnings);
            // Clicking cards 1 to 12 must use up every pick.
            for (int card = 1; card < 13; card++)
                Play.Do("click Pickems/Card " + card);
            Assert.Equal("0", Play.Shown("Picks"));
            Finished(from, "Pickem", Run("Minigame-Pickem", "Winnings", 30));
        }
    }

    [Fact]
    public void High_low_banks_five_guesses_and_a_tie_leaves_the_bank()
    {
        foreach (string from in Paths)
        {
            // With seed 9 the first Higher guess is the tie: the bank stays as it was and Card 1
            // Text is not enabled.
            Start("Minigame-High_Low", from, 9);
            string bank = Play.Shown("Bank");
            Play.Do("click Higher", "wait 3");
            Assert.Equal(bank, Play.Shown("Bank"));
            Assert.False(Play.Get<MeshRenderer>("Card 1 Text").enabled);
            // The slider set to 10 shows as Bet: 10 before four Lower guesses complete the five.
            Play.Do("slide Bet_Slider 10");
            Assert.Equal("Bet: 10", Play.Shown("Bet"));
            for (int guess = 2; guess <= 5; guess++)
                Play.Do("click Lower", "wait 3");
            Finished(from, "High Low", Run("Minigame-High_Low", "Bank", 10));
        }
    }

    [Fact]
    public void Five_card_pickem_deals_rounds_until_a_zero_card()
    {
        foreach (string from in Paths)
        {
            Start("Minigame-Five-Card-Pickem", from, 1);
            int won = 0;
            // Up to 300 clicks are made, cycling Spouse1 to Spouse5 with one game second after
            // each, until the game leaves its scene.
            for (int click = 0; click < 300 && Play.Scene == "Minigame-Five-Card-Pickem"; click++)
            {
                Play.Do("click Spouses/Spouse" + (click % 5 + 1));
                won = Run("Minigame-Five-Card-Pickem", "GUI/Winnings", 1);
            }
            Assert.True(won > 0);
            Finished(from, "Five Card Pickem", won);
        }
    }

    [Fact]
    public void Wheel_strikes_halve_the_bonus_and_a_small_stake_still_shows_prizes()
    {
        foreach (string from in Paths)
        {
            // With stake 10 and seed 2, the first slice's label depends on the path: its lines
            // read 2 and 5 from the slot, but 5, 0 and 0 from the menu.
            Start("Minigame-Spinner", from, 2, 10);
            Assert.Equal(from == "GUI_Slot" ? "2\n5\n" : "5\n0\n0\n", Play.Shown("Wheel/1"));
            // The first spin leaves the bonus at 10%, and a second spin must give a positive
            // Total.
            Play.Do("click Spin Button", "wait 20");
            Assert.Equal("10%", Play.Shown("Bonus"));
            Play.Do("click Spin Button", "wait 20");
            int won = Run("Minigame-Spinner", "Total", 3);
            Assert.True(won > 0);
            // Quit removes the spin button and ends the game.
            Play.Do("click Quit Button");
            Assert.Null(GameObject.Find("Spin Button"));
            Finished(from, "Spinner", Run("Minigame-Spinner", "Total", 10));
        }

        // The second run works out which slice sits under the wheel's final angle, and that
        // slice's label must match the winnings.
        Start("Minigame-Spinner", "GUI_Slot", 3);
        Game_Spinner wheel = Play.Get<Game_Spinner>("Wheel");
        Play.Do("click Spin Button", "wait 40", "key R");
        string[] slices = Enumerable.Range(1, 25).Select(i => Play.Shown("Wheel/" + i)).ToArray();
        Play.Do("click Spin Button", "wait 40");
        int slice = 0;
        // Slices 1–20 and 24–25 span 15 degrees and slices 21–23 span 10, 360 degrees in all. The
        // loop counts edges up to the wheel's y angle: at 100 degrees it passes edges 0 to 90 and
        // lands on slice 7.
        for (float edge = 0; edge <= wheel.transform.eulerAngles.y % 360; edge += slice >= 21 && slice <= 23 ? 10 : 15)
            slice++;
        // Newlines are dropped and K becomes 000, so a label whose lines are 1 and K reads 1000.
        Assert.Equal(slices[slice - 1].Replace("\n", "").Replace("K", "000"), wheel.winnings.ToString());
    }

    [Theory]
    [InlineData("Minigame-Bomb", "pliers", "Bomb")]
    [InlineData("Minigame-Pickem", "reveal prize", "Pickems")]
    [InlineData("Minigame-High_Low", "Higher or Lower", "Higher")]
    [InlineData("Minigame-Five-Card-Pickem", "Click a card", "GUI")]
    [InlineData("Minigame-Spinner", "Every Spin", "Spin Button")]
    public void How_to_play_pauses_the_game_over_its_text(string game, string text, string hidden)
    {
        // Opening How To Play sets timeScale to 0 and hides the named object. Closing restores 1,
        // brings the object back and removes the How To UI.
        Play.Open(game);
        Play.Do("click HowToPlay");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains(text, Play.Shown("How To UI/Text"));
        Assert.Null(GameObject.Find(hidden));
        Play.Do("click Close How To");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(GameObject.Find(hidden));
        Assert.Null(GameObject.Find("How To UI"));
    }
}
