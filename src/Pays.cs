/*
 * Holds a pay table of 10 rows by 6 columns, filled in Start, whose values rise along each row and
 * down each column.
 */
using UnityEngine;

public class Pays : MonoBehaviour 
{
	public int[,] pays;

	void Start () 
	{
		// Columns 0 and 1 are zero in every row and column 2 is zero for rows 0..4, so those
		// entries pay nothing; the largest entry is pays[9,5] at 1500.
		pays = new int[10,6];

		pays[0,0] = 0;
		pays[0,1] = 0;
		pays[0,2] = 0;
		pays[0,3] = 4;
		pays[0,4] = 20;
		pays[0,5] = 60;

		pays[1,0] = 0;
		pays[1,1] = 0;
		pays[1,2] = 0;
		pays[1,3] = 5;
		pays[1,4] = 30;
		pays[1,5] = 75;

		pays[2,0] = 0;
		pays[2,1] = 0;
		pays[2,2] = 0;
		pays[2,3] = 5;
		pays[2,4] = 30;
		pays[2,5] = 80;

		pays[3,0] = 0;
		pays[3,1] = 0;
		pays[3,2] = 0;
		pays[3,3] = 6;
		pays[3,4] = 35;
		pays[3,5] = 100;

		pays[4,0] = 0;
		pays[4,1] = 0;
		pays[4,2] = 0;
		pays[4,3] = 8;
		pays[4,4] = 40;
		pays[4,5] = 150;

		pays[5,0] = 0;
		pays[5,1] = 0;
		pays[5,2] = 1;
		pays[5,3] = 10;
		pays[5,4] = 50;
		pays[5,5] = 200;

		pays[6,0] = 0;
		pays[6,1] = 0;
		pays[6,2] = 2;
		pays[6,3] = 15;
		pays[6,4] = 75;
		pays[6,5] = 300;

		pays[7,0] = 0;
		pays[7,1] = 0;
		pays[7,2] = 3;
		pays[7,3] = 25;
		pays[7,4] = 100;
		pays[7,5] = 500;

		pays[8,0] = 0;
		pays[8,1] = 0;
		pays[8,2] = 4;
		pays[8,3] = 30;
		pays[8,4] = 150;
		pays[8,5] = 750;

		pays[9,0] = 0;
		pays[9,1] = 0;
		pays[9,2] = 5;
		pays[9,3] = 50;
		pays[9,4] = 500;
		pays[9,5] = 1500;
	}

	void Update () 
	{
	
	}
}
