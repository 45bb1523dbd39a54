/*
 * Fills the pay table's icon tiles with sprites and payout text, and shows or hides two panels by
 * reparenting them under the scene objects named Hidden and Visible. Start gets Pays and
 * Create_Icons from the main camera, fills the tiles, then looks up the panels. Each show method
 * toggles its own panel and hides the other one when opening. Payout lines run from count 5 down
 * to 1 and skip zero entries. update_pays rescales them by the bet per line each time the table
 * opens.
 */
using UnityEngine.UI;
using UnityEngine;

public class Pay_Table_UI : MonoBehaviour{
    
    private Pays pays;
    private GameObject pay_table;
    private Create_Icons creator;
    private GameObject pay_lines;
    private GameObject hidden;
    private GameObject visible;
	public Pay_Table_UI(){}
    
    void Start(){
        
        pays = Camera.main.GetComponent<Pays>();
        creator = Camera.main.GetComponent<Create_Icons>();
        
        // Runs before the panel lookups. It needs pays and creator set, and objects Icon_1 to
        // Icon_13 must be findable in the scene.
        load_icons();
        
        pay_table = GameObject.Find("Pay Table");
        pay_lines = GameObject.Find("Pay_Lines");
        hidden = GameObject.Find("Hidden");
        visible = GameObject.Find("Visible");
        
    }
    
    void Update(){
        
    }
    
    public void hide_tables(){
        
        pay_lines.transform.SetParent(hidden.transform);
        pay_table.transform.SetParent(hidden.transform);
    
    }
    
    public void show_pay_lines(){
        
        // Visibility is read from the parent's name, so a panel under any other parent is left as
        // it is.
        if(pay_lines.transform.parent.name == "Hidden"){
            
            pay_table.transform.SetParent(hidden.transform);
            pay_lines.transform.SetParent(visible.transform);

        }
        else if(pay_lines.transform.parent.name == "Visible") {
        
            pay_lines.transform.SetParent(hidden.transform);
            
        }
        
    }
    
    public void show_pay_table(){
        
        if(pay_table.transform.parent.name == "Hidden"){
            
            pay_lines.transform.SetParent(hidden.transform);
            pay_table.transform.SetParent(visible.transform);
            update_pays();

        }
        else if(pay_table.transform.parent.name == "Visible") {
        
            pay_table.transform.SetParent(hidden.transform);
            
        }
    
    }
    
    
    private void update_pays(){
        
        // This is integer division. The 25/25 defaults give 1, a bet of 50 on 25 lines gives 2,
        // and 10 on 25 gives 0.
        int denom = PlayerPrefs.GetInt("Current Bet", 25) / PlayerPrefs.GetInt("Lines", 25);
        
        for(int i = 1; i < 11; i++){
            
            string name = "Icon_" + i;
            
            GameObject tile = GameObject.Find(name);
            
            foreach(Transform child in tile.transform){
                
                if(child.name == "Text"){
            
                    string text = string.Empty;

                    for(int j = 5; j > 0; j--){

                        if(pays.pays[i-1,j] != 0){

                            int temp = denom * (pays.pays[i-1,j]);
                            string after = temp.ToString();

                            // Amounts of 100000 or more are shortened by integer division, so
                            // 123456 shows as 123K.
                            if(temp >= 100000){

                                temp /= 1000;
                                after = temp.ToString() + "K";

                            }

                            text += j + "-<color=gray>" + after + "</color>";
                            text += "\n";

                        }

                    }

                    child.GetComponent<Text>().text = text;
                    
                    
                    
                }
                
            }
            
        }
        
    }
    
    
    //Loads the pay table icons into the pay_table
    private void load_icons(){
        
        // Thirteen tiles get sprites, but only Icon_1 to Icon_10 get payout text, taken from pays
        // rows 0 to 9.
        for(int i = 1; i < 14; i++){
            
            string name = "Icon_" + i;
            
            GameObject tile = GameObject.Find(name);
            
            tile.GetComponent<Image>().sprite = creator.current_icon_array[i-1];
            
            if(i < 11){
            
            foreach(Transform child in tile.transform){
                
                if(child.name == "Text"){
            
                    string text = string.Empty;

                    for(int j = 5; j > 0; j--){

                        if(pays.pays[i-1,j] != 0){

                            text += j + "-<color=gray>" + pays.pays[i-1,j] + "</color>";
                            text += "\n";

                        }

                    }

                    child.GetComponent<Text>().text = text;
                    
                    
                    
                }
                
            }
            
            }
            
        }
        
    }
    
    
    private Sprite create_sprite(Object obj){
        
        Texture2D texture = (Texture2D) obj;
        
        // Cuts a fixed 128 by 128 rectangle from the texture origin and sets the pivot at the
        // sprite's bottom-left corner.
        return Sprite.Create(texture, new Rect(0.0f, 0.0f, 128, 128), new Vector2(0.0f,0.0f));
        
    }
    
}
