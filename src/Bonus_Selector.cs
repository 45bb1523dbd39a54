/*
 * Runs a roulette over the children of the "Bonus Games" object. A highlight steps from one child
 * Image to the next with a delay that grows at each step. After a random number of steps it stops,
 * waits five seconds and loads the scene named after the child it landed on. Start gathers the
 * children and seeds the state, and Update switches from stepping to loading through the selected
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bonus_Selector : MonoBehaviour
{
    private GameObject[] levels;
    private int num_bonuses;
    private int selections;
    private float timer;
    private float incrementer;
    private float standard_time;
    private bool selected;
    private int index;

    private Color highlighted;
    private Color normal;
    private Color finish;

    public AudioClip blip;
    public AudioClip land;

    //	Start
    void Start()
    {
        num_bonuses = 0;
        foreach (Transform child in GameObject.Find("Bonus Games").transform)
        {
            num_bonuses++;
            
        } 
        Debug.Log("Num bonuses = " + num_bonuses);
        levels = new GameObject[num_bonuses];
        
        int count = 0;

        foreach (Transform child in GameObject.Find("Bonus Games").transform)
        {
            levels[count] = child.gameObject;
            count++;
        }
        // Random.Range with ints leaves out the upper bound, so with 4 bonus games the highlight
        // makes between 8 and 23 steps and passes each game at least twice.
        selections = Random.Range(2 * num_bonuses, 6 * num_bonuses);
        index = 0;
        standard_time = 0.08f;
        timer = standard_time;
        incrementer = 0.02f;
        selected = false;
        highlighted = new Color(1.0f, 0.6f, 0.20784314f);
        normal = new Color(1.0f, 0.79607844f, 0.42352942f);
        finish = new Color(0.09803922f, 0.09803922f, 0.09803922f);
        levels[index].GetComponent<Image>().color = highlighted;
    }

    // Update is called once per frame
    void Update()
    {
        if (!selected)
        {
            // Decrement the timer
            timer -= Time.deltaTime;

            if (timer < 0)
            {
                levels[index].GetComponent<Image>().color = normal;
                // Wraps from the last child back to the first, so the highlight cycles in
                // hierarchy order.
                index = (index + 1) % num_bonuses;
                levels[index].GetComponent<Image>().color = highlighted;
                // Each step waits 0.02 s longer than the one before (0.10, 0.12, 0.14 s and so
                // on), which slows the spin toward its stop.
                standard_time += incrementer;
                timer = standard_time;
                selections -= 1;
                if (selections <= 0)
                {
                    GetComponent<AudioSource>().PlayOneShot(land, 0.5f);
                    levels[index].GetComponent<Image>().color = highlighted;
                    selected = true;
                    // Reused as the five-second pause before the scene load in the selected branch
                    // below.
                    timer = 5.0f;
                }
                else
                {
                    GetComponent<AudioSource>().PlayOneShot(blip, 0.5f);
                }
            }
        }
        if (selected)
        {
            timer -= Time.deltaTime;

            if (timer < 0)
            {
                SceneManager.LoadScene(levels[index].name);
            }
        }
    }
}
