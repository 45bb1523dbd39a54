/*
 * Turns a card a half turn about its vertical axis when clicked, swapping its texture between the
 * back loaded from Resources and the assigned face at the quarter-turn mark. flip_card starts the
 * spin, and Update advances it each frame until the tracked angle reaches 180 degrees.
 */
using UnityEngine;

public class Cards : MonoBehaviour {

    private float rot_angle;
    private float rot_speed;

    public bool rotate;

    private Texture card_back;
    public Texture card_face;

    public bool flipped;

	// Use this for initialization
	public void Start () {

        rot_angle = 0f;

        // Starts negative because flip_card negates it before each spin, so the first flip turns
        // at +100 degrees per second and each later flip turns the opposite way.
        rot_speed = -100f;
        rotate = false;
        flipped = false;

        Debug.Log("Test - " + name);

        card_back = Resources.Load<Texture>("Cards/card_back");
    }
	
	// Update is called once per frame
	void Update () {
	
        if (rotate && rot_angle < 180f ) {
            transform.Rotate(rot_speed * Vector3.up * Time.deltaTime);

            // The absolute value keeps the angle counting up whichever way the card spins.
            rot_angle += Mathf.Abs(rot_speed * Time.deltaTime);

            if (!flipped && rot_angle >= 90f) {
                Debug.Log("Change Texture - Flipped");

                flipped = !flipped;
                change_texture();
            }

            if (rot_angle >= 180f) {

                flipped = false;
                rotate = false;
            }

        }
	}

    // Change the card front texture
    void change_texture() {

        Texture curr_texture = GetComponent<Renderer>().material.mainTexture;

        if (curr_texture == card_back) {
            curr_texture = card_face;
            Debug.Log("Change to Card Face");
        }
        else {
            curr_texture = card_back;
        }
        
        GetComponent<Renderer>().material.mainTexture = curr_texture;


        Debug.Log("Texture Changed");
    }

    // Flip the card over
    public void flip_card() {
        Debug.Log("Flip " + name);
        
        rotate = true;
        
        rot_angle = 0;
        rot_speed = -rot_speed;
    }

    public void set_card_face(Texture tex) {
        card_face = tex;
    }

    void OnMouseDown() {

        print("!");
        flip_card();
    }

}
