/*
 * Drives the custom icon set editor, painting the current set's saved colours, background and 13
 * icon slots from PlayerPrefs. Start loads each icon category from Resources into sprite lists and
 * removes locked sprites. click_icon or change_background records the target in custom_icon and
 * opens the menu, and load_icons fills up to 32 cells from the list that category selects. A
 * picked cell calls hide_menu(true), which saves the choice for the current set and clears the
 * grid. Sets are numbered 1 to 5, and every key starts with "Custom Set N".
 */
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Customize2 : MonoBehaviour
{
    // Stores the sprites which are loaded obtained from the Icon directory
    public List<Sprite> standard_icon_array;
    public List<Sprite> letters_icon_array;
    public List<Sprite> animals_icon_array;
    public List<Sprite> food_icon_array;
    public List<Sprite> vehicle_icon_array;
    public List<Sprite> special_icon_array;
    public List<Sprite> flags_icon_array;
    public List<Sprite> holiday_icon_array;
    public List<Sprite> download_icon_array;
    public List<Sprite> background_array;

    public Button icon;

    private int page_num;           // Stores the current page being displayed
    private int page_rows;          // The number of rows used for a single page
    private int icons_per_row;      // The number of icons per row
    private int icons_per_page;     // The number of icons displayed per page, equals rows * icons per row

    // Stores the resources loaded from the icon directory
    public UnityEngine.Object[] resource_textures;

    // The game object which stores the custom icon you'll be changing
    private string custom_icon;
    /// <summary>
    /// Name of the sprite last picked in the grid; hide_menu joins it with category to form the
    /// resource path it saves.
    /// </summary>
    public string new_icon;
    /// <summary>
    /// Selects which list curr_list returns and forms the middle of the "Icons/category/name" path.
    /// </summary>
    public string category;

    /// <summary>
    /// Colour given to grid cells past the end of the current list.
    /// </summary>
    public Color blank;

    /// <summary>
    /// Pay table read from the main camera; show_custom_set reads pays[slot - 1, count] for counts
    /// 5 down to 1.
    /// </summary>
    private Pays pays;
    private RectTransform canvas_rec;

    public InputField customsetname;

    private GameObject BG;


    // Initialization
    void Start()
    {
        // Index of the set being edited; next_custom_set and prev_custom_set keep it between 1 and
        // 5.
        int current_set = PlayerPrefs.GetInt("Custom Set", 1);
        print("Custom Set " + current_set);

        // Channels are stored as 0 to 255 and divided by 255 for Color, so the default 100 gives
        // about 0.39.
        int red = PlayerPrefs.GetInt("Custom Set " + current_set + " BG-Red", 100);
        int green = PlayerPrefs.GetInt("Custom Set " + current_set + " BG-Green", 100);
        int blue = PlayerPrefs.GetInt("Custom Set " + current_set + " BG-Blue", 100);
        BG = GameObject.Find("BG");
        BG.GetComponent<Image>().color = new Color(red / 255f, green / 255f, blue / 255f);

        int bg_num = PlayerPrefs.GetInt("Custom Set " + current_set + " BG", 1);
        BG.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Backgrounds/Background_" + bg_num);

        red = PlayerPrefs.GetInt("Custom Set " + current_set + " BG2-Red", 200);
        green = PlayerPrefs.GetInt("Custom Set " + current_set + " BG2-Green", 200);
        blue = PlayerPrefs.GetInt("Custom Set " + current_set + " BG2-Blue", 200);
        GameObject.Find("Background").GetComponent<Image>().color = new Color(red / 255f, green / 255f, blue / 255f);

        customsetname = GameObject.Find("CustomSetName").GetComponent<InputField>();

        pays = Camera.main.GetComponent<Pays>();

        page_rows = 4;
        icons_per_row = 8;
        // 4 rows of 8 give 32 cells per page, and load_icons and next_page both page by this
        // count.
        icons_per_page = page_rows * icons_per_row;
        custom_icon = string.Empty;
        canvas_rec = gameObject.GetComponent<RectTransform>();

        // Clear and hide the icon menu since it's not needed at start
        hide_menu(false);

        // fill_array appends to the given list, so any sprites the list already holds stay in
        // front of those loaded from Icons/<category>.
        standard_icon_array = fill_array(standard_icon_array, "Standard");
        letters_icon_array = fill_array(letters_icon_array, "Letters");
        animals_icon_array = fill_array(animals_icon_array, "Animals");
        food_icon_array = fill_array(food_icon_array, "Food");
        vehicle_icon_array = fill_array(vehicle_icon_array, "Vehicles");
        special_icon_array = fill_array(special_icon_array, "Special");
        flags_icon_array = fill_array(flags_icon_array, "Flags");
        holiday_icon_array = fill_array(holiday_icon_array, "Holidays");

        // Remove locked icons from all other icons
        standard_icon_array = remove_locked(standard_icon_array, "Emoji");
        standard_icon_array = remove_locked(standard_icon_array, "Sports");
        standard_icon_array = remove_locked(standard_icon_array, "Hat");
        // The name test is a substring match, so "Hat" sprites leave both the standard and holiday
        // lists unless "Hat_Icons_Unlocked" holds something other than "No".
        holiday_icon_array = remove_locked(holiday_icon_array, "Hat");
        animals_icon_array = remove_locked(animals_icon_array, "Penguin");
        flags_icon_array = remove_locked(flags_icon_array, "Flag");
        letters_icon_array = remove_locked(letters_icon_array, "Red");
        letters_icon_array = remove_locked(letters_icon_array, "Blue");
        letters_icon_array = remove_locked(letters_icon_array, "Orange");
        letters_icon_array = remove_locked(letters_icon_array, "Yellow");
        letters_icon_array = remove_locked(letters_icon_array, "Purple");
        letters_icon_array = remove_locked(letters_icon_array, "Green");

        // Every set falls back to the name "Custom Set N" until it is renamed.
        customsetname.text = PlayerPrefs.GetString("Custom Set " + current_set + " Name", "Custom Set " + current_set);
        // Passing true writes the pay text under the first ten slots; the set switchers pass false
        // and leave that text as it is.
        show_custom_set(current_set, true);
    }

    /// <summary>
    /// Repaints both background colours and all 13 icon slots of the given set. Each slot Icon_i
    /// reads its resource path from "Custom Set N Icon_i" and falls back to the standard icon01
    /// path.
    /// </summary>
    void show_custom_set(int cust_set, bool show_pays)
    {
        int red = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Red", 100);
        int green = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Green", 100);
        int blue = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Blue", 100);
        GameObject.Find("BG").GetComponent<Image>().color = new Color(red / 255f, green / 255f, blue / 255f);

        red = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Red", 200);
        green = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Green", 200);
        blue = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Blue", 200);
        GameObject.Find("Background").GetComponent<Image>().color = new Color(red / 255f, green / 255f, blue / 255f);

        for (int i = 1; i < 14; i++)
        {
            string icon_name = "Icon_" + i.ToString();
            string default_name = PlayerPrefs.GetString("Custom Set " + cust_set + " " + icon_name, "Icons/Standard/icon01");
            GameObject current_icon = GameObject.Find(icon_name);
            current_icon.GetComponent<Image>().sprite = create_sprite(Resources.Load(default_name));
            if (show_pays && i < 11)
            {
                foreach (Transform child in current_icon.transform)
                {
                    if (child.name == "Text")
                    {
                        string new_text = string.Empty;
                        // Lines run from 5 down to 1 and skip counts with zero pay. Pays of 100
                        // for 5 and 10 for 3 give "5-100" then "3-10", with the amounts in gray
                        // rich text.
                        for (int j = 5; j > 0; j--)
                        {
                            if (pays.pays[i - 1, j] != 0)
                            {
                                new_text += (j).ToString() + "-<color=gray>" + pays.pays[i - 1, j] + "</color>";
                                new_text += "\n";
                            }
                        }
                        child.GetComponent<Text>().text = new_text;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Casts the asset to Texture2D and cuts a 128 by 128 sprite from its bottom-left corner, with
    /// the pivot at that corner.
    /// </summary>
    Sprite create_sprite(UnityEngine.Object obj)
    {
        Texture2D new_icon = (Texture2D)obj;
        return Sprite.Create(new_icon, new Rect(0, 0, 128, 128), new Vector2(0, 0));
    }

    // Update
    void Update()
    {

    }

    /// <summary>
    /// Loads every asset under Icons/&lt;cat&gt; and turns each into a sprite named after its
    /// asset; that name is what remove_locked tests and what grid cells and hide_menu later use.
    /// </summary>
    List<Sprite> fill_array(List<Sprite> list, string cat)
    {
        resource_textures = null;
        resource_textures = Resources.LoadAll("Icons/" + cat);
        foreach (UnityEngine.Object resource in resource_textures)
        {
            Sprite add = create_sprite(resource);
            add.name = resource.name;
            list.Add(add);
        }

        return list;
    }

    public void change_background()
    {
        // Backgrounds selects background_array, and load_icons then shows the background header
        // instead of the category buttons.
        category = "Backgrounds";
        page_num = 0;
        show_menu();
        load_icons();
        // Set after the menu opens so that the next pick saves under the "BG" key rather than an
        // icon slot.
        custom_icon = "BG";
        print(custom_icon);
    }

    public void change_category(string cat)
    {
        category = cat;
        page_num = 0;
        // Clears the previous category's cells before the new page is built; custom_icon is left
        // alone so the slot being edited stays the target.
        hide_menu(false);
        show_menu();
        load_icons();
    }

    // Called when icon is clicked, it instantiates the icon in a new loocation and then loads the icon array and activates the gameObject
    public void click_icon(string str)
    {
        // Every slot opens on the first page of the standard icons. str is the slot's GameObject
        // name, which hide_menu uses both in the saved key and to find the slot again.
        category = "Standard";
        page_num = 0;
        show_menu();
        load_icons();
        custom_icon = str;
        print(custom_icon);
    }

    // Load the icons and attach the corresponding sprite and button script
    void load_icons()
    {
        if (page_num < 0)
        {
            return;
        }

        List<Sprite> list = curr_list();
        // Background browsing hides the category buttons and shows its own header; icon browsing
        // does the reverse.
        if (category != "Backgrounds")
        {
            change_button("Background_Icons_Header", false);
            foreach(Transform child in GameObject.Find("Icon_Categories").transform)
            {
                change_button(child.name, true);
            }
        }
        else
        {
            change_button("Background_Icons_Header", true);
            foreach (Transform child in GameObject.Find("Icon_Categories").transform)
            {
                change_button(child.name, false);
            }
        }

        print("Array Length = " + list.Count);

        // Cells cover the 32 list indices from page_num * 32 on, filling Row 1 to Row 4 eight at a
        // time. For a list of 37 on page 1, indices 32 to 36 are shown and three blank cells close
        // the row at 40. Because 40 >= 37 the loop stops there, leaving Rows 2 to 4 empty.
        int current_num = page_num * icons_per_page;
        int current_row = 1;

        for (int i = page_num*icons_per_page; i < (page_num+1)*icons_per_page; i++)
        {
            Button temp_icon = Instantiate(icon);
            temp_icon.GetComponent<Button>().transform.SetParent(GameObject.Find("Row " + current_row).transform);
            // Sets the scale back to one after reparenting, since SetParent keeps world scale by
            // default.
            temp_icon.transform.localScale = new Vector3(1, 1, 1);

            Vector3 position = new Vector3(0, 0, 1);
            temp_icon.GetComponent<RectTransform>().anchoredPosition3D = position;
            if (current_num < list.Count)
            {
                temp_icon.GetComponent<Image>().sprite = list[i];
                temp_icon.name = list[i].name;
            }
            else
            {
                // Cells past the end of the list get the blank colour, and their pick script and
                // Button are turned off, so clicking them does nothing.
                temp_icon.GetComponent<Image>().color = blank;
                temp_icon.GetComponent<Customize_pick>().enabled = false;
                temp_icon.GetComponent<Button>().enabled = false;
                temp_icon.name = "Null";
            }

            current_num++;
            if (current_num % icons_per_row == 0)
            {
                current_row++;
                if (current_num >= list.Count)
                {
                    print(current_num);
                    break;
                }
            }
        }
    }

    // Destroy the icons currently in the canvas and hide the menu
    public void hide_menu(bool update)
    {
        // With update true, the picked sprite is saved for the current set before the grid is
        // cleared. A background pick stores only the number after "Background_", so "Background_7"
        // saves 7 under the set's BG key. An icon pick stores the full path, such as
        // "Icons/Animals/" plus the name, under the slot's key.
        if (update)
        {
            string new_icon_str = "Icons/" + category + "/" + new_icon;
            if (custom_icon == "BG")
                PlayerPrefs.SetInt("Custom Set " + PlayerPrefs.GetInt("Custom Set", 1) + " BG", int.Parse(new_icon.Substring("Background_".Length)));
            else
                PlayerPrefs.SetString("Custom Set " + PlayerPrefs.GetInt("Custom Set", 1) + " " + custom_icon, new_icon_str);
            print(custom_icon + " becomes " + new_icon_str);
            // The slot is found again by the name recorded in custom_icon, and its image changes
            // at once.
            GameObject slot = GameObject.Find(custom_icon);
            slot.GetComponent<Image>().sprite = create_sprite(Resources.Load(new_icon_str));
        }
        // Destroy takes effect at the end of the frame, so cells built right after this call sit
        // beside the old ones until then.
        for (int j = 1; j < page_rows + 1; j++)
        {
            foreach (Transform child in GameObject.Find("Row " + j).transform)
            {
                Destroy(child.gameObject);
            }
        }
        // Menu panels are only hidden, not destroyed; show_menu turns the same tagged components
        // back on.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Menu"))
        {
            i.GetComponent<Image>().enabled = false;
        }
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("MenuText"))
        {
            i.GetComponent<Text>().enabled = false;
        }
    }

    void show_menu()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Menu"))
        {
            i.GetComponent<Image>().enabled = true;
        }
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("MenuText"))
        {
            i.GetComponent<Text>().enabled = true;
        }
    }

    /// <summary>
    /// Shows or hides a button's Image and the Text on each of its direct children.
    /// </summary>
    void change_button(string but, bool show)
    {
        GameObject go = GameObject.Find(but);
        go.GetComponent<Image>().enabled = show;
        foreach (Transform child in go.transform)
        {
            child.GetComponent<Text>().enabled = show;
        }
    }

    public void prev_page()
    {
        if (page_num <= 0)
        {
            return;
        }
        page_num--;
        hide_menu(false);
        show_menu();
        load_icons();
    }

    public void next_page()
    {
        // Paging is blocked once the list ends within or at the current page's end.
        if (curr_list().Count <= (page_num+1) * icons_per_page)
        {
            return;
        }
        // With 40 sprites, page 0 can advance because 40 > 32, but page 1 cannot because 40 <= 64.
        page_num++;
        hide_menu(false);
        show_menu();
        load_icons();
    }

    // Remove locked icons from a list (such as "standard")
    List<Sprite> remove_locked(List<Sprite> list, string type)
    {
        // Walks backward so RemoveAt does not shift items not yet checked. An item is dropped only
        // while the unlock key for this type is missing or "No" and the item's name contains the
        // type text.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (PlayerPrefs.GetString(type + "_Icons_Unlocked", "No") =="No" && list[i].name.Contains(type))
            {
                list.RemoveAt(i);
            }
        }

        return list;
    }

    /// <summary>
    /// Any category not listed here, including an empty one, falls back to the standard list.
    /// </summary>
    List<Sprite> curr_list()
    {
        if (category == "Standard")
        {
            return standard_icon_array;
        }
        else if (category == "Letters")
        {
            return letters_icon_array;
        }
        else if (category == "Animals")
        {
            return animals_icon_array;
        }
        else if (category == "Food")
        {
            return food_icon_array;
        }
        else if (category == "Backgrounds")
        {
            return background_array;
        }
        else if (category == "Vehicles")
        {
            return vehicle_icon_array;
        }
        else if (category == "Special")
        {
            return special_icon_array;
        }
        else if (category == "Flags")
        {
            return flags_icon_array;
        }
        else if (category == "Holidays")
        {
            return holiday_icon_array;
        }
        else
        {
            return standard_icon_array;
        }
    }

    public void next_custom_set()
    {
        int cust_set = PlayerPrefs.GetInt("Custom Set", 1);
        cust_set++;
        // Wraps from 5 to 1. show_custom_set does not set the background sprite, so that sprite is
        // loaded from the set's BG key afterwards.
        if (cust_set > 5)
        {
            cust_set = 1;
        }
        PlayerPrefs.SetInt("Custom Set", cust_set);
        customsetname.text = PlayerPrefs.GetString("Custom Set " + cust_set + " Name", "Custom Set " + cust_set);
        show_custom_set(cust_set, false);
        print("Custom Set " + cust_set);
        int bg_num = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG", 1);
        BG.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Backgrounds/Background_" + bg_num);
    }

    public void prev_custom_set()
    {
        int cust_set = PlayerPrefs.GetInt("Custom Set", 1);
        cust_set--;
        // Wraps from 1 back to 5; the rest mirrors next_custom_set.
        if (cust_set < 1)
        {
            cust_set = 5;
        }
        PlayerPrefs.SetInt("Custom Set", cust_set);
        customsetname.text = PlayerPrefs.GetString("Custom Set " + cust_set + " Name", "Custom Set " + cust_set);
        show_custom_set(cust_set, false);
        print("Custom Set " + cust_set);
        int bg_num = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG", 1);
        BG.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Backgrounds/Background_" + bg_num);
    }

    public void change_set_name()
    {
        int cust_set = PlayerPrefs.GetInt("Custom Set", 1);
        // Saves whatever the field holds for the current set; once the key exists, even an empty
        // name is returned instead of the "Custom Set N" default.
        PlayerPrefs.SetString("Custom Set " + cust_set + " Name", customsetname.text);
        print("set name changed");
    }
}
