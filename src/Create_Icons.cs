/*
 * Builds the 5 by 5 grid of reel icons and the 13-sprite set those icons are drawn from. Start
 * reads the saved custom-set number and version. For any version other than "Standard", it colours
 * and textures the backgrounds from that set's preferences. It then loads the sprites, computes
 * each cell's anchored position, and fills every cell with a new Image whose sprite index
 * Game_Odds picks for that column. The sprites must be loaded before spawn_initial_icons runs,
 * because each cell indexes current_icon_array. GameFlow reads both public arrays and can rename
 * and re-sprite cells.
 */
using UnityEngine;
using UnityEngine.UI;

public class Create_Icons : MonoBehaviour {

	/// <summary>
	/// Indexed [column, row], in the same layout as icon_positions.
	/// </summary>
	public Image[,] icon_array = new Image[5,5];
	public Image icon;
	public Vector2[,] icon_positions = new Vector2[5, 5];
	/// <summary>
	/// Thirteen sprites in a fixed order. GameFlow uses index 10 as the Wild sprite.
	/// </summary>
	public Sprite[] current_icon_array = new Sprite[13];
    private Game_Odds odds;

    private int cust_set;

	// Use this for initialization
	void Start () {

        cust_set = PlayerPrefs.GetInt("Custom Set", 1);

        GameObject bg = GameObject.Find("BG");
        if (PlayerPrefs.GetString("Version", "Standard") == "Standard")
        {
        }
        else{
            // Saved channels are 0–255 and are divided by 255f to get Color's 0–1 range. The
            // default of 100 gives about 0.39 per channel.
            int red = PlayerPrefs.GetInt("Custom Set " + cust_set +" BG-Red", 100);
            int green = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Green", 100);
            int blue = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Blue", 100);

            bg.GetComponent<Image>().color = new Color(red / 255f, green / 255f, blue / 255f);

            int bg_num = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG", 1);
            // Loaded from Resources by number. For example, bg_num 3 loads
            // "Icons/Backgrounds/Background_3".
            bg.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Backgrounds/Background_" + bg_num.ToString());

            red = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Red", 200);
            green = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Green", 200);
            blue = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Blue", 200);

            GameObject.Find("Back Background").GetComponent<Image>().color = new Color(red / 255f, green / 255f, blue / 255f);
        }



        float  x_start = -400;
        float  row_spacing = 200;
        float  y_start = 325;
        float  column_spacing = 200;

        odds = Camera.main.GetComponent<Game_Odds>();

        create_icon_array();

		// Columns are 200 apart starting at x = -400, and rows 200 apart starting at y = 325. For
		// example, [1,2] maps to (-200, -75).
		for (int x = 0; x < 5; x++) {
			for (int y = 0; y < 5; y++) {
                //set the tile positions in a 2D array
				icon_positions [x, y] = new Vector2 (x_start + x * column_spacing, y_start - y * row_spacing);
			}
		}

		spawn_initial_icons ();
        print("Icon Array = " + icon_array.Length);
    }

	// Update is called once per frame
	void Update () {
	}

    public void create_standard_background()
    {
        
    }

	public void spawn_initial_icons()
	{
		//set up tiles
		for (int x = 0; x < 5; x++) {
			for (int y = 0; y < 5; y++) {

                //pick random tile off of the array
				int num = odds.random_tile_index (x, false);

				// Each cell is named "Icon-column-row", for example "Icon-2-4".
				icon_array [x, y] = create_icon (
					"Icon-" + x.ToString() +"-" + y.ToString(), 
					icon_positions [x,y],
					current_icon_array [num]);
			}
		}
	}

	//create icon at position and place it on the board
	public Image create_icon(string nm, Vector2 pos, Sprite spr)
	{
		// Clones the icon prefab and parents it under the object named "Icons". SetParent keeps
		// the world transform by default, so the scale is reset to 1 afterwards to undo any
		// rescaling from the new parent.
		Image temp = Instantiate (icon);

        //set the icon to be child of icon holder
		temp.transform.SetParent (GameObject.Find("Icons").transform);
		temp.GetComponent<RectTransform> ().anchoredPosition = pos;
		temp.transform.localScale = new Vector3(1f, 1f, 1f);

		temp.name = nm;
		temp.sprite = spr;

		return temp;
	}

	//create the icon array
	private void create_icon_array(){

        print("Version = " + PlayerPrefs.GetString("Version", "Standard"));

        //load images into memory
        string sprite = "Icons/";
        string[] nm = new string[13];

        // Standard uses fixed resource paths. A custom set reads each path from the preferences
        // "Custom Set N Icon_1" to "Icon_13", with "Icons/Standard/icon01" as the default.
        if (PlayerPrefs.GetString("Version", "Standard") == "Standard")
        {
            nm[0] = sprite + "Standard/checkbook";
            nm[1] = sprite + "Standard/credit_card";
            nm[2] = sprite + "Standard/chips";
            nm[3] = sprite + "Standard/ace-of-spades";
            nm[4] = sprite + "Standard/TreasureChest1";
            nm[5] = sprite + "Standard/cash";
            nm[6] = sprite + "Standard/gold_coin";
            nm[7] = sprite + "Standard/icon02";
            nm[8] = sprite + "Standard/dice";
            nm[9] = sprite + "Standard/gem";
            nm[10] = sprite + "Special/icon05";
            nm[11] = sprite + "Special/btn_spin";
            nm[12] = sprite + "Special/Bonus";
        }else
        {
            //the icon_array contains 13 icons
            for (int i = 0; i < 13;i++)
            {
                nm[i] = PlayerPrefs.GetString("Custom Set " + cust_set + " Icon_" + (i + 1).ToString(), "Icons/Standard/icon01");
            }
        }

        //create sprites out of images
        for(int x = 0; x < 13; x++)
        {
            current_icon_array[x] = create_sprite(Resources.Load(nm[x]));
        }
	}

    //create sprite out of texture 2d
    private Sprite create_sprite(Object obj)
    {
        // The loaded object is cast to Texture2D. The sprite takes the bottom-left 128 by 128
        // pixels with its pivot at that corner, so Sprite.Create needs the texture to be at least
        // that large.
        Texture2D tex = (Texture2D)obj;
        return Sprite.Create(tex, new Rect(0.0f, 0.0f, 128.0f, 128.0f), new Vector2(0, 0));
    }
}
