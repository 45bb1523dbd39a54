/*
 * Draws weighted random symbol indices for each of five reels. Start first runs create_odds to
 * fill a weight for every reel and symbol, then fills names with a label for each of the 13 symbol
 * indices. random_tile_index rolls 0 to 99, and get_index maps the roll onto cumulative weight
 * ranges. The roll repeats while the pick is Bonus and bonus_valid is false.
 */
using UnityEngine;

public class Game_Odds : MonoBehaviour{
    
    //[0-4] = reels
    //[0-12] = icons
    
    public int[,] odds = new int[5,13];
    
    public string[] names = new string[13];
    
    void Start(){
        
        create_odds();
        
        print("Odds Complete");
        
        names[0] = "one";
        names[1] = "two";
        names[2] = "three";
        names[3] = "four";
        names[4] = "five";
        names[5] = "six";
        names[6] = "seven";
        names[7] = "eight";
        names[8] = "nine";
        names[9] = "ten";
        names[10] = "Wild";
        names[11] = "Spin";
        names[12] = "Bonus";
        
    }
    
    void Update(){
        
        
        
    }
    
    
    //Returns a random index based on the current odds table
    public int random_tile_index(int col, bool bonus_valid){

        // Every column's weights sum to 100 after create_odds. For column 0 that is 100 + 1 - 8 +
        // 3 + 4 = 100, so every roll falls in some range.
        int total = 100;

        int r = Random.Range(0, total);
        
        int index = get_index(r, col);
        
        // Columns 1 and 3 give Bonus a weight of 0, so on those reels this loop never runs.
        while(!(bonus_valid) && names[index] == "Bonus"){
            
            r = Random.Range(0, total);
            index = get_index(r, col);
            
        }
        
        return index;

    }
    
    private int get_index(int num, int col){
        
        int total_odds = 0;
        
        for(int i = 0; i < 13; i++){
            
            total_odds += odds[col,i];
        
            // Symbol i owns the range from (running total minus its weight) up to, but not
            // including, the running total. For column 2, a roll of 20 passes index 0 (0 to 14)
            // and returns 1 (15 to 28). A zero weight gives an empty range.
            if(num >= (total_odds - odds[col,i]) && num < total_odds){
                
                return i;
                
            }
            
        }
        
        // Reached only when num is at or above the column's total weight.
        return 0;
        
    }
    
    private void create_odds(){
        
        for(int j = 0; j < 5; j++){
            
            odds[j,0] = 15;
            odds[j,1] = 14;
            odds[j,2] = 12;
            odds[j,3] = 10;
            odds[j,4] = 9;
            odds[j,5] = 6;
            odds[j,6] = 5;
            odds[j,7] = 4;
            odds[j,8] = 3;
            odds[j,9] = 1;
            odds[j,10] = 8; //Wild
            odds[j,11] = 3; //Spin
            odds[j,12] = 10; //Bonus
            
        }
        
        //1 column
        odds[0,0]++;
        // Moves all 8 of column 0's Wild weight into Spin and Bonus. The +1 on index 0 keeps the
        // total at 100.
        odds[0,10]-=8;
        odds[0,11]+=3;
        odds[0,12]+=4;
        
        //2 column
        odds[1,0]++;
        odds[1,1]++;
        odds[1,2]++;
        odds[1,3]++;
        odds[1,4]++;
        odds[1,5]++;
        odds[1,6]++;
        odds[1,7]++;
        odds[1,8]++;
        odds[1,10]++;
        odds[1,12]-=10;
        
        //4 column
        odds[3,0]++;
        odds[3,1]++;
        odds[3,2]++;
        odds[3,3]++;
        odds[3,4]++;
        odds[3,5]++;
        odds[3,6]++;
        odds[3,7]++;
        odds[3,8]++;
        odds[3,10]++;
        odds[3,12]-=10;
        
        //5 column
        odds[4,2]++;
        odds[4,3]++;
        odds[4,4]++;
        odds[4,5]++;
        odds[4,6]++;
        odds[4,7]++;
        odds[4,8]++;
        odds[4,9]++;
        odds[4,10]-=8;
        odds[4,11]+=3;
        odds[4,12]-=3;
        
    }

}
