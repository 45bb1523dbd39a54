/*
 * Plays named clips one-shot through this object's AudioSource, each at the volume saved in
 * PlayerPrefs under "Volume", or 1 when unset. Callers choose a clip by calling its matching play
 * method.
 */
using UnityEngine;

public class Sounds : MonoBehaviour 
{
	public AudioClip win;
	public AudioClip blip;
	public AudioClip drum_roll;
	public AudioClip buzzer;
	public AudioClip bonus_1_2;
	public AudioClip bonus_3;
	public AudioClip play_slot;
	public AudioClip spin_tick;
	public AudioClip buzzer_short;

	void Start () 
	{

	}

	void Update () 
	{
	
	}

	public void play_win_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(win, PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_blip_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(blip, PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_drum_roll_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(drum_roll, PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_buzzer_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(buzzer, PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_bonus_1_2_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(bonus_1_2, PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_bonus_3_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(bonus_3, PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_play_slot_sound()
	{
		// This clip plays at a tenth of the saved volume, e.g. 0.05 when Volume is 0.5.
		GetComponent<AudioSource>().PlayOneShot(play_slot, .1f * PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_spin_tick_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(spin_tick, PlayerPrefs.GetFloat("Volume", 1));
	}

	public void play_buzzer_short_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(buzzer_short, PlayerPrefs.GetFloat("Volume", 1));
	}
}
