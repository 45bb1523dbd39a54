/*
 * Builds a shop of icon sets, creating one card per set from the store_object prefab with a cover
 * sprite, a label and a buy button in row 1 or 2. Prices and cover paths are held in two
 * dictionaries keyed by set name, and both must be filled before the cards are built. Each set's
 * sprites come from loading a Resources folder and keeping only the textures whose names contain
 * the set name. Buying spends the PlayerPrefs "Credits" balance and records
 * "<set>_Icons_Unlocked", which later Start runs read to show the set as bought. Previewing fills
 * the preview rows with a set's sprites, and hide_preview clears them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Icon_Store : MonoBehaviour
{
    /// <summary>
    /// This is the balance label; in buy_icon_set a local variable with the same name shadows it,
    /// so the label is reached there through this.
    /// </summary>
    private GameObject credits;
    Dictionary<string,int> costs;
    Dictionary<string, string> cover_picture_paths;
    public GameObject store_object;
    /// <summary>
    /// Every fill_array call overwrites this, so it holds only the last folder loaded.
    /// </summary>
    public Object[] resource_textures;
    private GameObject preview_bg;

    /// <summary>
    /// Each list holds one set's sprites after Start, and get_icon_list maps a set name to its
    /// list.
    /// </summary>
    private List<Sprite> emoji_icon_list = new List<Sprite>();
    private List<Sprite> penguin_icon_list = new List<Sprite>();
    private List<Sprite> flag_icon_list = new List<Sprite>();
    private List<Sprite> blue_letter_icon_list = new List<Sprite>();
    private List<Sprite> red_letter_icon_list = new List<Sprite>();
    private List<Sprite> green_letter_icon_list = new List<Sprite>();
    private List<Sprite> orange_letter_icon_list = new List<Sprite>();
    private List<Sprite> purple_letter_icon_list = new List<Sprite>();
    private List<Sprite> sports_icon_list = new List<Sprite>();
    private List<Sprite> hat_icon_list = new List<Sprite>();

    // Use this for initialization
    void Start ()
    {
        costs = new Dictionary<string, int>();
        cover_picture_paths = new Dictionary<string, string>();
        preview_bg = GameObject.Find("Preview-BG");

        // At startup this hides the preview and empties its rows, so it depends on preview_bg
        // being found on the line above.
        hide_preview();

        // create_store_object looks up both dictionaries by set name, so they must be filled first
        // or the lookup throws KeyNotFoundException.
        initialize_costs();
        initialize_paths();

        create_store_object("Emoji", 1);
        create_store_object("Penguin", 1);
        create_store_object("Flag", 1);
        create_store_object("Sports", 1);
        create_store_object("Hat", 1);
        create_store_object("Red", 2);
        create_store_object("Blue", 2);
        create_store_object("Orange", 2);
        create_store_object("Green", 2);
        create_store_object("Purple", 2);

        // Several sets share one folder; for example, all the letter colours load "Letters", and
        // keep_locked then keeps only the sprites whose names contain that colour.
        emoji_icon_list = fill_array(emoji_icon_list, "Standard");
        emoji_icon_list = keep_locked(emoji_icon_list, "Emoji");

        penguin_icon_list = fill_array(penguin_icon_list, "Animals");
        penguin_icon_list = keep_locked(penguin_icon_list, "Penguin");

        flag_icon_list = fill_array(flag_icon_list, "Flags");
        flag_icon_list = keep_locked(flag_icon_list, "Flag");

        blue_letter_icon_list = fill_array(blue_letter_icon_list, "Letters");
        blue_letter_icon_list = keep_locked(blue_letter_icon_list, "Blue");

        red_letter_icon_list = fill_array(red_letter_icon_list, "Letters");
        red_letter_icon_list = keep_locked(red_letter_icon_list, "Red");

        green_letter_icon_list = fill_array(green_letter_icon_list, "Letters");
        green_letter_icon_list = keep_locked(green_letter_icon_list, "Green");

        orange_letter_icon_list = fill_array(orange_letter_icon_list, "Letters");
        orange_letter_icon_list = keep_locked(orange_letter_icon_list, "Orange");

        purple_letter_icon_list = fill_array(purple_letter_icon_list, "Letters");
        purple_letter_icon_list = keep_locked(purple_letter_icon_list, "Purple");

        sports_icon_list = fill_array(sports_icon_list, "Standard");
        sports_icon_list = keep_locked(sports_icon_list, "Sports");

        hat_icon_list = fill_array(hat_icon_list, "Standard");
        hat_icon_list = keep_locked(hat_icon_list, "Hat");

        credits = GameObject.Find("Credits");
        // The saved balance is shown, or 2500 when no balance has been saved.
        credits.GetComponent<Text>().text = "Credits: " + PlayerPrefs.GetInt("Credits", 2500).ToString();
    }
	
	// Update is called once per frame
	void Update () {}

    public void preview_icon_set(string set)
    {
        preview_bg.GetComponent<Image>().enabled = true;
        foreach(Transform t in preview_bg.transform)
        {
            if(t.name == "Close-Preview")
            {
                t.GetComponent<Image>().enabled = true;
                t.GetChild(0).GetComponent<Text>().enabled = true;
            }
        }

        // i counts icons within the current row and row selects the "Preview Row N" object; after
        // every 8 icons a new row starts, so 11 icons put 8 in row 1 and 3 in row 2.
        int i = 0;
        int row = 1;
        int max_row = 8;

        foreach(Sprite spr in get_icon_list(set))
        {
            // The objects created here stay until hide_preview destroys the children of the
            // preview rows.
            GameObject obj = new GameObject();
            obj.AddComponent<Image>();
            obj.GetComponent<Image>().sprite = spr;
            obj.transform.SetParent(GameObject.Find("Preview Row " + row.ToString()).transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.name = "Object " + i.ToString();

            i++;
            if (i >= max_row)
            {
                row++;
                i = 0;
            }
        }

        // Pads the current row with transparent images up to 8 so it keeps the layout of a full
        // row; after 11 icons, 5 blanks follow in row 2, and when the count is a multiple of 8 a
        // whole row of blanks is added to the next row.
        for(; i < max_row; i++)
        {
            GameObject obj = new GameObject();
            obj.AddComponent<Image>();
            obj.GetComponent<Image>().color = new Color(0,0,0,0);
            obj.transform.SetParent(GameObject.Find("Preview Row " + row.ToString()).transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.name = "Object " + i.ToString();
        }
    }

    public void hide_preview()
    {
        preview_bg.GetComponent<Image>().enabled = false;
        foreach(Transform t in preview_bg.transform)
        {
            if(t.name == "Close-Preview")
            {
                t.GetComponent<Image>().enabled = false;
                t.GetChild(0).GetComponent<Text>().enabled = false;
            }
        }

        // Destroys every child of preview rows 1 to 4; Destroy takes effect at the end of the
        // frame.
        for(int row = 1; row <5; row++)
        {
            foreach(Transform t in GameObject.Find("Preview Row " + row.ToString()).transform)
            {
                Destroy(t.gameObject);
            }
        }
    }

    public void buy_icon_set(string set)
    {
        // This defaults to 0, so a player with no saved balance cannot afford any set.
        int credits = PlayerPrefs.GetInt("Credits", 0);

        print(set);

        // costs[set] throws for a set with no price, and with too few credits the method returns
        // with nothing changed.
        if (credits < costs[set])
            return;

        credits -= costs[set];
        PlayerPrefs.SetInt("Credits", credits);

        GameObject button = null;
        // Finds the card by its GameObject name, which create_store_object set to the set name,
        // and takes its child named "Buy".
        foreach(Transform t in GameObject.Find(set).transform)
        {
            if(t.name == "Buy")
            {
                button = t.gameObject;
            }
        }

        button.GetComponent<Button>().enabled = false;
        change_button_text(button, "Bought");
        this.credits.GetComponent<Text>().text = "Credits: " + credits.ToString();

        // create_store_object treats any value other than "No" as bought the next time the shop is
        // built.
        PlayerPrefs.SetString(set + "_Icons_Unlocked", "Yes");
    }

    /// <summary>
    /// Sets the Text of every direct child, so each child of the button needs a Text component.
    /// </summary>
    void change_button_text(GameObject but, string txt)
    {
        foreach (Transform t in but.transform)
        {
            t.gameObject.GetComponent<Text>().text = txt;
        }
    }

    void initialize_costs()
    {
        costs["Penguin"] = 100000;
        costs["Emoji"] = 20000;
        costs["Flag"] = 35000;
        costs["Red"] = 10000;
        costs["Blue"] = 10000;
        costs["Green"] = 10000;
        costs["Yellow"] = 10000;
        costs["Purple"] = 10000;
        costs["Orange"] = 10000;
        costs["Sports"] = 30000;
        costs["Hat"] = 25000;
    }

    void initialize_paths()
    {
        cover_picture_paths["Emoji"] = "Icons/Standard/Emoji-Smile-Teeth";
        cover_picture_paths["Penguin"] = "Icons/Animals/Penguin-Drunk";
        cover_picture_paths["Flag"] = "Icons/Flags/Flag-Wales";
        cover_picture_paths["Red"] = "Icons/Letters/A-Red";
        cover_picture_paths["Blue"] = "Icons/Letters/A-Blue";
        cover_picture_paths["Green"] = "Icons/Letters/A-Green";
        cover_picture_paths["Yellow"] = "Icons/Letters/A-Yellow";
        cover_picture_paths["Orange"] = "Icons/Letters/A-Orange";
        cover_picture_paths["Purple"] = "Icons/Letters/A-Purple";
        cover_picture_paths["Sports"] = "Icons/Standard/Sports-Baseball";
        cover_picture_paths["Hat"] = "Icons/Standard/Hat-Purple";
    }

    /// <summary>
    /// Removes in place every sprite whose name does not contain type, using a case-sensitive
    /// match, and returns the same list; walking backwards keeps RemoveAt from shifting entries
    /// that are still to be checked.
    /// </summary>
    List<Sprite> keep_locked(List<Sprite> list, string type)
    {
        for (int i = (list.Count - 1); i >= 0; i--)
        {
            if (!list[i].name.Contains(type))
            {
                list.RemoveAt(i);
            }

        }

        return list;
    }
    
    /// <summary>
    /// Loads every asset under Resources/Icons/&lt;cat&gt;, turns each into a sprite named after
    /// the asset, appends it to the list and returns that list.
    /// </summary>
    List<Sprite> fill_array(List<Sprite> list, string cat)
    {
        resource_textures = null;

        resource_textures = Resources.LoadAll("Icons/" + cat);

        foreach (Object tx in resource_textures)
        {
            Sprite spr = create_sprite(tx);
            spr.name = tx.name;
            list.Add(spr);
        }

        return list;
    }

    void create_store_object(string nm, int row)
    {
        var icon_set = Instantiate(store_object);
        icon_set.name = nm;
        icon_set.transform.SetParent(GameObject.Find("Row " + row.ToString()).transform);
        icon_set.transform.localScale = new Vector3(1, 1, 1);

        foreach (Transform t in icon_set.transform)
        {
            if (t.name == "Icon")
            {
                t.GetComponent<Image>().sprite = create_sprite(Resources.Load(cover_picture_paths[nm]));
                // Both listeners call the Icon_Store on the main camera and capture nm, so each
                // card acts on its own set.
                t.GetComponent<Button>().onClick.AddListener(() => Camera.main.GetComponent<Icon_Store>().preview_icon_set(nm));
            }

            if (t.name == "Buy")
            {
                // A set already bought gets a disabled button labelled "Bought" and no purchase
                // listener.
                if (PlayerPrefs.GetString(nm + "_Icons_Unlocked", "No") != "No")
                {
                    t.GetComponent<Button>().enabled = false;
                    change_button_text(t.gameObject, "Bought");
                }
                else
                {
                    change_button_text(t.gameObject, "Buy - " + costs[icon_set.name]);
                    t.GetComponent<Button>().onClick.AddListener(() => Camera.main.GetComponent<Icon_Store>().buy_icon_set(nm));
                }
            }

            if (t.name == "Text")
            {
                t.GetComponent<Text>().text = nm + " Icon Set";
            }
        }
        
    }

    /// <summary>
    /// Cuts a fixed 128 by 128 region from the lower-left corner of the texture with a bottom-left
    /// pivot; the cast throws if the asset is not a Texture2D.
    /// </summary>
    Sprite create_sprite(Object obj)
    {
        var tex = (Texture2D)obj;
        return Sprite.Create(tex, new Rect(0.0f, 0.0f, 128, 128), new Vector2(0, 0));
    }

    /// <summary>
    /// Any name not listed falls back to the emoji list.
    /// </summary>
    List<Sprite> get_icon_list(string nm)
    {
        switch (nm)
        {
            case "Emoji": return emoji_icon_list;
            case "Penguin": return penguin_icon_list;
            case "Flag": return flag_icon_list;
            case "Blue": return blue_letter_icon_list;
            case "Red": return red_letter_icon_list;
            case "Green": return green_letter_icon_list;
            case "Purple": return purple_letter_icon_list;
            case "Orange": return orange_letter_icon_list;
            case "Sports": return sports_icon_list;
            case "Hat": return hat_icon_list;
            default: return emoji_icon_list;
        }
    }
}
