using UnityEngine;
 
/// <summary>
/// Turns on the assigned environment object when the scene loads.
/// </summary>
public class open : MonoBehaviour {

	public GameObject envornment;
	/// <summary>
	/// Uses Awake so the environment is active before any Start in the scene runs.
	/// </summary>
	void Awake()
	{envornment.SetActive (true);

        
	}
	void Start () {
	

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
