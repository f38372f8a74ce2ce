using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Updates the total score label every frame from GameState.
/// </summary>
public class GlobalScoreController : MonoBehaviour {
     Text globalScore;
     GameState gameState;

    // Use this for initialization
    void Start () {
        gameState = GameObject.FindGameObjectWithTag("Game State").GetComponent<GameState>();
        globalScore = this.gameObject.GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        globalScore.text = "Total Score: " + gameState.globalScore;
	}
}
