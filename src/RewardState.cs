/*
 * Turns tile taps into score. TileBreak either claims the tile at once or, with the snake finder
 * armed, collects two taps and passes them to FindSnake. CalculateScore multiplies the level
 * score, applies the multiplier and ends the level on a snake. After each change it refreshes the
 * board labels and checks for a win through BoardController. The lastTile fields hold the first
 * tile of a snake-finder pair between taps, with tileHitAmount counting the taps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardState : MonoBehaviour {
    GameState gameState;
    Text levelScoreText;
    BoardController boardController;
    int tileHitAmount;
    SpriteRenderer tileSprite;
    Collider2D tileCollider;
    RewardController rewardController;
    PowerUpState powerUpState;
    Animator rewardAnimator;
    RewardController lastTileReward;
    SpriteRenderer lastTileSprite;
    Collider2D lastTileCollider;

    Vector3 mimicAnimationScale = new Vector3(.3f, .3f, .3f);

    // Use this for initialization
    void Start () {
        gameState = GameObject.FindGameObjectWithTag("Game State").GetComponent<GameState>();
        boardController = this.gameObject.GetComponent<BoardController>();
        powerUpState = this.gameObject.GetComponent<PowerUpState>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void TileBreak(RaycastHit2D touchRay)
    {
        tileSprite = touchRay.collider.transform.Find("Chest").GetComponent<SpriteRenderer>();
        Animator anim = touchRay.collider.transform.Find("Chest").GetComponent<Animator>();
        tileCollider = touchRay.collider.gameObject.GetComponent<Collider2D>();
        rewardController = touchRay.collider.gameObject.GetComponentInChildren<RewardController>();
        rewardAnimator = touchRay.collider.gameObject.GetComponentInChildren<Animator>();
        if (!gameState.snakeCheckPowerUp)
        {   
            // 10 is the snake value: ordinary tiles open their chest, while snakes play the Mimic
            // animation and lose the level in CalculateScore.
            if(rewardController.rewardAmount != 10)
            {
                touchRay.collider.transform.Find("Reward").GetComponent<RewardController>().RemoveChest(anim, tileSprite);
            }
            else
            {
                anim.SetBool("Mimic", true);
            }
            tileCollider.enabled = false;
            rewardController.rewardClaimed = true;
            CalculateScore(rewardController.rewardAmount);
        }
        else
        {
            // On the first tap of the pair, the tile is remembered and darkened; the second tap,
            // on any tile, resolves both.
            if (tileHitAmount == 0)
            {
                lastTileSprite = tileSprite;
                lastTileCollider = touchRay.collider.gameObject.GetComponent<Collider2D>();
                lastTileReward = touchRay.collider.gameObject.GetComponentInChildren<RewardController>();
                tileSprite.color = Color.black;
                tileHitAmount++;
            }
            else
            {
                FindSnake();
            }
        }
    }

    public void CalculateScore(int tileWorth)
    {
        levelScoreText = GameObject.FindGameObjectWithTag("Level Score").GetComponent<Text>();
        // A snake starts GameOver, but the method continues, redrawing the unchanged score and the
        // labels.
        if (tileWorth == 10)
        {
            StartCoroutine(disableAnimation(rewardAnimator));
            gameState.StartCoroutine("GameOver");
        }

        else if (gameState.levelScore == 0)
        {
            if (gameState.scoreMultiplierPowerUp)
            {
                // The multiplier squares the tile's worth (a first 3 scores 9) and is spent at
                // once.
                gameState.levelScore = tileWorth * tileWorth;
                gameState.scoreMultiplierPowerUp = false;
                powerUpState.powerUpUsed(1);//1 = score multiplier
            }
            else
            {
                gameState.levelScore = tileWorth;
            }
        }
        else
        {
            if (gameState.scoreMultiplierPowerUp)
            {
                gameState.levelScore = gameState.levelScore * (tileWorth * tileWorth);
                gameState.scoreMultiplierPowerUp = false;
                powerUpState.powerUpUsed(1);//1 = score multiplier
            }
            else
            {
                // Later tiles multiply the score, so 1s leave it unchanged. Tiles 2 then 3 give 2,
                // then 6; with the multiplier armed on the 3, the result is 2 × 9 = 18.
                gameState.levelScore = gameState.levelScore * tileWorth;
            }
        }
        StartCoroutine(disableAnimation(rewardAnimator));
        levelScoreText.text = "Score: " + gameState.levelScore;
        boardController.WriteLabels();
        if (boardController.checkForGameWon())
        {
            // Started on GameState, which persists across the scene load that gameWin triggers.
            gameState.StartCoroutine("gameWin");
        }
    }

    void FindSnake()
    {
        int rewardA = rewardController.rewardAmount;
        int rewardB = lastTileReward.rewardAmount;
        // The pair scores one less than its better tile: a 3 with a snake scores 2, and a 2 with a
        // 1 scores 1. A snake is not scored here, so the pair ends the level only when both tiles
        // are snakes.
        if (rewardA != rewardB)
        {
            if (rewardA == 10)
            {
                CalculateScore(rewardB - 1);
            }
            else if (rewardB == 10)
            {
                CalculateScore(rewardA - 1);
            }
            else if (rewardB > rewardA)
            {
                CalculateScore(rewardB - 1);
            }
            else
            {
                CalculateScore(rewardA - 1);
            }
        }
        else
        {
            if(rewardA == 10)
            {
                gameState.StartCoroutine("GameOver");
            }
        }
        // Both tiles are claimed and hidden whatever they held, and the finder is spent.
        rewardController.rewardClaimed = true;
        tileSprite.enabled = false;
        tileCollider.enabled = false;
        lastTileReward.rewardClaimed = true;
        lastTileSprite.enabled = false;
        lastTileCollider.enabled = false;
        tileHitAmount = 0;
        gameState.snakeCheckPowerUp = false;
        powerUpState.powerUpUsed(2);//2 = snake finder
    }

    public void resetSnakeTile()
    {
        // Acts only after the finder flag has been cleared and while a first tile is still
        // pending.
        if(!gameState.snakeCheckPowerUp && tileHitAmount == 1)
        {
            lastTileSprite.color = Color.white;
            tileHitAmount = 0;
        }
    }

    IEnumerator disableAnimation(Animator anim)
    {
        anim.SetBool("Animate", true);
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("Animate", false);
    }

}
