using UnityEngine;

public class Bomb_Wire : MonoBehaviour {

    public GameObject sparks1;
    public GameObject sparks2;
    public Transform picked_wire;
 
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // Reset the wire
    public void reset_wire() {
        print("Reset Wire");

        // Reset Spark Assignment
        sparks1.GetComponent<ParticleRenderer>().enabled = false;
        sparks2.GetComponent<ParticleRenderer>().enabled = false;

        name = "Wire-mid";
    }

    // Wire has been selected
    void OnMouseDown() {

        // A wire click before any pliers has been picked is ignored.
        if (GameObject.Find("Bomb").GetComponent<Bomb_Game>().picked_pliers == null) {
            return;
        }

        // Get sparks
        string group_name = transform.parent.name + "Sparks";

        // Setup Spark Assignment
        sparks1 = GameObject.Find(group_name + "1");
        sparks1.GetComponent<ParticleRenderer>().enabled = true;           // Turn on Particles

        sparks2 = GameObject.Find(group_name + "2");
        sparks2.GetComponent<ParticleRenderer>().enabled = true;           // Turn on Particles

        // The parent name doubles as the colour key that Bomb_Game turns into the matching
        // "...Score" object.
        GameObject.Find("Bomb").GetComponent<Bomb_Game>().wire_picked(transform.parent.name);

        // Disable all additional wires
        GameObject[] wires = GameObject.FindGameObjectsWithTag("Wire");

        foreach (GameObject wire in wires) {
            wire.GetComponent<Collider>().enabled = false;
        }

        foreach (Transform child in transform.parent) {

            // Only the child named "Wire-mid" is hidden and remembered, so reset can show it and
            // switch its sparks off.
            if (child.name == "Wire-mid") {
                child.GetComponent<Renderer>().enabled = false;             // Hide Wire
                GameObject.Find("Bomb").GetComponent<Bomb_Game>().picked_wire = child.gameObject;
                child.GetComponent<Bomb_Wire>().sparks1 = sparks1;
                child.GetComponent<Bomb_Wire>().sparks2 = sparks2;

                // Move pliers into place
                Vector3 pos = child.position;

                pos.x -= 2f;
                pos.y += 1.0f;
                pos.z += 0.25f;

                GameObject.Find("Bomb").GetComponent<Bomb_Game>().picked_pliers.transform.position = pos;
            }
        }
    }
}
