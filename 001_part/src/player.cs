/*
 * Controls the fighter by touch: Update maps each touch to attack, walk toward TargetPos or walk
 * back, and falls back to idle. OnGUI only draws the three buttons at the same rects and hides
 * them once any OnGui flag is set. Trigger hits tagged EgetHit lower the static enemycur_Health,
 * which OnGui.Update watches for a win.
 */
using UnityEngine;
 
public class player : MonoBehaviour {

	public GUIStyle Attack;
	public GUIStyle Left;
	public GUIStyle Right;
	Rect Attackrect;
	Rect Leftrect;
	Rect Rightrect;

	public GameObject TargetPos;
	float speed = 1.0f;
	public float max_Health = 20;
	public static float enemycur_Health;
	public GameObject healthBar;
	float distance;
	bool isanimated=false;
	bool isattack=false;
	public static bool anim;
	bool isanimation;
	public static bool isAttackhit;


	void Start () {
		// These rects must match the OnGUI RepeatButton rects so the drawn buttons and the touch
		// areas line up.
		Attackrect = new Rect (Screen.width * .8f, Screen.height * 0.6f, Screen.width * .15f, Screen.height * .26f);
		Leftrect = new Rect (Screen.width * .04f, Screen.height * 0.7f, Screen.width * .09f, Screen.height * .16f);

		Rightrect = new Rect (Screen.width * .16f, Screen.height * 0.7f, Screen.width * .09f,Screen.height * .16f );
		Attack.normal.background = Resources.Load ("gameplay/attack") as Texture2D;
		Attack.hover.background = Resources.Load ("gameplay/attack") as Texture2D;
		Attack.active.background = Resources.Load ("gameplay/attack") as Texture2D;
		Left.normal.background = Resources.Load ("gameplay/left-on") as Texture2D;
		Left.hover.background = Resources.Load ("gameplay/left-on") as Texture2D;
		Left.active.background = Resources.Load ("gameplay/left-on") as Texture2D;
		Right.normal.background = Resources.Load ("gameplay/Right-on") as Texture2D;
		Right.hover.background = Resources.Load ("gameplay/Right-on") as Texture2D;
		Right.active.background = Resources.Load ("gameplay/Right-on") as Texture2D;
		enemycur_Health = max_Health;
		GetComponent<Animation> ().Play ("idle",PlayMode.StopAll);
	}
	
	void FixedUpdate () {
		// Set in FixedUpdate, so Update may read a value from the previous physics step.
		distance = Vector3.Distance(transform.position, TargetPos.transform.position);

	}
	void Update () {



		int fingerCount =Input.touchCount;
		
		if(fingerCount > 0)
		{
			
			// Each touch plays an animation, so with several fingers the last touch in the array
			// decides which one runs.
			foreach (Touch touch in Input.touches)
			{
				// Get the screen position of the touch
				
				Vector2 screenPos = touch.position;
				
				// Touch y counts from the bottom, GUI Rect y from the top: at height 720 a touch
				// at y 200 becomes 520, inside Attackrect (432 to 619.2).
				screenPos.y = Screen.height - screenPos.y;  // Flip it
				
				// if that touch is in the attack button then attack
				if (Attackrect.Contains(screenPos))
				{	
						GetComponent<Animation> ().Play ("attack",PlayMode.StopAll);
				}
				else if (Rightrect.Contains(screenPos))
				{
					// Forward walking stops at the same 1.1 range where enemy starts attacking.
					if(distance>1.1){
						GetComponent<Animation> ().Play ("walk",PlayMode.StopAll);
						transform.position = Vector3.MoveTowards(transform.position, TargetPos.transform.position, Time.deltaTime * speed);
					}
				}
				else if(Leftrect.Contains(screenPos))
				{
						// Translate uses local space, so this moves backward along the fighter's
						// own facing, with no distance limit.
						transform.Translate(-Vector3.forward * speed * Time.deltaTime);
						GetComponent<Animation> ().Play ("walk",PlayMode.StopAll);
				}
				
				else
				
				{
					//if not  then idle
						GetComponent<Animation> ().Play ("idle",PlayMode.StopAll);
				}
			}
		}
		else
		{
			//no touch is made in apropriate time then idle
				GetComponent<Animation> ().Play ("idle",PlayMode.StopAll);
		}
	}


	void animation()
	{

	}

	void OnGUI()
	{ 
		if (!OnGui.levelCompleted && !OnGui.isCrashed && !OnGui.isPaused) { 
			// The bodies are empty: the buttons are only drawn, and input comes from Input.touches
			// in Update.
			if (GUI.RepeatButton(new Rect (Screen.width * .8f, Screen.height * 0.6f, Screen.width * .15f, Screen.height * .26f), string.Empty, Attack)) {
			}
			if (GUI.RepeatButton(new Rect (Screen.width * .16f, Screen.height * 0.7f, Screen.width * .09f,Screen.height * .16f ), string.Empty, Right)) {
			}
			if (GUI.RepeatButton(new Rect (Screen.width * .04f, Screen.height * 0.7f, Screen.width * .09f, Screen.height * .16f), string.Empty, Left)) {
			}
		}

		else if (OnGui.levelCompleted) {
			OnGui.levelCompleted = true;
		}
		else if (OnGui.isCrashed) {
			OnGui.isCrashed = true;
		}
		else
		{OnGui.isPaused=true;
		}
	}


	void OnTriggerEnter(Collider otherObj) {
		if (otherObj.tag == "EgetHit") {
			
			// With max_Health 20, ten hits bring it to 0, below the win threshold of 1 in
			// OnGui.Update.
			enemycur_Health-=2;

			print("enemy healt "+enemycur_Health);
			float Helath_pct = enemycur_Health/max_Health;
			SethealthBar (Helath_pct);
		}
		
	}

	void SethealthBar(float myHealth)
	{
		healthBar.transform.localScale = new Vector3(myHealth,healthBar.transform.localScale.y,healthBar.transform.localScale.z);
	}



}
