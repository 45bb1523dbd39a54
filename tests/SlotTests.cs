/*
 * Tests the GUI_Slot scene: spins, stakes, line pays, free spins, bonus and wild symbols, pay
 * panels, credits and custom icon sets. Most tests open the scene with prefs seeded by Stake or an
 * inline callback. They then click through Play.Do, or force an outcome with Land, which writes
 * symbols straight into Create_Icons' grid and has GameFlow score each column. The properties look
 * their components up on every use, so they follow whichever scene Play loaded last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlotTests
{
    static Create_Icons Icons => Camera.main.GetComponent<Create_Icons>();
    static GameFlow Flow => Camera.main.GetComponent<GameFlow>();
    static Spin_Slot Reels => GameObject.Find("Canvas").GetComponent<Spin_Slot>();
    static string[] Names => Camera.main.GetComponent<Game_Odds>().names;

    /// <summary>
    /// Sets the line count and the total bet; the total is split across the lines, so Stake(100,
    /// 200) bets 2 per line.
    /// </summary>
    static Action Stake(int lines, int total) => () =>
    {
        PlayerPrefs.SetInt("Lines", lines);
        PlayerPrefs.SetInt("Current Bet", total);
    };

    /// <summary>Two symbols taking turns reel by reel: no line pays.</summary>
    static string Nothing(int reel, int row) => reel % 2 == 0 ? "two" : "three";

    /// <summary>Lands a symbol on each icon [reel, row] and scores the columns, as the reels do.</summary>
    static void Land(Func<int, int, string> symbol)
    {
        // Each symbol must be one of Names, or IndexOf returns -1 and the indexing throws. Name
        // and sprite come from the same index, so the grid stays consistent.
        for (int x = 0; x < 5; x++)
            for (int y = 0; y < 5; y++)
            {
                int index = Array.IndexOf(Names, symbol(x, y));
                Icons.icon_array[x, y].name = Names[index];
                Icons.icon_array[x, y].sprite = Icons.current_icon_array[index];
            }
        // Columns are scored only once all 25 icons are set. An empty Play.Do then runs no
        // commands but still checks Engine.error.
        for (int x = 0; x < 5; x++)
            Flow.check_column(x);
        Play.Do();
    }

    [Fact]
    public void A_spin_charges_the_stake_stops_the_reels_in_order_and_pays_its_lines()
    {
        // The fixed seed makes this spin's landing, and so its positive winnings, repeat.
        UnityEngine.Random.InitState(4);
        Play.Open("GUI_Slot");
        var stopped = new List<int>();
        Play.Do("click Spin");
        // The default stake of 25 lines at 1 comes off as soon as the spin starts: 5000 - 25 =
        // 4975.
        Assert.Equal("4975", Play.Shown("Credits"));
        Play.Until(() =>
        {
            // A reel counts as stopped once its top icon's name no longer starts with Icon-, and
            // the recorded order must be 0 to 4.
            for (int x = 0; x < 5; x++)
                if (!stopped.Contains(x) && !Icons.icon_array[x, 0].name.StartsWith("Icon-"))
                    stopped.Add(x);
            return !Reels.spinning;
        }, 10);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, stopped);
        int won = Flow.winnings;
        Assert.True(won > 0);
        // Winnings are saved at once, while the Winnings and Credits texts catch up within 3 and 1
        // seconds.
        Assert.Equal(4975 + won, PlayerPrefs.GetInt("Credits"));
        Play.Until(() => Play.Shown("Winnings") == won.ToString(), 3);
        Play.Until(() => Play.Shown("Credits") == (4975 + won).ToString(), 1);
    }

    [Fact]
    public void Five_of_a_kind_pays_on_every_line_at_the_stake_per_line()
    {
        Play.Open("GUI_Slot", Stake(100, 200));
        Game_Lines lines = Camera.main.GetComponent<Game_Lines>();
        // Each of the 100 lines must pass through a different sequence of icons.
        Assert.Equal(100, Enumerable.Range(1, 100).Select(line => string.Join(",", lines.get_line(line).Select(icon => icon.name))).Distinct().Count());
        Land((x, y) => "ten");
        // With all 25 icons showing ten, each of the 100 lines pays 1500 per unit at 2 per line:
        // 300000 in all.
        Assert.Equal(100 * 1500 * 2, Flow.winnings);
        Assert.Equal(5000 + 300000, PlayerPrefs.GetInt("Credits"));
    }

    [Fact]
    public void Three_spin_symbols_give_free_spins_that_run_without_charging()
    {
        Play.Open("GUI_Slot");
        // Spin symbols on row 1 of reels 0, 2 and 4 award five free spins.
        Land((x, y) => y == 1 && x % 2 == 0 ? "Spin" : Nothing(x, y));
        Assert.Equal("Free Spins!", Play.Shown("Alert"));
        Assert.Equal("5", Play.Shown("FreeSpins"));
        Assert.True(Play.Get<Text>("FreeSpins_Text").enabled);
        // While free spins are pending, the bet, lines and max bet buttons change nothing, so 1
        // and 25 remain.
        Play.Do("click Bet Up", "click Lines Up", "click Max Bet");
        Assert.Equal("1", Play.Shown("CurrentBet"));
        Assert.Equal("25", Play.Shown("Current_Lines"));
        // The next spin starts by itself, taking one free spin (5 to 4) and no credits, and the
        // wild bonus becomes active.
        Play.Until(() => Reels.spinning, 3);
        Assert.Equal(4, Flow.free_spins);
        Assert.Equal(5000, Flow.credits);
        Assert.True(Camera.main.GetComponent<Wild_Bonus>().activated);

        // A saved count of 3 is shown on opening, but after a reload GameFlow holds no free spins.
        Play.Open("GUI_Slot", () => PlayerPrefs.SetInt("Free Spins", 3));
        Assert.Equal("3", Play.Shown("FreeSpins"));
        Play.Reload("GUI_Slot");
        Assert.Equal(0, Flow.free_spins);
    }

    [Fact]
    public void Three_bonus_symbols_open_the_bonus_selector_after_five_seconds()
    {
        Play.Open("GUI_Slot");
        // Bonus symbols on row 2 of reels 0, 2 and 4 switch to Bonus_Selector between 4.5 and 5.5
        // seconds later, and GUI_Slot is recorded as the level to return to.
        Land((x, y) => y == 2 && x % 2 == 0 ? "Bonus" : Nothing(x, y));
        Assert.Equal("Bonus!", Play.Shown("Alert"));
        Play.Do("wait 4.5");
        Assert.Equal("GUI_Slot", Play.Scene);
        Play.Do("wait 1");
        Assert.Equal("Bonus_Selector", Play.Scene);
        Assert.Equal("GUI_Slot", PlayerPrefs.GetString("Previous Level"));

        Play.Open("GUI_Slot", () => PlayerPrefs.SetInt("Free Spins", 3));
        // With ten on every other icon the landing also pays. Those winnings reach the saved
        // credits before the switch, and the 3 saved free spins are kept.
        Land((x, y) => y == 1 && x % 2 == 0 ? "Bonus" : "ten");
        int won = Flow.winnings;
        Play.Do("wait 5.5");
        Assert.Equal("Bonus_Selector", Play.Scene);
        Assert.Equal(5000 + won, PlayerPrefs.GetInt("Credits"));
        Assert.Equal(3, PlayerPrefs.GetInt("Free Spins"));
    }

    [Fact]
    public void The_wild_symbol_turns_wild_and_extends_a_run()
    {
        // One line at 3 per line. Symbols a and b are chosen to differ from the wild symbol, so
        // row 2 reads a, wild, a, a, b.
        Play.Open("GUI_Slot", Stake(1, 3));
        Wild_Bonus wild = Camera.main.GetComponent<Wild_Bonus>();
        wild.activate();
        string a = wild.wild == "one" ? "five" : "one", b = wild.wild == "two" ? "six" : "two";
        Land((x, y) => y == 2 ? new[] { a, wild.wild, a, a, b }[x] : Nothing(x, y));
        // The wild symbol's icon is renamed Wild and given sprite 10. The line pays 3 times a's
        // pay table entry in column 4.
        Assert.Equal("Wild", Icons.icon_array[1, 2].name);
        Assert.Equal(Icons.current_icon_array[10], Icons.icon_array[1, 2].sprite);
        Assert.Equal(3 * Camera.main.GetComponent<Pays>().pays[Array.IndexOf(Names, a), 4], Flow.winnings);
    }

    [Fact]
    public void Bet_and_lines_climb_their_ladders_and_stop_at_the_ends()
    {
        Play.Open("GUI_Slot");
        // Lines step 25, 50, 100 and bet 1, 2, 3. The total of 50 × 3 = 150 is shown and saved as
        // Current Bet.
        Play.Do("click Lines Up", "click Bet Up", "click Bet Up");
        Assert.Equal("50", Play.Shown("Current_Lines"));
        Assert.Equal("3", Play.Shown("CurrentBet"));
        Assert.Equal("150", Play.Shown("Bet"));
        Assert.Equal(150, PlayerPrefs.GetInt("Current Bet"));
        Play.Do("click Lines Up");
        Assert.Equal("100", Play.Shown("Current_Lines"));

        // At the top, 100 lines at 10000, Up changes nothing; Down then gives 50 lines and 9000.
        Play.Open("GUI_Slot", Stake(100, 1000000));
        Play.Do("click Lines Up", "click Bet Up");
        Assert.Equal("100", Play.Shown("Current_Lines"));
        Assert.Equal("10000", Play.Shown("CurrentBet"));
        Play.Do("click Lines Down", "click Bet Down");
        Assert.Equal("50", Play.Shown("Current_Lines"));
        Assert.Equal("9000", Play.Shown("CurrentBet"));

        // At the bottom, 1 line at 1, Down changes nothing.
        Play.Open("GUI_Slot", Stake(1, 1));
        Play.Do("click Lines Down", "click Bet Down");
        Assert.Equal("1", Play.Shown("Current_Lines"));
        Assert.Equal("1", Play.Shown("CurrentBet"));
    }

    [Fact]
    public void Max_bet_leaves_a_stake_that_spin_takes()
    {
        // Max Bet picks the largest stake 730 credits cover, 100 lines at 7, so the spin's 700
        // leaves 30.
        Play.Open("GUI_Slot", () => PlayerPrefs.SetInt("Credits", 730));
        Play.Do("click Max Bet");
        Assert.Equal("100", Play.Shown("Current_Lines"));
        Assert.Equal("7", Play.Shown("CurrentBet"));
        Play.Do("click Spin");
        Assert.True(Reels.spinning);
        Assert.Equal("30", Play.Shown("Credits"));
    }

    [Fact]
    public void A_spin_is_refused_above_the_credits_and_while_the_reels_turn()
    {
        // 20 credits cannot cover the default stake of 25, so the spin is refused and nothing is
        // charged.
        Play.Open("GUI_Slot", () => PlayerPrefs.SetInt("Credits", 20));
        Play.Do("click Spin");
        Assert.False(Reels.spinning);
        Assert.Equal("20", Play.Shown("Credits"));

        Play.Open("GUI_Slot");
        // While the reels turn, a second Spin and the stake buttons are ignored: the stake is
        // charged once and stays at 1 on 25 lines.
        Play.Do("click Spin", "click Spin", "click Bet Up", "click Lines Down");
        Assert.Equal("4975", Play.Shown("Credits"));
        Assert.Equal("1", Play.Shown("CurrentBet"));
        Assert.Equal("25", Play.Shown("Current_Lines"));
    }

    [Fact]
    public void Pay_table_and_pay_lines_open_close_and_hide_each_other()
    {
        // At a total bet of 50, Icon_1 pays 120 for five and 40 for four. Each panel is shown by
        // moving it under the Visible parent, and opening one hides the other.
        Play.Open("GUI_Slot", () => PlayerPrefs.SetInt("Current Bet", 50));
        Transform table = GameObject.Find("Pay Table").transform, lines = GameObject.Find("Pay_Lines").transform;
        Play.Do("click Show Pay Table");
        Assert.Equal("Visible", table.parent.name);
        Assert.StartsWith("5-<color=gray>120</color>\n4-<color=gray>40</color>\n", Play.Shown("Icon_1/Text"));
        Play.Do("click Show Pay Lines");
        Assert.Equal("Hidden", table.parent.name);
        Assert.Equal("Visible", lines.parent.name);
        Play.Do("click Show Pay Table");
        Assert.Equal("Hidden", lines.parent.name);
        Play.Do("click Show Pay Table");
        Assert.Equal("Hidden", table.parent.name);
    }

    [Fact]
    public void Add_credits_and_reset_credits()
    {
        Play.Open("GUI_Slot");
        // Add Credits adds 2000 on screen and in prefs, and Reset Credits returns both to 5000.
        Play.Do("click Add Credits");
        Assert.Equal("7000", Play.Shown("Credits"));
        Assert.Equal(7000, PlayerPrefs.GetInt("Credits"));
        Play.Do("click Reset Credits");
        Assert.Equal("5000", Play.Shown("Credits"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Credits"));
    }

    [Fact]
    public void Minigame_winnings_are_added_to_the_credits_once()
    {
        // Saved minigame winnings of 300 count up into the credits within 3 seconds and are not
        // added again on reload.
        Play.Open("GUI_Slot", () => PlayerPrefs.SetInt("Minigame Winnings", 300));
        Play.Until(() => Play.Shown("Credits") == "5300", 3);
        Assert.Equal("300", Play.Shown("Winnings"));
        Play.Reload("GUI_Slot");
        Assert.Equal("5300", Play.Shown("Credits"));

        // With a free spin pending, the 300 is still added once. The wild bonus is switched off,
        // and the non-paying landing leaves credits at 5300.
        Play.Open("GUI_Slot", () =>
        {
            PlayerPrefs.SetInt("Minigame Winnings", 300);
            PlayerPrefs.SetInt("Free Spins", 1);
        });
        Play.Until(() => Reels.spinning, 3);
        Camera.main.GetComponent<Wild_Bonus>().deactivate();
        Land(Nothing);
        Assert.Equal(5300, PlayerPrefs.GetInt("Credits"));
    }

    [Fact]
    public void A_custom_set_shows_its_icons_and_colours()
    {
        Play.Open("GUI_Slot", () =>
        {
            // Custom set 2 overrides Icon_1 only, and the other icons keep defaults such as
            // icon01. BG red is set to 255, green reads 100/255 with no key, and BG 4 picks
            // Background_4.
            PlayerPrefs.SetString("Version", "Custom");
            PlayerPrefs.SetInt("Custom Set", 2);
            PlayerPrefs.SetString("Custom Set 2 Icon_1", "Icons/Letters/A-Red");
            PlayerPrefs.SetInt("Custom Set 2 BG-Red", 255);
            PlayerPrefs.SetInt("Custom Set 2 BG", 4);
            PlayerPrefs.SetInt("Custom Set 2 BG2-Green", 0);
        });
        Assert.Equal("A-Red", Icons.current_icon_array[0].texture.name);
        Assert.Equal("icon01", Icons.current_icon_array[1].texture.name);
        Assert.Equal("A-Red", Play.Get<Image>("Icon_1").sprite.texture.name);
        Image bg = Play.Get<Image>("BG");
        Assert.Equal(1f, bg.color.r);
        Assert.Equal(100 / 255f, bg.color.g);
        Assert.Equal("Background_4", bg.sprite.name);
        Assert.Equal(0f, Play.Get<Image>("Back Background").color.g);

        // A custom version with no set keys falls back to Background_1.
        Play.Open("GUI_Slot", () => PlayerPrefs.SetString("Version", "Custom"));
        Assert.Equal("Background_1", Play.Get<Image>("BG").sprite.name);
    }
}
