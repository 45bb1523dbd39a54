/*
 * Runs a prize-wheel minigame. Each spin picks a slice by weighted random draw, turns the wheel
 * until its tracked rotation reaches that slice's stop angle, then either adds the slice's value
 * to winnings or records a strike. Start labels the slices with bet-scaled values and builds the
 * odds and stop-angle tables that spin_wheel and spin_update share through destination and
 * total_rot. After each spin change_wheel turns one more value slice into a strike and swaps the
 * wheel texture, while a bonus percentage grows per spin and shrinks on strikes. update_winnings
 * shows the bonus-adjusted total every frame, and the third strike hands off to Wheel_Setup to end
 * the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Spinner : MonoBehaviour 
{
	/// <summary>
	/// Seconds since the current spin began plus its 1.5 starting value; slowing starts once it
	/// passes 5.
	/// </summary>
	private float stop_timer;
	public int winnings;
	/// <summary>
	/// Count of spins that did not strike, since bankrupt undoes the increment; change_wheel uses
	/// it to pick the next strike slice and the wheel texture.
	/// </summary>
	private int spin_number;
	private int strikes;
	public AudioClip buzzer;
	public AudioClip win_sound;
	public Texture wheel1;
	public Texture wheel2;
	public Texture wheel3;
	public Texture wheel4;
	public Texture wheel5;
	public Texture wheel6;
	public Texture wheel7;
	public Texture wheel8;
	public Texture wheel9;
	public Texture wheel10;
	public Texture wheel11;
	public Texture[] wheels;
	public Texture x;
	public Texture blank;
	/// <summary>
	/// Bonus percent, written to bonus_text as "N%"; update_winnings reads it back from that text
	/// rather than from this field.
	/// </summary>
	private int bonus_mult;
	private float reset_stopper;
	
	private GameObject flipper;
	private Text winnings_text;
	private Text total_text;
	private Text bonus_text;
	
	/// <summary>
	/// Both arrays are indexed by slice number 1..25 with index 0 left unset; odds are weights
	/// summing to rand_range, stop_angle is the tracked rotation in degrees at which the wheel
	/// stops for that slice.
	/// </summary>
	private int [] odds;
	private float [] stop_angle;
	private int rand_range;
	
	private bool spinning;
	private bool slowing;
	/// <summary>
	/// Slice number chosen by spin_wheel; spin_update stops on its angle and get_value reads the
	/// GameObject with that name.
	/// </summary>
	private int destination;
	private float spin_speed;
	/// <summary>
	/// Wheel rotation kept in 0..360, tracked separately from the transform so it can be compared
	/// directly with stop_angle.
	/// </summary>
	private float total_rot;
	
	void Start () 
	{
		print("Start Angle = " + transform.eulerAngles.y);
		stop_timer = 1f;
		winnings = 0;
		spin_number = 0;
		strikes = 0;
		bonus_mult = 0;

		flipper = GameObject.Find("Flipper");
		winnings_text = GameObject.Find("Winnings").GetComponent<Text>();
		total_text = GameObject.Find("Total").GetComponent<Text>();
		bonus_text = GameObject.Find("Bonus").GetComponent<Text>();

		wheels = new Texture[11];
		
		wheels[0] = wheel1;
		wheels[1] = wheel2;
		wheels[2] = wheel3;
		wheels[3] = wheel4;
		wheels[4] = wheel5;
		wheels[5] = wheel6;
		wheels[6] = wheel7;
		wheels[7] = wheel8;
		wheels[8] = wheel9;
		wheels[9] = wheel10;
		wheels[10] = wheel11;
	
		reset_stopper = 0;
		bonus_text.text = bonus_mult.ToString() + "%";
		

		int cbet = PlayerPrefs.GetInt("Current Bet", 25);
		// Same bet scaling as Pickem: a bet under 25 is raised to 1.
		int mod = (cbet / 25);
		// The Minigame_Menu case forces mod 20 before the floor check; otherwise a bet of 100
		// gives mod 4, so slice "1" shows 100 and slice "22" shows 1000.
		if(PlayerPrefs.GetString("Previous Level", "Main_Slot") == "Minigame_Menu")
		{
			mod = 20;
		}
		if(mod < 1)
			mod = 1;
		
		// Slices 10, 21 and 23 get no value here and keep their existing text; slice 21's label is
		// the one create_strike copies.
		GameObject.Find("1").GetComponent<TextMesh>().text = create_string(25*mod);
		GameObject.Find("2").GetComponent<TextMesh>().text = create_string(11*mod);
		GameObject.Find("3").GetComponent<TextMesh>().text = create_string(50*mod);
		GameObject.Find("4").GetComponent<TextMesh>().text = create_string(1*mod);
		GameObject.Find("5").GetComponent<TextMesh>().text = create_string(40*mod);
		GameObject.Find("6").GetComponent<TextMesh>().text = create_string(13*mod);
		GameObject.Find("7").GetComponent<TextMesh>().text = create_string(20*mod);
		GameObject.Find("8").GetComponent<TextMesh>().text = create_string(17*mod);
		GameObject.Find("9").GetComponent<TextMesh>().text = create_string(15*mod);
		GameObject.Find("11").GetComponent<TextMesh>().text = create_string(19*mod);
		GameObject.Find("12").GetComponent<TextMesh>().text = create_string(27*mod);
		GameObject.Find("13").GetComponent<TextMesh>().text = create_string(5*mod);
		GameObject.Find("14").GetComponent<TextMesh>().text = create_string(45*mod);
		GameObject.Find("15").GetComponent<TextMesh>().text = create_string(9*mod);
		GameObject.Find("16").GetComponent<TextMesh>().text = create_string(20*mod);
		GameObject.Find("17").GetComponent<TextMesh>().text = create_string(3*mod);
		GameObject.Find("18").GetComponent<TextMesh>().text = create_string(22*mod);
		GameObject.Find("19").GetComponent<TextMesh>().text = create_string(15*mod);
		GameObject.Find("20").GetComponent<TextMesh>().text = create_string(30*mod);
		GameObject.Find("22").GetComponent<TextMesh>().text = create_string(250*mod);
		GameObject.Find("24").GetComponent<TextMesh>().text = create_string(35*mod);
		GameObject.Find("25").GetComponent<TextMesh>().text = create_string(7*mod);

		odds = new int[26];
		stop_angle = new float[26];
		rand_range = 0;
		// Slices 21..23 weigh 10 and the other 22 weigh 15, so rand_range is 3*10 + 22*15 = 360,
		// the degrees of a full turn.
		for(int i = 1; i < 26; i++)
		{
			if(i >= 21 && i <= 23)
			{
				odds[i] = 10;
			}
			else
			{
				odds[i] = 15;
			}
			rand_range += odds[i];
		}

		// Each stop angle is the previous one plus that slice's width, from 7.5: slice 2 is 22.5,
		// slice 21 is 307.5, then steps of 10 give 317.5 and 327.5, and slice 25 ends at 352.5.
		float angle = 7.5f;
		for(int i = 1; i < 26; i++)
		{
			stop_angle[i] = angle;
			Debug.Log("Slice: " + i + " | Stop Angle = " + angle);
			if(i >= 21 && i <= 23)
			{
				angle += 10;
			}
			else
			{
				angle += 15;
			}
		}

		reset();
	}

	void Update () 
	{
		// spin_wheel is also public and ignores calls while a spin is running.
		if(Input.GetKeyDown(KeyCode.Space))
		{
			spin_wheel();
		}
		spin_update();
		if(reset_stopper > 0)
		{
			reset_stopper -= Time.deltaTime;
		}
		// R calls reset whether or not the wheel is spinning.
		if(Input.GetKeyDown(KeyCode.R))
		{
			reset();
		}
		update_winnings();
	}
	
	private void spin_update()
	{
		if(spinning)
		{
			gameObject.transform.Rotate(Vector3.up, spin_speed * Time.deltaTime);
			total_rot = (total_rot + spin_speed * Time.deltaTime) % 360;
			// stop_timer starts at 1.5, so slowing begins after about 3.5 seconds at full speed
			// and stays on until the spin ends.
			if(stop_timer > 5)
			{
				slowing = true;
			}
			if(slowing)
			{
				// Speed drops 0.25 per frame, not per second, until it reaches 20, which takes 220
				// frames from 75, so the slowdown length depends on frame rate.
				if(spin_speed > 20)
				{
					spin_speed -= .25f;
				}
				// The wheel stops once total_rot falls within 2 degrees either side of the
				// destination's angle, e.g. 20.5..24.5 for slice 2; a frame that steps past that
				// window just lets the wheel come round again.
				if(total_rot > stop_angle[destination] - 2 && total_rot < stop_angle[destination] + 2)
				{
					
					spin_speed = 0;
					Debug.Log("Total Rot = " + total_rot + " | stop angle = " + stop_angle[destination]);
				}
			}
			// Reaching zero ends the spin and scores it in the same frame.
			if(spin_speed <= 0)
			{
				slowing = false;
				spinning = false;
				get_value();
			}
			stop_timer += Time.deltaTime;
		}
	}
	
	public void spin_wheel()
	{
		if(spinning)
			return;
		
		// Every spin adds 20, including one that lands on a strike, before bankrupt halves the
		// total.
		bonus_mult += 20;
		bonus_text.text = bonus_mult.ToString() + "%";
		
		flipper.GetComponent<Collider>().enabled = false;
		stop_timer = 1.5f;
		spin_number += 1;
		// The upper bound is exclusive, so rand_num is 1..360.
		int rand_num = Random.Range(1, rand_range + 1);

		print ("Rand num = " + rand_num);
		destination = 0;
		// Walks the weights until rand_num is used up: 20 passes slice 1 (20-15=5) and stops on
		// slice 2 (5-15=-10), while 15 stops on slice 1 exactly; the destination < 25 bound caps
		// it at slice 25.
		while(rand_num > 0 && destination < 25)
		{
			destination += 1;
			rand_num -= odds[destination];
		}
		print("Slice = " + destination);
		
		spinning = true;
		spin_speed = 75;
	}

	private void update_winnings()
	{
		if(GameObject.Find("Winnings") == null)
			return;

		winnings_text.GetComponent<Update_Winnings>().update_winnings(winnings);
		
		// Strips the trailing "%" and applies the bonus to the displayed winnings, truncating: 500
		// at 60% gives 800, and 333 at 20% gives 399.6, shown as 399.
		string bmval = bonus_text.text;
		bmval = bmval.Substring(0, (bmval.Length-1));// % from bonus
		float bm = float.Parse(bmval);
		float total = int.Parse(winnings_text.text);
		total = total * (1+(bm/100));
		total_text.text = ((int)total).ToString();
	}

	private void reset()
	{
		strikes = 0;
		spin_number = 0;
		winnings = 0;
		bonus_mult = 0;
		bonus_text.text = bonus_mult.ToString() + "%";

		GameObject.Find("Strike 1").GetComponent<Renderer>().material.mainTexture = blank;
		GameObject.Find("Strike 2").GetComponent<Renderer>().material.mainTexture = blank;
		GameObject.Find("Strike 3").GetComponent<Renderer>().material.mainTexture = blank;
		GameObject.Find("Canvas").GetComponent<Wheel_Setup>().show_spin();
		// With spin_number at 0, change_wheel converts no slice and shows wheels[0].
		change_wheel();
		// The integer Random.Range excludes 25, so an index 0..24 is picked; index 0 was never
		// filled in Start and gives 0.
		float rnd = stop_angle[Random.Range(0, 25)];
		print("Starting Angle = " + rnd);
		Vector3 temp = new Vector3 (0, rnd, 0);
		transform.Rotate(temp);
		// Rotate is relative, so total_rot adds it to track the actual rotation, or stops land on
		// the wrong slice.
		total_rot = (total_rot + rnd) % 360;

		reset_stopper = 1.5f;
	}

	private void bankrupt()
	{
		// Undoing the increment keeps change_wheel on the same strike slice and texture after a
		// strike.
		spin_number -= 1;
		strikes += 1;
		// The marker name uses the new strike count, so the second strike marks "Strike 2".
		GameObject.Find("Strike " + strikes).GetComponent<Renderer>().material.mainTexture = x;
		Camera.main.GetComponent<AudioSource>().PlayOneShot(buzzer, PlayerPrefs.GetFloat("Volume", 1));
		if(strikes == 0)
		{
		
		}
		else if(strikes == 1)
		{
			// Integer halving: 60 becomes 30 on the first strike and 30 becomes 15 on the second.
			bonus_mult /= 2;
		}
		else if(strikes == 2)
		{
			bonus_mult /= 2;
		}
		else 
		{
			bonus_mult = 0;
		}
		bonus_text.text = bonus_mult.ToString() + "%";

		// hide_spin also starts Wheel_Setup's five-second timer, after which the total is saved
		// and the scene changes.
		if(strikes >= 3)
		{
			//endgame
			GameObject.Find("Canvas").GetComponent<Wheel_Setup>().hide_spin();
		}
	}
	
	private void create_strike(GameObject slice)
	{
		if(slice == null)
			return;
		TextMesh tm = slice.GetComponent<TextMesh>();
		// The slice takes slice 21's label, so get_value reads it the same way it reads slice 21.
		tm.text = GameObject.Find("21").GetComponent<TextMesh>().text;
		tm.color = Color.white;
		tm.fontSize = 65;
	}
	
	private void change_wheel()
	{
		GameObject slice = null;
		// For spin_number 1..10 this turns slices 4, 17, 13, 25, 15, 2, 6, 19, 8 and 11 into
		// strikes in that order; 0 or above 10 converts none.
		switch (spin_number)
		{
		case 1:
			slice = GameObject.Find("4");
			break;
		case 2:
			slice = GameObject.Find("17");
			break;
		case 3:
			slice = GameObject.Find("13");
			break;
		case 4:
			slice = GameObject.Find("25");
			break;
		case 5:
			slice = GameObject.Find("15");
			break;
		case 6:
			slice = GameObject.Find("2");
			break;
		case 7:
			slice = GameObject.Find("6");
			break;
		case 8:
			slice = GameObject.Find("19");
			break;
		case 9:
			slice = GameObject.Find("8");
			break;
		case 10:
			slice = GameObject.Find("11");
			break;
		default:
			break;
		}
		create_strike(slice);
		
		// wheels has 11 entries, so the index is capped at 10: spin 3 shows wheels[3] and spin 14
		// shows wheels[10].
		int wheel_num = spin_number;
		if(wheel_num >= 11)
			wheel_num = 10;
		print(wheel_num);
		GetComponent<Renderer>().material.mainTexture = wheels[wheel_num];
	}
	
	private void get_value()
	{
		string temp = destination.ToString();
		GameObject dest = GameObject.Find(temp);
		print("Name: " + temp);
		// Slice GameObjects are named by number, so destination 7 reads the TextMesh on "7".
		string value = get_string(dest.GetComponent<TextMesh>().text);
		if(value == "Strike")
		{
			bankrupt();
		}
		else
		{
			// The raw slice value is added here; the bonus is applied only to the total in
			// update_winnings.
			winnings += int.Parse(value);
			winnings_text.GetComponent<Update_Winnings>().set_increment(winnings);
			Camera.main.GetComponent<AudioSource>().PlayOneShot(win_sound, PlayerPrefs.GetFloat("Volume", 1));
		}
		change_wheel();
		print("Complete");
	}
	
	private string get_string (string str)
	{
		string retVal = string.Empty;
		// Labels hold one character per line and a trailing K means thousands; only letters and
		// digits are kept, so a label of 1, 2, K becomes "12000", and letters survive so a label
		// can match the "Strike" check.
		if(str[str.Length-1] == 'K')
		{
			str = str.Replace("K", "000");
		}
		for(int i = 0; i < str.Length; i++)
		{
			if(char.IsNumber(str[i]) || char.IsLetter(str[i]))
				retVal += str[i];
		}
		return retVal;
	}

	private string create_string(int num)
	{
		// Values of 10000 or more are shown in whole thousands with a K, dropping the remainder:
		// 10000 gives 1, 0, K, and 12500 would show 12K and pay 12000 through get_string.
		bool thousand = false;
		if(num >= 10000)
		{
			num /= 1000;
			thousand = true;
		}
		string retval = string.Empty;
		string temp = num.ToString();
		for(int i = 0; i < temp.Length; i++)
		{
			retval += temp[i];
			retval += "\n";
		}
		if(thousand)
		{
			retval += 'K';
		}
		return retval;
	}
}
