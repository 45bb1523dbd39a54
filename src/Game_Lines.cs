/*
 * Maps a payline number from 1 to 100 to the five Image cells it crosses on the grid held by the
 * Create_Icons component on the main camera. Start caches that component, and get_line reads its
 * icon_array again on every call, so the result shows the grid as it is at that moment. Each
 * branch picks one cell per column, with the column 0 to 4 as the first index and a row of 1, 2 or
 * 3 as the second. Row index 0 is never read. An unknown number prints a message and returns five
 * nulls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Lines : MonoBehaviour{

    private Create_Icons icons;
    
    void Start(){
        
        // get_line relies on this lookup, so calling it before Start has run throws a
        // NullReferenceException on icons.
        icons = Camera.main.GetComponent<Create_Icons>();
        
    }
    
    void Update(){
        
    }
    
/// <summary>
/// Returns cells in column order, so line_icons[k] always comes from column k. Callers can compare
/// entries left to right.
/// </summary>
public Image[] get_line(int line){
    
    // Holds one slot per column. Every slot stays null when no branch matches.
    Image[] line_icons = new Image[5];
    // Reads the live array rather than a copy taken at Start, so changes to the grid show up on
    // the next call.
    Image[,] icon_array = icons.icon_array;
    
    if(line == 1){
        
        // Payline 1: row 2 in all five columns.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
        
    }
    else if(line == 2){
        
        // Payline 2: row 1 in all five columns.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
        
    }
    else if(line == 3){
        
        // Payline 3: row 3 in all five columns.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
        
    }
    else if(line == 4){
        
        // Payline 4: rows 1,2,3,2,1, reaching row 3 at column 2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
        
    }
    else if(line == 5){
        
        // Payline 5: rows 3,2,1,2,3, which is payline 4 with rows 1 and 3 swapped.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
        
    }
    else if(line == 6){
        
        // Payline 6: rows 2,1,1,1,2, on row 1 for the three middle columns.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
        
    }
    else if(line == 7){
        
        // Payline 7: rows 2,3,3,3,2, which is payline 6 with row 1 replaced by row 3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
        
    }
    else if(line == 8){       
        
        // Payline 8: rows 1,1,2,3,3, stepping from row 1 down to row 3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
        
    }
    
    else if(line == 9){
        
        // Payline 9: rows 3,3,2,1,1, the reverse step of payline 8.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
        
    }
    else if(line == 10){
        
        // Payline 10: rows 2,3,2,1,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
        
    }
    else if(line == 11){
        
        // Payline 11: rows 2,1,2,3,2, which is payline 10 with rows 1 and 3 swapped.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];

    }
    else if(line == 12){
        
        // Payline 12: rows 1,2,2,2,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
        
    }
    else if(line == 13){
        
        // Payline 13: rows 3,2,2,2,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
        
    }
    else if(line == 14){
        
        // Payline 14: rows 1,2,1,2,1, alternating between rows 1 and 2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
        
    }
    else if(line == 15){

        // Payline 15: rows 3,2,3,2,3, alternating between rows 3 and 2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
        
    }
    else if(line == 16){
        
        // Payline 16: rows 2,2,1,2,2, with a single move to row 1 at column 2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
        
    }
    else if(line == 17){
        
        // Payline 17: rows 2,2,3,2,2, with a single move to row 3 at column 2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
        
    }
    else if(line == 18){
        // Payline 18: rows 1,1,3,1,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 19){
        // Payline 19: rows 3,3,1,3,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 20){
        // Payline 20: rows 1,3,3,3,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 21){
        // Payline 21: rows 3,1,1,1,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 22){
        // Payline 22: rows 2,3,1,3,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 23){
        // Payline 23: rows 2,1,3,1,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 24){
        // Payline 24: rows 1,3,1,3,1, never touching row 2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 25){
        // Payline 25: rows 3,1,3,1,3, also never touching row 2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 26){
        // Payline 26: rows 3,1,2,3,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 27){
        // Payline 27: rows 1,3,2,1,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 28){
        // Payline 28: rows 1,3,2,3,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 29){
        // Payline 29: rows 3,1,2,1,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 30){
        // Payline 30: rows 3,2,1,1,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 31){
        // Payline 31: rows 1,2,3,3,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 32){
        // Payline 32: rows 1,1,3,3,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 33){
        // Payline 33: rows 3,3,1,1,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 34){
        // Payline 34: rows 2,1,3,2,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 35){
        // Payline 35: rows 2,3,1,2,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 36){
        // Payline 36: rows 1,2,1,2,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 37){
        // Payline 37: rows 3,2,3,2,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 38){
        // Payline 38: rows 2,3,3,1,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 39){
        // Payline 39: rows 1,1,2,2,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 40){
        // Payline 40: rows 3,3,2,2,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 41){
        // Payline 41: rows 3,1,1,1,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 42){
        // Payline 42: rows 1,3,3,3,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 43){
        // Payline 43: rows 3,3,3,3,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 44){
        // Payline 44: rows 1,1,1,1,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 45){
        
        // Payline 45: rows 2,1,2,1,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 46){
        // Payline 46: rows 2,3,2,3,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 47){
        // Payline 47: rows 1,2,3,3,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 48){
        // Payline 48: rows 3,2,1,1,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 49){
        // Payline 49: rows 1,2,2,2,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 50){
        // Payline 50: rows 3,2,2,2,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 51){
        // Payline 51: rows 1,1,1,1,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 52){
        // Payline 52: rows 1,1,1,2,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 53){
        // Payline 53: rows 1,1,1,2,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 54){
        // Payline 54: rows 1,1,2,1,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 55){
        // Payline 55: rows 1,1,2,2,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 56){
        // Payline 56: rows 1,1,2,2,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 57){
        // Payline 57: rows 1,1,2,3,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 58){
        // Payline 58: rows 1,2,1,1,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 59){
        // Payline 59: rows 1,2,1,2,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 60){
        // Payline 60: rows 3,1,2,1,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 61){
        // Payline 61: rows 1,3,2,3,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 62){
        // Payline 62: rows 1,2,1,3,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 63){
        // Payline 63: rows 3,2,3,1,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 64){
        // Payline 64: rows 1,2,2,2,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 65){
        // Payline 65: rows 3,2,2,2,1.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 66){
        // Payline 66: rows 1,2,2,3,3.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 67){
        // Payline 67: rows 2,1,1,1,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 68){
        // Payline 68: rows 2,1,1,2,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 69){
        // Payline 69: rows 2,1,1,2,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 70){
        // Payline 70: rows 1,2,2,1,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 71){
        // Payline 71: rows 2,1,2,2,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 72){
        // Payline 72: rows 2,1,2,3,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 73){
        // Payline 73: rows 2,2,1,1,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 74){
        // Payline 74: rows 2,2,1,1,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 75){
        // Payline 75: rows 2,2,1,2,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 76){
        // Payline 76: rows 1,1,3,2,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 77){
        // Payline 77: rows 2,2,2,1,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 78){
        // Payline 78: rows 2,2,3,3,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
        
    }
    else if(line == 79){
        // Payline 79: rows 3,3,3,3,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 80){
        // Payline 80: rows 2,2,2,2,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 81){
        // Payline 81: rows 1,2,1,3,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 82){
        // Payline 82: rows 2,3,3,3,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 83){
        // Payline 83: rows 2,3,2,1,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 84){
        // Payline 84: rows 3,3,2,1,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 85){
        // Payline 85: rows 3,3,2,2,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 86){
        // Payline 86: rows 3,2,3,2,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 87){
        // Payline 87: rows 1,1,1,3,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 88){
        // Payline 88: rows 3,3,3,1,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 89){
        // Payline 89: rows 3,1,3,3,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 90){
        // Payline 90: rows 1,3,1,1,1.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,1];
    }
    else if(line == 91){
        // Payline 91: rows 3,3,1,2,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,1];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 92){
        // Payline 92: rows 2,3,2,2,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];
    }
    else if(line == 93){
        // Payline 93: rows 2,1,2,2,2.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];   
    }
    else if(line == 94){
        // Payline 94: rows 2,2,3,2,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];        
    }
    else if(line == 95){
        // Payline 95: rows 3,2,3,3,3.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,3];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,3];
    }
    else if(line == 96){
        // Payline 96: rows 1,3,2,2,2.
        line_icons[0] = icon_array[0,1];
        line_icons[1] = icon_array[1,3];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];    
    }
    else if(line == 97){
        // Payline 97: rows 3,1,2,2,2.
        line_icons[0] = icon_array[0,3];
        line_icons[1] = icon_array[1,1];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,2];    
    }
    else if(line == 98){
        // Payline 98: rows 2,2,2,3,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,3];
        line_icons[4] = icon_array[4,1];    
    }
    else if(line == 99){
        // Payline 99: rows 2,2,2,1,3.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,1];
        line_icons[4] = icon_array[4,3];    
    }
    else if(line == 100){
        // Payline 100: rows 2,2,2,2,1.
        line_icons[0] = icon_array[0,2];
        line_icons[1] = icon_array[1,2];
        line_icons[2] = icon_array[2,2];
        line_icons[3] = icon_array[3,2];
        line_icons[4] = icon_array[4,1];
    }
    else{
        
        // Covers 0, negatives and anything above 100. The method still returns normally, so
        // callers get an array of nulls.
        print("Bad Line" + line);
    }
    
    // The array is newly allocated on each call, so callers may keep or change it freely.
    return line_icons;
    
}

}
