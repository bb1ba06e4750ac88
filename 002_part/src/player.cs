/*
 * Moves and animates a touch-controlled fighter and lowers a shared health value when hit.
 * LateUpdate hit-tests each touch against three screen rectangles, sets the attack and walk flags,
 * and moves the transform toward or away from a target. Update then plays one animation chosen
 * from those flags and from static flags shared with other scripts. OnGUI draws the matching
 * buttons only while no OnGui completion, crash or pause flag is set.
 */
using UnityEngine;

public class player : MonoBehaviour {
	public GUIStyle Attack;
	public GUIStyle Left;
	public GUIStyle Right;
	public float max_Health=20;
	public static float enemycur_Health;


	public GameObject healthBar;

	public float speed=1;
	public GameObject TargetPos;

	public static bool anim=false;
	public static bool isAttackhit=false;
	float distance;

	bool isanimated;
	bool isattack;
	bool isanimation;

	Rect Attackrect;
	Rect Leftrect;
	Rect Rightrect;

	public void Start() {
		// The rectangles are fractions of the screen size taken once here, so a later resize is
		// not reflected. OnGUI rebuilds the same fractions so the drawn buttons line up with these
		// hit areas.
		Attackrect = new Rect (Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.26f);
		Leftrect = new Rect (Screen.width * 0.06f, Screen.height * 0.76f, Screen.width * 0.09f, Screen.height * 0.16f);
		Rightrect = new Rect (Screen.width * 0.2f, Screen.height * 0.76f, Screen.width * 0.09f, Screen.height * 0.16f);

		Attack.normal.background = Resources.Load("gameplay/attack") as Texture2D;
		Attack.hover.background = Resources.Load("gameplay/attack") as Texture2D;
		Attack.active.background = Resources.Load("gameplay/attack") as Texture2D;
	
		Left.normal.background = Resources.Load("gameplay/left-on") as Texture2D;
		Left.hover.background = Resources.Load("gameplay/left-on") as Texture2D;
		Left.active.background = Resources.Load("gameplay/left-on") as Texture2D;
	
		Right.normal.background = Resources.Load("gameplay/Right-on") as Texture2D;
		Right.hover.background = Resources.Load("gameplay/Right-on") as Texture2D;
		Right.active.background = Resources.Load("gameplay/Right-on") as Texture2D;

		// The static value is reset whenever this component starts, so every scene load begins at
		// full health.
		enemycur_Health = max_Health;

		GetComponent<Animation>().Play("idle");

	}
	
	public void LateUpdate() {
		distance = Vector3.Distance (transform.position, TargetPos.transform.position);
		// With no finger down, the fighter stops attacking and walking.
		isattack = isanimated = false;
		for (int i=0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			// Touch positions start at the bottom-left, but GUI rectangles start at the top-left,
			// so y is flipped before Contains.
			Vector2 pos = new Vector2 (touch.position.x, Screen.height - touch.position.y); 
		
			if (Attackrect.Contains (pos)) {
				// Once health reaches zero or below, pressing attack no longer sets the attack
				// flag.
				if (enemycur_Health <= 0) {
						isattack = false;
				} else {
					isattack = true;
				}
			} else 
				isattack=false;
		
		
		
			if (Rightrect.Contains (pos)) {
				// Within 1.1 units of the target the fighter stops advancing and does not play the
				// walk animation.
				if (distance <= 1.1f) {
				} else {
					isanimated=true;
					transform.position = Vector3.MoveTowards (transform.position, TargetPos.transform.position, Time.deltaTime * speed);
				}
			} else
				isanimated=false;
		


			if (Leftrect.Contains (pos)) {
				isanimated=true;
				// Translate works in local space, so this steps backward along the fighter's own
				// facing.
				transform.Translate (-Vector3.forward * speed * Time.deltaTime);
			} 
		}
	}

	public void Update () {

		if(Input.GetKey(KeyCode.RightArrow))
		{
      		// Only the right arrow is checked, and the horizontal axis value scales the step.
      		Vector3 dir = new Vector3(Input.GetAxis("Horizontal"),0);
			transform.position = transform.position + dir * speed * Time.deltaTime;
			GetComponent<Animation>().Play("walk");
		}

		// The order sets priority: walking first, then attack, then the two shared hit flags, then
		// idle.
		if(isanimated) 
			GetComponent<Animation>().Play("walk");	
		else if(isattack)
			GetComponent<Animation>().Play("attack",PlayMode.StopAll);	
		else if(anim)
			GetComponent<Animation>().Play("hit(Idle)",PlayMode.StopAll);	
		else if(isAttackhit)
			GetComponent<Animation>().Play("fightIdle");
		else
			GetComponent<Animation>().Play("idle",PlayMode.StopAll);
	}
	

	public void OnGUI() {
		if (!OnGui.levelCompleted && !OnGui.isCrashed && !OnGui.isPaused) {
			if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.26f), string.Empty, Attack)) {
		
		}
		
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.76f, Screen.width * 0.09f, Screen.height * 0.16f), string.Empty, Right)) {
		
		}
		
			if (GUI.Button (new Rect (Screen.width * 0.06f,Screen.height * 0.76f, Screen.width * 0.09f, Screen.height * 0.16f), string.Empty, Left)) {
		
		}
	} else {
			if (OnGui.levelCompleted)
				OnGui.levelCompleted = true;
			else if (OnGui.isCrashed)
				OnGui.isCrashed = true;	
			else
				OnGui.isPaused = true;
		}

	}


	public void OnTriggerEnter(Collider otherObj)
	{
		if (otherObj.tag == "EgetHit")
		{
				// Any other trigger clears this flag, so the enemy reaction lasts only until the
				// next non-hit contact.
				enemy.Eanim=true;
				enemycur_Health -= 2;
				print("enemy healt " + enemycur_Health);
				// With max_Health 20, the first hit leaves 18, so the bar's x scale becomes 0.9.
				float myHealth=enemycur_Health/max_Health;
				SethealthBar(myHealth);

		}
		else
			enemy.Eanim = false;

	}

	public void SethealthBar(float myHealth)
	{
		healthBar.transform.localScale = new Vector3(myHealth, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
	}

}
