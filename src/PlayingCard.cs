using UnityEngine;

/// <summary>
/// Playing card whose face is loaded from Resources at "Cards/&lt;number&gt;_of_&lt;suit&gt;".
/// </summary>
public class PlayingCard : Cards {

	private string number;		//2-10, jack, queen, king, ace
	private string suit;		//spades, diamonds, clubs, hearts
	private string full_name;	//"number_of_suit"

	//returns the card's number
	public int get_num () {
		// Throws for face cards, whose number is stored as a name such as "jack".
		return int.Parse (number);
	}

	//assigns the card a random value
	public void assign_number (int val)
	{
		this.suit = string.Empty;
		// Same index-to-rank rule as High_Low_Game: val/4 + 2, so val 45 is rank 13, "king".
		this.number = determine_facecards ((((val / 4) + 2).ToString ()));

		// The remainder 0 to 3 picks the suit; a negative val would reach the default.
		int suit = val % 4;
		switch (suit) {
		case 0:
			this.suit = "hearts";
			break;
		case 1:
			this.suit = "spades";
			break;
		case 2:
			this.suit = "clubs";
			break;
		case 3:
			this.suit = "diamonds";
			break;
		default:
			this.suit = "diamonds";
			break;
		}

		full_name = number + "_of_" + this.suit;
		print (full_name);

		set_card_face (Resources.Load <Texture> ("Cards/" + full_name));
	}

	//converts face cards from numerical values to their names (e.g. 11 = jack)
	private string determine_facecards (string str)
	{
		switch (str) {
		case "11":
			str = "jack";		
			break;
		case "12":
			str = "queen";		
			break;
		case "13":
			str = "king";		
			break;
		case "14":
			str = "ace";		
			break;
		default:
			break;
		}
		return str;
	}
}
