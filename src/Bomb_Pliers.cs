using System;
using UnityEngine;

public class Bomb_Pliers : MonoBehaviour {

    bool follow;
    public int value;
    int mult;

	// Use this for initialization
	void Start () {
        follow = false;
	}
	
	// Update is called once per frame
	void Update () {
	
        // are you following the cursor?
        if (follow) {
            Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);     // Get Cursor position

            // Cursor is projected onto the horizontal plane at y = 1 so the pliers can follow it
            // in the world.
            Plane groundPlane = new Plane(Vector3.up, new Vector3(0, 1, 0));
            float rayLength;

            groundPlane.Raycast(camRay, out rayLength);

            Vector3 pointToLook = camRay.GetPoint(rayLength);
            // Fixed height and offsets hold the pliers at a steady distance from the cursor point.
            pointToLook.y = 2f;                                // Keep in a straight line
            pointToLook.x -= 1f;
            pointToLook.z += .1f;

            gameObject.transform.position = pointToLook;        // Move to the new position
        }
    }

    // Stop following the cursor
    public void stop_follow() {
        follow = false;
    }

    // Set the multipliery value for this pliers
    public void set_multiplier(int m) {

        mult = m;

        // Each pliers writes to its own label, named "Multiplier" plus its value, so those values
        // must match the scene object names.
        String text = "Multiplier" + value.ToString();

        GameObject.Find(text).GetComponent<TextMesh>().text = mult.ToString() + "x";
    }

    // Pliers is selected
    void OnMouseDown() {

        follow = true;
        GetComponent<Collider>().enabled = false;         // Disable this pliers

        // Tell Bomb Game controller
        GameObject.Find("Bomb").GetComponent<Bomb_Game>().set_multiplier(this.gameObject, mult);

        // go through the pliers and disable others
        GameObject[] pliers = GameObject.FindGameObjectsWithTag("Plier");

        foreach (GameObject plier in pliers) {
            // Pliers that share this pliers' parent name are left enabled; the rest can no longer
            // be picked.
            if (plier.transform.parent.name != this.transform.parent.name) {
                plier.GetComponent<Collider>().enabled = false;
            }
        }
    }
}
