using UnityEngine;

/// <summary>
/// Holds a power-up button's id and whether it is currently armed.
/// </summary>
public class PowerUpController : MonoBehaviour {
    public int powerUpNumber;
    public bool powerUpActive;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
