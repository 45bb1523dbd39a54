/*
 * Holds texture sets: Start loads the thirteen standard icons from Resources, and the custom set
 * is filled either from saved resource paths or one icon at a time from URLs by the assign_texture
 * coroutine. custom_load_complete tells callers the custom set is ready; assign_texture sets it
 * only after num_loads counts thirteen loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Textures : MonoBehaviour 
{
	public Texture blue_empty;
	public Texture Pickem_Card;
	public Texture Pickem_Card_2;

	public Texture[] icon_set_family = new Texture[13];
	public Texture[] icon_set_standard = new Texture[13];
	public Texture[] icon_set_dragon = new Texture[13];
	public Texture[] icon_set_custom = new Texture[13];    //Custom Set
		
	public Texture pay_lines;
	public Texture background;
	public Texture felt_background;

	public bool custom_load_complete;
	private int num_loads;

	void Start () 
	{
		Screen.autorotateToPortrait = true;
		Screen.orientation = ScreenOrientation.AutoRotation;
		initiate_standard_set();
		if(SceneManager.GetActiveScene().name == "Customize" || SceneManager.GetActiveScene().name == "Customize2")
		{
			return;
		}
	}

	public void initiate()
	{
	}

	// Update is called once per frame
	void Update () 
	{
	
	}


	/// <summary>
	/// Run as a coroutine, it yields until the download finishes; the url "Default" copies the
	/// standard icon for that slot instead of the downloaded texture.
	/// </summary>
	public IEnumerator assign_texture(string url, int icon)
	{
		print (url);
		using WWW www = new WWW(url);
		yield return www;
		if(url == "Default")
		{
			icon_set_custom[icon] = icon_set_standard[icon];
			num_loads += 1;
			if(num_loads >= 13)
				custom_load_complete = true;
		}
		else
		{
			icon_set_custom[icon] = www.texture;
			print("Load Complete");
			num_loads += 1;
			if(num_loads >= 13)
			{
				custom_load_complete = true;
				print("All Complete");
			}
		}
	}

	public void initialize_custom_set()
	{
		// Saved keys run Icon_1..Icon_13 while slots run 0..12; an unset key falls back to the
		// standard icon01 resource.
		for(int i = 1; i < 14; i++)
		{
			string icon_name = "Icon_" + i.ToString();
			string path = PlayerPrefs.GetString("Custom " + icon_name, "Icons/Standard/icon01");
			icon_set_custom[i - 1] = (Texture2D)Resources.Load(path);
		}
		custom_load_complete = true;
	}

	public void initiate_standard_set()
	{ 
		string folder = "Icons/";
		string[] paths = new string[13];
		paths[0] = folder + "Standard/checkbook";
		paths[1] = folder + "Standard/credit_card";
		paths[2] = folder + "Standard/chips";
		paths[3] = folder + "Standard/ace-of-spades";
		paths[4] = folder + "Standard/TreasureChest1";
		paths[5] = folder + "Standard/cash";
		paths[6] = folder + "Standard/gold_coin";
		paths[7] = folder + "Standard/icon02";
		paths[8] = folder + "Standard/dice";
		paths[9] = folder + "Standard/gem";
		paths[10] = folder + "Standard/icon05";
		paths[11] = folder + "Standard/btn_spin";
		paths[12] = folder + "Standard/Bonus";

		// Resources.Load returns null for a path it cannot find, leaving that slot empty.
		for(int i = 0; i < 13; i++)
		{
			icon_set_standard[i] = (Texture2D)Resources.Load(paths[i]);
		}
	}
}
