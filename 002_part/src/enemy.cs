/*
 * Moves an enemy toward a target and plays walk or attack animations. It also keeps the player's
 * health in the static playercur_Health, which OnGui watches. Each hit trigger takes 2 off that
 * health and shrinks a health bar's x scale to the fraction that remains.
 */
using UnityEngine;
[System.Serializable]
public class enemy : MonoBehaviour
{
	public float max_Health;
	public static float playercur_Health;
	public GameObject healthBar;
	public bool IsRunning;
	public bool IsAttacking;
	private float distance;
	private bool isnaimated;
	public static bool Eanim;
	private int delay;
	private Ray ray;
	public GameObject TargetPos;
	private RaycastHit hit;
	private Transform capsTrans;

	public enemy()
	{
		this.max_Health = 20f;
		this.IsRunning = true;
		this.delay = 10;
	}

	public virtual void Start()
	{
		enemy.playercur_Health = this.max_Health;
		this.delay = 10;
		this.IsRunning = true;
		this.IsAttacking = false;
	}

	public virtual void Awake()
	{
		this.capsTrans = (Transform) this.GetComponent(typeof(Transform));
	}

	public virtual void Update()
	{
		this.distance = Vector3.Distance(this.transform.position, this.TargetPos.transform.position);
		// Within 1.1 units the enemy stops and attacks; farther away it walks toward the target at
		// 0.8 units per second.
		if (this.distance < 1.1f)
		{
			this.IsRunning = false;
			this.IsAttacking = true;
		}
		else
		{
			this.IsRunning = true;
			this.IsAttacking = false;
		}
		if (this.IsRunning)
		{
			this.Running();
		}
		if (!this.IsAttacking || !(enemy.playercur_Health > 0f))
		{
			return;
		}
		this.Attacking();
	}

	public virtual void Running()
	{
		this.transform.position = Vector3.MoveTowards(this.transform.position, this.TargetPos.transform.position, Time.deltaTime * 0.8f);
		this.GetComponent<Animation>().Play("walk");
	}

	public virtual void Attacking()
	{
		// Counts frames rather than seconds, so the attack animation restarts on every 10th frame.
		this.delay--;
		if (this.delay == 0)
		{
			this.GetComponent<Animation>().Play("attack");
			this.delay = 10;
		}
	}

	public virtual void OnTriggerEnter(Collider otherObj)
	{
		if (otherObj.tag == "PgetHit")
		{
			player.anim = true;
			enemy.playercur_Health -= 2f;
			print("player healt " + enemy.playercur_Health);
			// With a maximum of 20, one hit leaves 18 and a bar scale of 0.9, and ten hits reach
			// 0, which OnGui counts as a loss.
			float myHealth = enemy.playercur_Health / this.max_Health;
			this.SethealthBar(myHealth);
		}
		else
		{
			player.anim = false;
		}
	}

	public virtual void SethealthBar(float myHealth)
	{
		this.healthBar.transform.localScale = new Vector3(myHealth, this.healthBar.transform.localScale.y, this.healthBar.transform.localScale.z);
	}
}
