using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Updates the floor label every frame from GameState.
/// </summary>
public class LevelTextController : MonoBehaviour {
     Text level;
     GameState gameState;

    // Use this for initialization
    void Start () {
        gameState = GameObject.FindGameObjectWithTag("Game State").GetComponent<GameState>();
        level = this.gameObject.GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        level.text = "Floor: " + gameState.level;
	}
}
