using UnityEngine;

public class Spouse : MonoBehaviour {
	
	// Spin
	public bool rotate;
	bool rotate_back;
	float angle;

	public int val;
	
	GameObject score_text;
	Spouse_Gameplay gameplay;
	
	bool selected;

	bool flipped_back;
	bool in_position;
	
	float move_speed;
	
	bool done;

    bool winnings_set;

	Quaternion full_flip;		// End position
	Quaternion no_flip; 		// start position
	
	float phase_two_angle;

	float rot_speed = 100;
	
	// Use this for initialization
	void Start () {
		
		rotate = false;
		angle = 0.0f;
				
		score_text = GameObject.Find(name + "_Score");
		gameplay = Camera.main.GetComponent<Spouse_Gameplay>();
		
		selected = false;
		
		rotate_back = false;
		done = false;
		in_position = false;
		
		flipped_back = false;
		
		move_speed = 1;
		
		// Works out the face-down rotation by a trial rotate, then restores the start rotation.
		no_flip = transform.rotation;
		transform.Rotate(new Vector3(0, 180, 0));
		full_flip = transform.rotation;
		transform.rotation = no_flip;
		
	}
	
	public void reset() {
		rotate = false;
		angle = 0.0f;
		
		flipped_back = false;
		
		selected = false;
		
		rotate_back = false;
		done = false;
		in_position = false;

	}
	
	// Update is called once per frame
	void Update () {
		
		// A card takes no input and does not rotate until it reaches its slot in
		// gameplay.positions.
		if (!in_position) { 
			
			move_to_position();
			
			return; 
		}

		// Phase One Rotation
		if (rotate && angle < 90) {
			phase_1_rotation();
			
			// Phase two is caught by this angle matching exactly, so it runs for a single frame
			// after passing 90 degrees.
			phase_two_angle = angle;
		}
		else if (rotate && angle == phase_two_angle) {

            // The winnings counter is started once per pick and is re-armed in OnMouseDown.
            if (!winnings_set) {
                winnings_set = true;

                Camera.main.GetComponent<Update_Winnings>().set_increment(gameplay.winnings);
            }

            phase_2_rotation();
		}
		// Finish Rotation
		else if (rotate && angle < 180) {
			
            phase_3_rotation();


        }
		// First flip-back finished
		else if (rotate_back == true && angle >= 180 && flipped_back == false) {

			flipped_back = true;
			in_position = false;
			
			// Set position of all cards to be at the far right
			
			Vector3 end_pos = new Vector3(0, 0, -1);
			
			for (int i = 0; i <= 4; i++) {
				gameplay.positions[i] = end_pos;
			}
		}
		// Look for game over
		else if (flipped_back == true && done == true) {

			if (!done) { return; }
			
			// Game over
			if (gameplay.lose == true) {
				
				gameplay.end_game();
				
				
			}
			else {

				gameplay.reset();
				reset();
				
				

				// Reset everything
				GameObject[] spouses = GameObject.FindGameObjectsWithTag("Spouse");
				
				foreach (GameObject spouse in spouses) {
					spouse.GetComponent<Spouse>().reset();
				}
			}
		}
		
		
	}

	// Get the angle of rotation
	private Vector3 get_rotation_vector(float rotation_speed) {

		float rot = rotation_speed * Time.deltaTime;


		// Subtract it so they don't end up at odd angles
		if ((angle + rot) > 180) {
			// The step is clamped so the total turn ends at exactly 180 degrees.
			rot = 180 - angle;
		}

		Vector3 rot_vector = new Vector3(0, rot, 0);

		return rot_vector;
	}

	// Phase 3 spin
	void phase_3_rotation() {
		
		Vector3 rot_vector = get_rotation_vector(rot_speed);
		
		transform.Rotate(rot_vector);
		angle += rot_vector.y;
		
		// Enable Score Text in the middle of the spin
		if (!rotate_back && angle > 105) {

			score_text.GetComponent<MeshRenderer>().enabled = true;
			gameplay.flipped = true;
		}


	}

	// Phase 2 Spin
	void phase_2_rotation() {

		if (PlayerPrefs.GetInt("Version", 1) != 0) {
    		// Get the assigned text, flip the card to indicate it's done
    		// Only on first flip
    		if (score_text.GetComponent<TextMesh>().text != "0") {
    			GetComponent<Renderer>().material.mainTexture = Camera.main.GetComponent<Textures>().blue_empty;
    		}
    		else {
    			GetComponent<Renderer>().material.mainTexture = Camera.main.GetComponent<Textures>().Pickem_Card;
    			
    		}
    
    		// Switch to Card back on the second flip
    		if (rotate_back) {
    			GetComponent<Renderer>().material.mainTexture = Camera.main.GetComponent<Textures>().Pickem_Card_2;
    		}
        }

		Vector3 rot_vector = get_rotation_vector(rot_speed);

		
		transform.Rotate(rot_vector);
		Vector3 turn = new Vector3(0, 180, 0);

		// The extra half turn flips the card, so the new texture faces the viewer.
		transform.Rotate(turn);

		angle += rot_vector.y;
	}

	// Phase 1 spin
	void phase_1_rotation() {
		
		Vector3 rot_vector = get_rotation_vector(rot_speed);
		
		transform.Rotate(rot_vector);
		angle += rot_vector.y;
		
		// Disable Score Text in the middle of the spin
		if (rotate_back && angle > 45) {
			score_text.GetComponent<MeshRenderer>().enabled = false;
		}

	}

	// Move to a position, checking every loop until it's there
	void move_to_position() {
		
		Vector3 dist = transform.position - gameplay.positions[val];

		// The step is proportional to the distance left, so the card slows as it nears its slot.
		Vector3 speed_vector = move_speed * (dist) * Time.deltaTime;
		
		Vector3 curr_pos = transform.position;
		
		if (!rotate_back) {
			curr_pos += speed_vector;
		}
		else {
			curr_pos -= speed_vector;		// Move back to position
		}
		
		transform.position = curr_pos;
		
		// Check if we're close enough
		if (!rotate_back) {
			if (Mathf.Abs(curr_pos.y) >= Mathf.Abs(gameplay.positions[val].y)) {
				in_position = true;
			}
		}
		else {
			
			// The card with val 0 is never marked done here, so only the other cards end the
			// round.
			if (val != 0 && Mathf.Abs(curr_pos.y) <= .1f) {
				in_position = true;
				
				done = true;
			}
		}
		
	}

	// Rotate back and check if it is game over
	public void flip_back() {
	
		// Only the first call counts, so repeated calls do not restart the flip back.
		if (rotate_back == true) return;

		rotate = true;
		angle = 0;

		rotate_back = true;
		
	}
	
	void OnMouseDown() {
		
		// Only one card can be picked per round, and only after it reaches its slot.
		if (gameplay.picked == true) return;
		
		// Don't accept input if we are not in position
		if (!in_position) return;
		
		gameplay.picked = true;
		
		rotate = true;
		selected = true;

        winnings_set = false;

		// The label is parsed as an integer, so score text must hold plain digits; "0" is the
		// losing card.
		gameplay.winnings += int.Parse(score_text.GetComponent<TextMesh>().text);
		
		// Lost the game, end it
		if (score_text.GetComponent<TextMesh>().text == "0") {
			gameplay.lose = true;
		}

	}
}
