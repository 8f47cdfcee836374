/*
 * Spawns obstacle rows ahead of the player while starthorse.pos is 1, one row per frame until ono
 * reaches 3. mult lowers ono as obstacles are deleted, which allows more rows.
 */
using UnityEngine;

public class obstacle : MonoBehaviour {
	public Transform o1,o2,o3,o4,o5,o6,o7,o8,oo;
	public static bool arrow;
	public static  int ono;
	public int gap;
	public int z;
	public void Start () {
		arrow=true;
		ono=0;
		gap=100;
	}
	
	public void Update () {
		if(starthorse.pos==0){
			arrow=true;
			ono=0;
			gap=100;
		}
		
		if(starthorse.pos==1 && ono<3){
			// One of the three lanes, at x -6, 0 or 6, is pushed 20 units further ahead than the
			// others.
			int pos1 = Random.Range(-1,2);
			for (int i=-1;i<2;i++){
				int pos = (i*6) ;
				if(pos1==i)
					z=20;
				else
					z=0;
				// r runs from -5 to 149, so each lane gets one of o1 to o6 or o8. Values 120 to
				// 129 give o7 only while arrow is true, and o8 otherwise.
				int r = Random.Range(-5,150);
				if(r<20)
					Instantiate(o1,new Vector3(pos ,0, gap+z ),Quaternion.Euler(0,0,0));
				else if(r<40)
					Instantiate(o2,new Vector3(pos ,0, gap+z ),Quaternion.Euler(0,90,0));
				else if(r<60)
					Instantiate(o3,new Vector3(pos ,0.5f, gap+z ),Quaternion.Euler(0,90,0));
				else if(r<80)
					Instantiate(o4,new Vector3(pos ,1.5f, gap+z ),Quaternion.Euler( 0, Random.Range(0, 360) ,0));
				else if(r<100)
					Instantiate(o5,new Vector3(pos ,0, gap+z ),Quaternion.Euler( 0, Random.Range(0, 360) ,0));
				else if(r<120)
					Instantiate(o6,new Vector3(pos ,1.9f, gap+z ),Quaternion.Euler( 90, Random.Range(0, 360) ,0));
				else if(r<130 && arrow){
					gap+=120;
					Instantiate(o7,new Vector3( 0,0, gap ),Quaternion.Euler(0,180,0));
					gap+=40;
					// Setting i to 4 ends the row after o7, which sits centred 120 past the old
					// gap; gap moves forward 160 in all.
					i=4;
					arrow=false;
				}
				else if(r<150)
					Instantiate(o8,new Vector3(pos ,0,gap+z ),Quaternion.Euler( 0, Random.Range(0, 360) ,0));
			}
			Instantiate(oo,new Vector3(0 ,0, gap),Quaternion.Euler(0,0,0));
			
			// Rows are 40 apart: with gap 100, a row spans z 100 to 120 and the next starts at
			// 140.
			gap+=40;
			ono++ ;
		}
	}
}
