/*
 * While dstart.pos is 1, spawns obstacle waves until three are ahead. Each wave places three rows
 * at i = -1, 0 and 1, choosing a prefab from a random r in 20-wide bands. It then drops marker oo
 * at gap and moves gap 30 further on. The static ono counts waves, and dmult lowers it on deleteob
 * markers and sets it to 100 to stop spawning.
 */
using UnityEngine;
[System.Serializable]
public class dobstacle : MonoBehaviour {
    public Transform o1;
    public Transform o2;
    public Transform o3;
    public Transform o4;
    public Transform o5;
    public Transform o6;
    public Transform o7;
    public Transform o8;
	public Transform o10;
    public Transform o11;
    public Transform o12;
    public Transform o13;
    public Transform o14;

    public Transform oo;	
	/// <summary>
	/// ono is static so dmult can change it. Reset zeroes it and gap returns to 40.
	/// </summary>
	public static int ono;
    public int gap;
    public int x;
    public int z;
    public int i;
public int r;
	 
    void  Start (){}
	
	void  Update (){
		if (dstart.pos==0){
		ono = 0;
		gap = 40;
		}
		if (dstart.pos==1)
		{
		// Several waves can spawn in consecutive frames until ono reaches 3.
		if(ono<3)
		{
		for(i=-1;i<2;i++)
		{
		// Raising the lower bound per row narrows the choice. Row 0 never gets o1 or o2, and row 1
		// never gets o1 to o4.
		if(i==-1)
		r = Random.Range(0,280);
		else if(i==0)
		r = Random.Range(40,280);
		else r = Random.Range(80,280);
		// x shifts the row by a 3-unit lane, and z staggers rows 15 units apart around gap.
		x = i*3;
		z = i*15;
		// Only o1 to o4 push gap on by 10 first, and o1 and o2 ignore x and sit at x 0. For
		// example, with gap 40 and r 10 on row -1, gap becomes 50 and o1 lands at z 35. o5 covers
		// two bands, so it is twice as likely.
		if(r<20)
		{gap = gap + 10;Instantiate(o1, new Vector3(0,0,gap+z), Quaternion.Euler(0,90,0));}
		else if(r<40)
		{gap = gap + 10;Instantiate(o2, new Vector3(0,0,gap+z), Quaternion.Euler(0,0,0));}
		else if(r<60)
		{gap = gap + 10;Instantiate(o3, new Vector3(x,0,gap+z), Quaternion.Euler(270,0,0));}
		else if(r<80)
		{gap = gap + 10;Instantiate(o4, new Vector3(x,0,gap+z), Quaternion.Euler(0,0,90));}
		else if(r<100)
		Instantiate(o5, new Vector3(x,0,gap+z), Quaternion.Euler(0,180,0));
		else if(r<120)
		Instantiate(o6, new Vector3(x,0,gap+z), Quaternion.Euler(0,180,0));
                else if(r<140)
		Instantiate(o7, new Vector3(x,0,gap+z), Quaternion.Euler(0,180,0));
		
		else if(r<160)
		Instantiate(o8, new Vector3(x,0,gap+z), Quaternion.Euler(270,0,0));
		
		else if(r<180)
		Instantiate(o5, new Vector3(x,0,gap+z), Quaternion.Euler(0,180,0));
		else if(r<200)
		Instantiate(o10, new Vector3(x,0,gap+z), Quaternion.Euler(270,180,0));
		else if(r<220)
		Instantiate(o11, new Vector3(x,0,gap+z), Quaternion.Euler(270,90,0));
		else if(r<240)
		Instantiate(o12, new Vector3(x,0,gap+z), Quaternion.Euler(0,0,0));
		else if(r<260)
		Instantiate(o13, new Vector3(x,0,gap+z), Quaternion.Euler(270,0,0));
		else if(r<280)
		Instantiate(o14, new Vector3(x,0.5f,gap+z), Quaternion.Euler(0,270,0));
		
		
		}
		
		ono ++;
		// The marker sits at the wave's final gap, after any 10-unit pushes.
		Instantiate(oo, new Vector3(0,0,gap), Quaternion.Euler(0,0,0));
		// Leaves 30 units before the next wave.
		gap = gap + 30;
		  
		
		}
		}
		
		}
		public void Main () {}
}
