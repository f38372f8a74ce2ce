using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Updates the lives label every frame from GameState.
/// </summary>
public class LivesTextController : MonoBehaviour {
     Text lives;
     GameState gameState;

    // Use this for initialization
    void Start () {
        gameState = GameObject.FindGameObjectWithTag("Game State").GetComponent<GameState>();
        lives = this.gameObject.GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        lives.text = "Lives: " + gameState.lives;
	}
}
