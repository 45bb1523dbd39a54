/*
 * Lets the player change the number of paylines and the per-line bet with UI buttons, reading the
 * current values back from on-screen Text labels and writing the new ones through update_line_bet.
 * Each public handler first returns without acting while the reels spin or free spins remain, so
 * the stake cannot change mid-round. update_line_bet keeps the labels, GameFlow's bet and lines,
 * and the saved "Lines" and "Current Bet" preferences in step. Start must run before any handler
 * because it looks up the labels and components by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Betting_GUI : MonoBehaviour
{
    private GameObject CurrentBet;
    private GameObject Current_Lines;
    private GameObject Bet;

    private Spin_Slot spinner;

    private GameFlow gameflow;

    // Use this for initialization
    void Start()
    {
        CurrentBet = GameObject.Find("CurrentBet");
        Current_Lines = GameObject.Find("Current_Lines");
        Bet = GameObject.Find("Bet");

        spinner = GameObject.Find("Canvas").GetComponent<Spin_Slot>();

        gameflow = Camera.main.GetComponent<GameFlow>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void max_bet()
    {
        if (spinner.spinning)
            return;

        if (gameflow.free_spins > 0)
            return;

        // Plays the maximum of 100 lines. The per-line bet starts at 100 and falls to 50 when
        // 10,000 credits are not available. With fewer than 100 credits the loops below stop at 1,
        // so the stake can still exceed credits; spin_slot then refuses to spin.
        int lines = 100;
        int bet = int.Parse(CurrentBet.GetComponent<Text>().text);

        int credits = PlayerPrefs.GetInt("Credits", 5000);

        bet = 100;

        if(bet * lines > credits)
        {
            bet = 50;
        }

        // Steps the per-line bet down by 5 while a bet 5 lower is still over credits, then by 1 to
        // the largest that fits, stopping at 5 and 1. With 100 lines and 730 credits, 50 drops to 10
        // and then to 7.
        for (; (bet - 5) * lines > credits && bet > 5;bet-= 5) ;

        for(; bet* lines > credits && bet > 1; bet--);

        update_line_bet(bet, lines);
    }

    public void increase_lines()
    {
        if (spinner.spinning)
            return;

        if (gameflow.free_spins > 0)
            return;

        int lines = int.Parse(Current_Lines.GetComponent<Text>().text);

        // Steps by one up to 5, then by five up to 25, then doubles to 50 and 100. At 100 or more
        // the value is unchanged. For example: 4→5, 5→10, 25→50, 50→100.
        if(lines < 5)
        {
            lines++;
        }
        else if (lines < 25)
        {
            lines += 5;
        }
        else if (lines < 100)
        {
            lines *= 2;
        }
   
        update_line_bet( int.Parse(CurrentBet.GetComponent<Text>().text), lines);
    }

    public void decrease_lines()
    {
        if (spinner.spinning)
            return;

        if (gameflow.free_spins > 0)
            return;

        int lines = int.Parse(Current_Lines.GetComponent<Text>().text);

        // One line is the floor. Going down mirrors increase_lines: 100→50→25→20, and 5→4.
        if (lines == 1)
            return;

        if (lines <= 5)
        {
            lines--;
        }
        else if (lines <= 25)
        {
            lines -= 5;
        }
        else if (lines <= 100)
        {
            lines /= 2;
        }

        update_line_bet( int.Parse(CurrentBet.GetComponent<Text>().text), lines);
    }

    public void increase_bet()
    {
        if (spinner.spinning)
            return;

        if (gameflow.free_spins > 0)
            return;

        int bet = int.Parse(CurrentBet.GetComponent<Text>().text);

        // Bet ladder: by one up to 5, by five up to 50, then 50→100, by 100 up to 500, then
        // 500→1000, and by 1000 up to 10000. For example, 45→50→100→200. At 10000 or more the bet
        // stays the same.
        if(bet < 5)
        {
            bet++;
        }
        else if (bet < 50)
        {
            bet += 5;
        }else if(bet == 50)
        {
            bet += 50;
        }
        else if (bet < 500)
        {
            bet += 100;
        }else if(bet == 500)
        {
            bet += 500;
        }
        else if (bet < 10000)
        {
            bet += 1000;
        }

        update_line_bet(bet, int.Parse(Current_Lines.GetComponent<Text>().text));
    }

    public void decrease_bet()
    {
        if (spinner.spinning)
            return;

        if (gameflow.free_spins > 0)
            return;

        int bet = int.Parse(CurrentBet.GetComponent<Text>().text);

        // A per-line bet of 1 is the floor. The steps mirror increase_bet, for example
        // 1000→500→400 and 100→50→45.
        if(bet == 1)
        {
            return;
        }

        if(bet <= 5)
        {
            bet--;
        }
        else if (bet <= 50)
        {
            bet -= 5;
        }else if(bet == 100)
        {
            bet -= 50;
        }
        else if (bet <= 500)
        {
            bet -= 100;
        }
        else if (bet <= 1000)
        {
            bet -= 500;
        }
        else if (bet <= 10000)
        {
            bet -= 1000;
        }

        update_line_bet( bet, int.Parse(Current_Lines.GetComponent<Text>().text));
    }

    /// <summary>
    /// GameFlow.bet and the saved "Current Bet" hold the total stake, not the per-line bet. For
    /// example, 4 per line on 25 lines stores 100. GameFlow.Start divides that total by lines to
    /// restore the per-line label.
    /// </summary>
    private void update_line_bet(int bet, int lines)
    {
        CurrentBet.GetComponent<Text>().text = bet.ToString();
        Current_Lines.GetComponent<Text>().text = lines.ToString();
        Bet.GetComponent<Text>().text = (bet * lines).ToString();
        gameflow.bet = bet * lines;
        gameflow.lines = lines;

        PlayerPrefs.SetInt("Lines", lines);
        PlayerPrefs.SetInt("Current Bet", bet * lines);
    }
}
