/*
 * Handles the score-multiplier and snake-finder power-up buttons. A tap switches a button between
 * armed (black) and idle (white) and sets the matching flag on GameState, which RewardState reads
 * when a tile is tapped. When RewardState spends a power-up it calls powerUpUsed, which turns the
 * button green and stops it being armed again.
 */
using UnityEngine;

public class PowerUpState : MonoBehaviour {
    GameState gameState;
    GameObject powerUpScore;
    GameObject powerUpSnake;
    RewardState rewardState;
    bool powerUpScoreUsed;
    bool powerUpSnakeUsed;

    /// <summary>
    /// RewardState passes these values as the literals 1 and 2 to powerUpUsed.
    /// </summary>
    const int scorePowerUp = 1;
    const int snakePowerUp = 2;

    // Use this for initialization
    void Start () {
        gameState = this.gameObject.GetComponent<GameState>();
        rewardState = this.gameObject.GetComponent<RewardState>();
    }
	
	// Update is called once per frame
	void Update () {

        // Fetched again each frame from the tagged object, replacing the one Start found on this
        // GameObject.
        gameState = GameObject.FindGameObjectWithTag("Game State").GetComponent<GameState>();
    }

    public void PowerUp(RaycastHit2D touchRay)
    {
        SpriteRenderer powerUpSprite = touchRay.collider.gameObject.GetComponent<SpriteRenderer>();
        PowerUpController powerUpController = touchRay.collider.gameObject.GetComponent<PowerUpController>();
        if (powerUpController.powerUpActive)
        {
            if(powerUpController.powerUpNumber == scorePowerUp)
            {
                gameState.scoreMultiplierPowerUp = false;
                // A used button keeps its green colour instead of going back to white.
                if (!powerUpScoreUsed)
                {
                    powerUpSprite.color = Color.white;
                }
                    
            }
            else if(powerUpController.powerUpNumber == snakePowerUp)
            {
                gameState.snakeCheckPowerUp = false;
                // Disarming the snake finder after one tile was picked restores that tile's colour
                // and clears the pick.
                rewardState.resetSnakeTile();
                if (!powerUpSnakeUsed)
                {
                    powerUpSprite.color = Color.white;
                }   
            }
            powerUpController.powerUpActive = false;
        }
        else
        {
            if(powerUpController.powerUpNumber == scorePowerUp && !powerUpScoreUsed)
            {
                powerUpSprite.color = Color.black;
                // The object is kept so powerUpUsed can recolour it; powerUpUsed therefore needs
                // this power-up to have been armed here first.
                powerUpScore = touchRay.collider.gameObject;
                gameState.scoreMultiplierPowerUp = true;
                powerUpController.powerUpActive = true;

            }
            else if(powerUpController.powerUpNumber == snakePowerUp && !powerUpSnakeUsed)
            {
                powerUpSprite.color = Color.black;
                powerUpSnake = touchRay.collider.gameObject;
                gameState.snakeCheckPowerUp = true;
                powerUpController.powerUpActive = true;
            }
        }
    }

    public void powerUpUsed(int usedPowerUp)
    {
        if(usedPowerUp == scorePowerUp)
        {
            SpriteRenderer powerUpSprite = powerUpScore.GetComponent<SpriteRenderer>();
            powerUpSprite.color = Color.green;
            powerUpScoreUsed = true;
        }
        else if(usedPowerUp == snakePowerUp)
        {
            SpriteRenderer powerUpSprite = powerUpSnake.GetComponent<SpriteRenderer>();
            powerUpSprite.color = Color.green;
            powerUpSnakeUsed = true;
        }
    }
}
