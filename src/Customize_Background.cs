/*
 * Edits the background of the current custom set. It steps the BG image through numbered
 * background sprites and sets the BG and BG2 colours from two groups of red, green and blue
 * sliders. Each change is saved at once under the set's "Custom Set N" keys. Start reads the set
 * number and saved values once, so it must run before any slider or button handler uses cust_set
 * or the found objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class Customize_Background : MonoBehaviour {

    /// <summary>
    /// The first three sliders drive BG, and the second three drive BG2.
    /// </summary>
    GameObject red_slider;
    GameObject blue_slider;
    GameObject green_slider;
    GameObject BG;
    GameObject BG2;

    GameObject red_slider2;
    GameObject blue_slider2;
    GameObject green_slider2;

    int cust_set;

    int bg_num;
    /// <summary>
    /// Background sprites are numbered from 1 up to this count, and next_bg and prev_bg wrap within
    /// that range.
    /// </summary>
    int backgrounds = 9;

    // Use this for initialization
    void Start () {

        BG = GameObject.Find("BG");
        BG2 = GameObject.Find("BG2");

        cust_set = PlayerPrefs.GetInt("Custom Set", 1);

        bg_num = PlayerPrefs.GetInt("Custom Set " + cust_set + " BG", 1);
        BG.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Backgrounds/Background_" + bg_num);

        red_slider = GameObject.Find("Red_Slider");
        blue_slider = GameObject.Find("Blue_Slider");
        green_slider = GameObject.Find("Green_Slider");

        red_slider2 = GameObject.Find("Red_Slider2");
        blue_slider2 = GameObject.Find("Blue_Slider2");
        green_slider2 = GameObject.Find("Green_Slider2");

        // set_color takes red, blue and green in that order, and the defaults of 100 and 200 match
        // those used by Customize2.
        set_color(BG, PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Red", 100), PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Blue", 100), PlayerPrefs.GetInt("Custom Set " + cust_set + " BG-Green", 100));
        set_color(BG2, PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Red", 200), PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Blue", 200), PlayerPrefs.GetInt("Custom Set " + cust_set + " BG2-Green", 200));
    }

    // Update is called once per frame
    void Update () {
	}

    Sprite create_sprite(UnityEngine.Object obj)
    {
        Texture2D new_icon = (Texture2D)obj;
        return Sprite.Create(new_icon, new Rect(0, 0, 1600, 900), new Vector2(0, 0));
    }

    public void next_bg()
    {
        // Advances and wraps from 9 to 1, then saves the number so that Customize2 shows the same
        // background.
        bg_num++;
        if (bg_num > backgrounds)
        {
            bg_num = 1;
        }
        BG.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Backgrounds/Background_" + bg_num);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG", bg_num);
    }

    public void prev_bg()
    {
        // Steps back, wrapping from 1 to 9.
        bg_num--;
        if (bg_num < 1)
        {
            bg_num = backgrounds;
        }
        BG.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Backgrounds/Background_" + bg_num);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG", bg_num);
    }

    /// <summary>
    /// Applies the colour to the object and moves the matching sliders to it; an object whose name
    /// contains "2" uses the second group of sliders.
    /// </summary>
    void set_color(GameObject go, int red, int blue, int green)
    {
        bool high = true;
        if (go.name.Contains("2"))
        {
            high = false;
        }
        Color color = new Color(red / 255f, green / 255f, blue / 255f);
        go.GetComponent<Image>().color = color;
        if (high)
        {
            red_slider.GetComponent<Slider>().value = red;
            blue_slider.GetComponent<Slider>().value = blue;
            green_slider.GetComponent<Slider>().value = green;
        }
        else
        {
            red_slider2.GetComponent<Slider>().value = red;
            blue_slider2.GetComponent<Slider>().value = blue;
            green_slider2.GetComponent<Slider>().value = green;
        }
    }

    public void update_bg_color()
    {
        // Slider values are truncated to ints before saving, so 127.6 stores 127 and gives a
        // channel of 127 / 255, about 0.498.
        int red = (int)red_slider.GetComponent<Slider>().value;
        int blue = (int)blue_slider.GetComponent<Slider>().value;
        int green = (int)green_slider.GetComponent<Slider>().value;
        Color new_background_color = new Color(red / 255f, green / 255f, blue / 255f);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG-Red", red);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG-Blue", blue);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG-Green", green);

        BG.GetComponent<Image>().color = new_background_color;
    }

    public void update_bg_color_2()
    {
        // Same as update_bg_color, but for BG2 and the BG2 keys.
        int red = (int)red_slider2.GetComponent<Slider>().value;
        int blue = (int)blue_slider2.GetComponent<Slider>().value;
        int green = (int)green_slider2.GetComponent<Slider>().value;
        Color new_background_color = new Color(red / 255f, green / 255f, blue / 255f);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG2-Red", red);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG2-Blue", blue);
        PlayerPrefs.SetInt("Custom Set " + cust_set + " BG2-Green", green);

        BG2.GetComponent<Image>().color = new_background_color;
    }

}
