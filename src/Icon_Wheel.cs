/*
 * Holds a public 20 by 5 grid of Image slots, all null until assigned. Its Unity callbacks are
 * empty.
 */
using UnityEngine.UI;
using UnityEngine;

public class Icon_Wheel : MonoBehaviour {
    
    public Image[,] icon_wheel = new Image[20,5];

	public Icon_Wheel(){
		
	}
    
    void Start(){
        
    }
    
    void Update(){
        
        
        
    }

}
