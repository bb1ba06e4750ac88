using UnityEngine;

/// <summary>
/// Drains health by 2 every second from one second after Start and scales the bar to match.
/// </summary>
public class Health : MonoBehaviour
{
	public float cur_Health;
	public float max_Health = 100;
	public GameObject healthBar;
	void Start ()
	{
		cur_Health = max_Health;
		InvokeRepeating ("decreasehealt", 1f, 1f);
	}

	void Update ()
	{
	}

	void decreasehealt ()
	{
		// With max 100 the bar shrinks 0.02 per tick and stays empty at zero after 50 ticks.
		cur_Health = Mathf.Max (0, cur_Health - 2);
		float Helath_pct = cur_Health / max_Health;
		SethealthBar (Helath_pct);
	}

	public void SethealthBar (float myHealth)
	{
		// Only the x scale changes, so the bar shrinks along its x axis; 0.5 gives half width.
		healthBar.transform.localScale = new Vector3 (myHealth, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
	}

}
