/*
 * Drives the opponent: each frame it walks toward TargetPos until within 1.1 units, then replays
 * its attack animation on a frame countdown whose length depends on the stored level. Hits from
 * colliders tagged PgetHit lower the static playercur_Health, which OnGui.Update reads to detect a
 * loss, and shrink the health bar.
 */
using UnityEngine;
 
public class enemy : MonoBehaviour {

	
	public float max_Health = 20;
	public static float playercur_Health;
	public GameObject healthBar;
	private float distance;
	public GameObject TargetPos;
	public bool IsAttacking = false;
	public bool IsRunning = true;
	bool isnaimated=false;
	public static bool Eanim;

	int delay = 5;
	Ray ray;
	Transform capsTrans;
	/// <summary>
	/// Static, so all enemy instances share one countdown reset value.
	/// </summary>
	public static int delaytemp;

	void Start () {
		// Higher levels give a shorter delay, so attacks come more often; for any other level the
		// field default of 5 stays.
		if(PlayerPrefs.GetInt("level")==1)
		{delay=10;
			print("Level 1");
						delaytemp=delay;}
		else if(PlayerPrefs.GetInt("level")==2)
		{delay=9;
			print("Level 2");
						delaytemp=delay;}
		if(PlayerPrefs.GetInt("level")==3)
		{delay=8;
			print("Level 3");
						delaytemp=delay;}
		else if(PlayerPrefs.GetInt("level")==4)
		{delay=7;
			print("Level 4");
						delaytemp=delay;}
		
		if(PlayerPrefs.GetInt("level")==5)
		{delay=6;
			print("Level 5");
						delaytemp=delay;}
		else if(PlayerPrefs.GetInt("level")==6)
		{delay=5;
			print("Level 6");
						delaytemp=delay;}
		// Makes levels outside 1 to 6 reset the countdown to the default 5.
		delaytemp=delay;

		playercur_Health = max_Health;
		IsRunning = true;
		IsAttacking = false;
		
	}//Start	
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance(transform.position, TargetPos.transform.position);
		
		print("delay "+delay);
		// The same 1.1 range at which the player stops walking forward.
		if(distance<1.1){
			
			IsRunning = false;
			
			IsAttacking = true;	
		}
		else{
			IsRunning = true;
			
			IsAttacking = false;	
		}
		if(IsRunning){
			Running();
		}
		
		
		if(IsAttacking&&playercur_Health>0){
			Attacking ();
		}
	}//Update
	
	void Running(){
		// MoveTowards never passes the target; the speed is 0.8 units per second.
		transform.position = Vector3.MoveTowards(transform.position, TargetPos.transform.position, Time.deltaTime*0.8f);		
		GetComponent<Animation> ().Play ("walk");
	}//Running
	void Attacking(){
		
		// Counts frames, not seconds: with delay 10 the attack animation restarts every tenth
		// frame in range.
		delay --;
		if(delay==0)
		{	GetComponent<Animation> ().Play ("attack");
			
			delay=delaytemp;
			
		}

	}//Attacking
	
		void OnTriggerEnter(Collider otherObj) {
		if (otherObj.tag == "PgetHit") {
			player.anim=true;
			// With max_Health 20, each hit removes a tenth of the bar: 18 / 20 gives a scale of
			// 0.9.
			playercur_Health-=2;
			print("player healt "+playercur_Health);
			float Helath_pct = playercur_Health/max_Health;
			SethealthBar (Helath_pct);
		}
		else
		{player.anim=false;
		}

	}//OnTriggerEnter
	
	void SethealthBar(float myHealth)
	{
		healthBar.transform.localScale = new Vector3(myHealth,healthBar.transform.localScale.y,healthBar.transform.localScale.z);
	}
}//class
