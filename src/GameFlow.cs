/*
 * Runs each slot round: charging the stake, starting the reels, scoring the lines, paying out, and
 * handing off to free spins or the bonus scene. spin_slot deducts the bet or uses up a free spin,
 * then starts Spin_Slot. check_column counts Spin and Bonus icons in a column, and for column 4 it
 * runs check_lines, which scores every active line through check_line using Game_Odds names and
 * the Pays table. Update animates the payout, outlines winning lines in turn, starts automatic
 * free spins and loads the bonus selector once its timer ends. Credits, free spins and minigame
 * winnings pass across scene changes through PlayerPrefs, which Start reads back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameFlow : MonoBehaviour {

	public int credits;
	public int winnings;
	/// <summary>
	/// Total stake per spin, meaning the per-line bet times lines.
	/// </summary>
	public int bet;
	public int lines;

	//Scripts
	Create_Icons creator;
	Spin_Slot spinner;
	Game_Lines game_lines;
	Pays pays;
	Game_Odds odds;
	Update_Winnings update_winnings;
	Pay_Table_UI pt;
    Wild_Bonus wild_bonus;

    //UI Elements
    public Canvas canvas;
	public GameObject box;
    private GameObject FreeSpins_Text;
    private GameObject FreeSpins;
    private GameObject box_holder;
    private GameObject alert; //alerts the player

	//Variables
	private int[] line_winnings = new int[101];
	/// <summary>
	/// Number of Spin icons check_column found in rows 1–3 during the current spin. spin_slot
	/// resets it to zero, as it does bonus below.
	/// </summary>
	private int spins;
	private int bonus;
	private bool update_wins;
	private int curr_line_win;
	/// <summary>
	/// Steps taken through the winning-line cycle since the last scoring. During free spins the
	/// next spin starts after more than lines + 5 steps.
	/// </summary>
	private int curr_line_counter;
	private float line_timer;
	private GameObject[] box_line = new GameObject[5];
    public int free_spins;
    private float free_spin_timer;

    /// <summary>
    /// Set to 5 by activate_bonus and counted down in Update. The bonus scene loads when it drops
    /// below zero.
    /// </summary>
    private float bonus_timer;

    /// <summary>
    /// Chance out of 1000 that a paid spin turns on the wild bonus. It starts at 25, rises by 25
    /// after each losing spin and resets to 100 after a win.
    /// </summary>
    private int wild_bonus_activator = 25;

	// Use this for initialization
	void Start () {

        //get gameflow scripts
        spinner = canvas.GetComponent<Spin_Slot> ();
		creator = Camera.main.GetComponent<Create_Icons>();
		game_lines = Camera.main.GetComponent<Game_Lines> ();
		pays = Camera.main.GetComponent<Pays> ();
		odds = Camera.main.GetComponent<Game_Odds> ();
		update_winnings = Camera.main.GetComponent<Update_Winnings> ();
		pt = canvas.GetComponent<Pay_Table_UI> ();
        wild_bonus = Camera.main.GetComponent<Wild_Bonus>();


        //get elements
        bet = PlayerPrefs.GetInt("Current Bet", 25);
               
        lines = PlayerPrefs.GetInt ("Lines", 25);
		credits = PlayerPrefs.GetInt ("Credits", 5000);
        
        
 
        set_text_from_int("Bet", bet);        
        set_text_from_int("Current_Lines", lines);
        set_text_from_int("CurrentBet", bet/lines);
        
        set_text_from_int("Credits", credits);

		curr_line_win = 0;

        line_timer = 0;

        update_wins = true;

        box_holder = GameObject.Find("Boxes");

        free_spins = 0;
        FreeSpins = GameObject.Find("FreeSpins");
        FreeSpins_Text = GameObject.Find("FreeSpins_Text");

        free_spin_timer = 2f;
        bonus_timer = 0.0f;

        curr_line_counter = 0;

        alert = GameObject.Find("Alert");


        // Winnings from a bonus round are added to credits once and the saved value is cleared, so
        // a later load does not pay them again.
        winnings = PlayerPrefs.GetInt("Minigame Winnings", 0);
        if(winnings > 0)
        {
            update_wins = true;
            update_winnings.set_increment(winnings);
            credits += winnings;
            PlayerPrefs.SetInt("Credits", credits);
        }
        PlayerPrefs.SetInt("Minigame Winnings", 0);

        // Free spins saved before the bonus scene are taken back here, and the saved count is
        // cleared.
        free_spins = PlayerPrefs.GetInt("Free Spins", 0);
        PlayerPrefs.SetInt("Free Spins", 0);
        if(free_spins > 0)
        {
            FreeSpins.GetComponent<Text>().enabled = true;
            FreeSpins_Text.GetComponent<Text>().enabled = true;
            FreeSpins.GetComponent<Text>().text = free_spins.ToString();
            // The minigame winnings are already in credits, so the free spins' own winnings start
            // from nothing.
            winnings = 0;
            set_text_from_int("Credits", credits);
        }
	}
	
	// Update is called once per frame
	void Update () {
        
		// While winnings show and the reels are still, one winning line is outlined each second
		// and the counter animates. In that case the next free spin is started from
		// curr_line_win_cycle. Otherwise, with free spins left, a spin starts every two seconds.
		if (winnings > 0 && spinner.spinning == false)
        {
            line_timer += Time.deltaTime;

            if(line_timer > 1.0f)
            {
                //draw boxes around winning icons
                curr_line_win_cycle();
                line_timer = 0.0f;
            }
            
            //update winning boxes
            if (update_wins == true)
			{
				//increment winnings
                if(update_winnings.update_winnings(winnings) == true)
                {
                    update_wins = false;
				    set_text_from_int ("Credits", credits);
                }
            }
        
		}else if(spinner.spinning == false && free_spins > 0)
        {
            free_spin_timer -= Time.deltaTime;

            if(free_spin_timer <= 0.0f)
            {
                free_spin_timer = 2.0f;
                spin_slot();
            }
        } 

        if(bonus_timer > 0.0f)
        {
            bonus_timer -= Time.deltaTime;
            // Once the timer is negative, the guard above stops the countdown, so the scene loads
            // a single time. The current scene name is saved first.
            if(bonus_timer < 0.0f)
            {
                PlayerPrefs.SetString("Previous Level", SceneManager.GetActiveScene().name);
                SceneManager.LoadScene("Bonus_Selector");
            }

        }

        // Key B starts a bonus and key F adds spins + 2 free spins directly.
        if (Input.GetKeyDown(KeyCode.B))
        {
            activate_bonus();
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            FreeSpins.GetComponent<Text>().enabled = true;
            FreeSpins_Text.GetComponent<Text>().enabled = true;
            free_spins += spins + 2;
            FreeSpins.GetComponent<Text>().text = free_spins.ToString();
        }
    }

    private void curr_line_win_cycle()
    {
        //cycle through winning icons
        curr_line_win = (curr_line_win + 1) % (lines + 1);
        curr_line_counter++;

        for (int i = 0; (line_winnings[curr_line_win] == 0) && (i < (lines + 1)); ++i)
        {
            curr_line_win = (curr_line_win + 1) % (lines + 1);
            curr_line_counter++;
        }

        //spin slot after line counter
        if (free_spins > 0 && curr_line_counter > (lines + 5))
        {
            spin_slot();
        }

        // When no line paid, the loop stops on a zero entry and nothing is drawn.
        if (line_winnings[curr_line_win] == 0)
            return;

        //show which line is winning
        string str_temp = "Line " + curr_line_win + " wins " + line_winnings[curr_line_win];
        GameObject.Find("Line_Win").GetComponent<Text>().text = str_temp;

        //get the line
        Image[] img_temp = game_lines.get_line(curr_line_win);
        
        //create the boxes around the icons
        for (int i = 0; i < 5; ++i)
        {
            // The previous boxes are destroyed first, so only the current line is outlined.
            Destroy(box_line[i]);
            box_line[i] = Instantiate(box, img_temp[i].transform.position, Quaternion.identity) as GameObject;
            box_line[i].transform.SetParent(box_holder.transform);
            box_line[i].transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void spin_slot() {

        print("Spin Attempt");
        if (spinner.spinning == true)
			return;

        wild_bonus.deactivate();

        alert.GetComponent<Text>().text = string.Empty;

        // A paid spin needs bet ≤ credits. A free spin charges nothing and turns on the wild
        // bonus. Winnings are reset only for paid spins, so wins add up across a free-spin run.
        if (free_spins == 0)
        {
            if (bet > credits)
                return;

            credits -= bet;

            // Random.Range with ints excludes the maximum, giving 0–999. An activator of 25
            // therefore fires 25 times in 1000.
            int temp = UnityEngine.Random.Range(0, 1000);
            if(temp < wild_bonus_activator)
            {
                wild_bonus.activate();
            }

		    winnings = 0;
        }else
        {
            free_spins--;
            set_text_from_int("FreeSpins", free_spins);
            wild_bonus.activate();
        }       
        
        print("Spin");

        spins = 0;
        bonus = 0;
		curr_line_win = 0;

        pt.hide_tables();

		GameObject.Find ("Line_Win").GetComponent<Text> ().text = string.Empty;
		for (int i = 0; i < 5; ++i)
			Destroy (box_line [i]);

		set_text_from_int ("Winnings", winnings);
		set_text_from_int ("Credits", credits);

		// The deducted stake is saved before the reels start.
		PlayerPrefs.SetInt ("Credits", credits);
		
		spinner.spin_slot ();
	}

	//check lines for winnings and other bonus prizes
	void check_lines()
	{

        // Lines is read back from preferences, which update_line_bet writes.
        lines = PlayerPrefs.GetInt("Lines", 25);

        // With the wild bonus on, every icon named wild_bonus.wild becomes a Wild before scoring.
        // It is renamed and given sprite 10.
        if(wild_bonus.activated == true)
        {
            for(int x = 0; x < 5;x++)
            {
                for(int y = 0; y < 5; y++)
                {
                    if(creator.icon_array[x,y].name == wild_bonus.wild)
                    {
                        creator.icon_array[x, y].name = "Wild";
                        creator.icon_array[x, y].GetComponent<Image>().sprite = creator.current_icon_array[10];
                    }
                }
            }
        }

		//check lines for winnings
		for(int z = 0; z < 101; line_winnings[z++] = 0) {
		}

		//check all the lines
		for (int i = 1; i <= lines; ++i) 
		{
			line_winnings [i] = check_line (i);
			winnings += line_winnings[i];
		}

        if(winnings == 0)
        {
            wild_bonus_activator += 25;
        }else
        {
            wild_bonus_activator = 100;

            // Each report marks an achievement at 100 percent. The win achievements start at
            // 1,000, 10,000, 100,000 and 1,000,000.
            Social.ReportProgress("ACHIEVEMENT_ID_SPINS", 100.0f, (bool success) => { });
            if(winnings >= 1000)
                Social.ReportProgress("ACHIEVEMENT_ID_1K_WIN", 100.0f, (bool success) => { });
            if(winnings >= 10000)
                Social.ReportProgress("ACHIEVEMENT_ID_10K_WIN", 100.0f, (bool success) => { });
            if(winnings >= 100000)
                Social.ReportProgress("ACHIEVEMENT_ID_100K_WIN", 100.0f, (bool success) => { });
            if (winnings >= 1000000)
                Social.ReportProgress("ACHIEVEMENT_ID_1M_WIN", 100.0f, (bool success) => { });
        }




        //check for free spins
        if (spins >= 3)
        {
            FreeSpins.GetComponent<Text>().enabled = true;
            FreeSpins_Text.GetComponent<Text>().enabled = true;
            free_spins += spins + 2;
            FreeSpins.GetComponent<Text>().text = free_spins.ToString();
            alert.GetComponent<Text>().text = "Free Spins!";
            int temp = PlayerPrefs.GetInt("Free Spins Won", 0);
            temp += 1;
            PlayerPrefs.SetInt("Free Spins Won", temp);
            print("Free Spins Won = " + temp);
        }

        curr_line_counter = 0;

        update_winnings.set_increment(winnings);
        update_wins = true;

        // Credits are paid and statistics recorded only when no free spins remain. During a
        // free-spin run the winnings keep adding up and are paid at its end.
        if (free_spins <= 0)
        {
            free_spins = 0;
            FreeSpins.GetComponent<Text>().enabled = false;
            FreeSpins_Text.GetComponent<Text>().enabled = false;

            credits += winnings;
            PlayerPrefs.SetInt("Credits", credits);

            int spins = PlayerPrefs.GetInt("Number of Spins", 0);
            spins += 1;
            PlayerPrefs.SetInt("Number of Spins", spins);

            int total_winnings = PlayerPrefs.GetInt("Total Winnings", 0);
            total_winnings += winnings;
            PlayerPrefs.SetInt("Total Winnings", total_winnings);

            print("Spins: " + spins + "  --- Average Winnings: " + ((float)total_winnings / spins));

        }

        //check for bonus
        if (bonus >= 3)
        {
            int temp = PlayerPrefs.GetInt("Bonuses Won", 0);
            temp += 1;
            PlayerPrefs.SetInt("Bonuses Won", temp);
            print("Bonuses Won = " + temp);

            activate_bonus();

            // Saved so free spins survive the scene change into the bonus round; Start reloads
            // them. Their winnings so far are paid now, and the rest play after the bonus round.
            PlayerPrefs.SetInt("Free Spins", free_spins);
            if (free_spins > 0)
            {
                credits += winnings;
                PlayerPrefs.SetInt("Credits", credits);
                free_spins = 0;
            }
        }
	}

	//input line to get icons out of it
	//match up icons to icon odds
	//use icon odds to search thru pays
	int check_line(int line)
	{
		// x[k] is how many icons of kind k run on from the leftmost reel. An icon raises its count
		// only when that count equals its reel index, so a run breaks at the first mismatch. A
		// Wild raises every one of the first 10 kinds whose run is still unbroken. For example, A,
		// Wild, A, B, A gives x[A] = 3.
		Image[] line_icons = game_lines.get_line (line);
        int size = 13;

		int[] x = new int[size];
		for (int i = 0; i < size; i++) 
			x [i] = 0;

		//search for what icon they are -- and store in tile_odds
		for (int i = 0; i < 5; i++) 
		{			
			int index = 0;
			// Icon names are matched by prefix against odds.names, scanning from index 0 until one
			// fits.
			while (line_icons[i].name.StartsWith(odds.names[index]) == false)
				index++;
            //case where we find wild
            if (odds.names[index].StartsWith("Wild"))
            {
                for(int j = 0; j < 10; j++)
                {
                    if(x[j] == i)
                    {
                        x[j]++;
                    }
                }

            }else if (x [index] == i) {
				x [index]++;
			}			
		}

		//go through pays array and if size(tile_odds) amount matched x add to return. 
		int return_val = 0;
        //Skip the specials
        for (int i = size - 4; i >= 0; i--) {
			if(pays.pays[i,x[i]] > return_val)
				return_val = pays.pays [i, x [i]];
		}

		// The result is scaled by the per-line bet using integer division. For example, a stake of
		// 250 on 25 lines gives 10 times the table value.
		return_val = return_val * (bet / lines);

		return return_val;
	}

    private void activate_bonus()
    {
        alert.GetComponent<Text>().text = "Bonus!";

        bonus_timer = 5.0f;
    }

	//checks a column for spins or bonus tags
	public void check_column(int col)
	{
		// Only rows 1–3 of the column are checked.
		for(int i = 1; i < 4; i++)
		{
			Image im = creator.icon_array [col, i];
			if((im.name.StartsWith("Spin"))){
				spins++;
			}

			if((im.name.StartsWith("Bonus"))){
				bonus++;

                // A second Bonus icon by column 2 halves the spin speed, adds 3 to the last
                // column's timer and plays a drum roll, building suspense for a third.
                if(bonus == 2 && col == 2)
                {
                    //reduce speed of spinning and make last column take longer
                    spinner.spin_speed /= 2;
                    spinner.col_timers[4] += 3.0f;
                    canvas.GetComponent<Sounds>().play_bonus_1_2_sound();
                    Camera.main.GetComponent<Sounds>().play_drum_roll_sound();
                }else if(bonus != 3)
                {
                    canvas.GetComponent<Sounds>().play_bonus_1_2_sound();
                }else if(bonus == 3)
                {
                    canvas.GetComponent<Sounds>().play_bonus_3_sound();
                }
            }
		}


        //check all the lines
		if (col == 4)
			check_lines ();
	}

    public void reset_credits()
    {
        // reset_credits sets credits to 5000 and add_credits adds 2000. Both save the new value
        // and show it.
        credits = 5000;

        PlayerPrefs.SetInt ("Credits", credits);
		set_text_from_int ("Credits", credits);
    }

    public void add_credits()
    {
        credits += 2000;

        PlayerPrefs.SetInt("Credits", credits);
        set_text_from_int("Credits", credits);
    }

	public void set_text_from_int(string nm, int val)
	{
		// The object is looked up by name with GameObject.Find on every call.
		GameObject.Find (nm).GetComponent<Text>().text = val.ToString();
	}

}
