/*
 * Generates a 5×5 board of snakes and 1-, 2- and 3-value gem cells, copies it onto the scene tiles
 * and keeps the row and column hint labels current. Awake allocates the grid and runs
 * loadNewBoard, whose steps depend on their order: snakes go in first, then every other cell is
 * set to 1, then 3s and 2s replace some of those 1s, then the labels are written, then each tile's
 * RewardController and sprite are set from the grid. The level in GameState raises the snake and
 * bonus counts. RewardState calls WriteLabels and checkForGameWon after each claim, and both read
 * rewardClaimed from the tiles.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardController : MonoBehaviour {
    /// <summary>
    /// Grid indexed [x, y]; each cell holds 1, 2, 3 or snake (10).
    /// </summary>
    public int[,] board;
    /// <summary>
    /// Scene tiles in row-major order: the tile for cell (x, y) is at index x + boardSize * y, so
    /// (2, 1) maps to 7.
    /// </summary>
    public GameObject[] realBoard;
    GameState gameState;
    public Sprite tileSprite2;
    public Sprite tileSprite3;
    public Sprite tileSpriteSnake;
    public Text[] snakeRows;
    public Text[] snakeCollumns;
    public Text[] gemRows;
    public Text[] gemCollumns;

    /// <summary>
    /// Cell value for a snake. RewardController and RewardState use the same 10 to mean a snake,
    /// and WriteLabels divides by it to turn a tally into a snake count.
    /// </summary>
    const int snake = 10;
    int boardSize = 5;
    int numberOfSnakes = 5;
    float numberOfAdditionalPoints = 12;
    int levelScoreMultiplier = 10;

    void Awake()
    {
        gameState = GameObject.FindGameObjectWithTag("Game State").GetComponent<GameState>();
        board = new int[boardSize, boardSize];
        loadNewBoard();
    }

    void Update() {
    }

    public void loadNewBoard () {
        CreateSnakes();
        setBaseScore();
        addAdditionalPoints();
        WriteLabels();
        SwapSprites();
    }

    void CreateSnakes()
    {
        float count = 0;
        // Integer halving means level 1 adds 0 and level 4 adds 2. The field keeps its value, so
        // each loadNewBoard call adds again.
        numberOfSnakes += gameState.level/2;
        // The cap of 12 leaves 13 free cells, room for the at most 13 triples and doubles, so the
        // random retry loops always terminate.
        if(numberOfSnakes > 12)
        {
            numberOfSnakes = 12;
        }
        while (count < numberOfSnakes)
        {
            int newSnakeX = Random.Range(0, boardSize);
            int newSnakeY = Random.Range(0, boardSize);
            if (board[newSnakeX, newSnakeY] != snake)
            {
                board[newSnakeX, newSnakeY] = snake;
                count++;
            }
        }
    }

    void setBaseScore()
    {
        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                if (board[x, y] != snake)
                {
                    board[x, y] = 1;
                }
            }
        }
    }

    void addAdditionalPoints()
    {
        // The count grows by level/10 of itself, capped at 30: at level 1, 12 becomes 13.2.
        numberOfAdditionalPoints += numberOfAdditionalPoints * gameState.level/levelScoreMultiplier;
        if(numberOfAdditionalPoints > 30)
        {
            numberOfAdditionalPoints = 30;
        }
        // Worked for 13.2: triples = ceil(13.2 / 9) = 2 and doubles = ceil((13.2 − 6) / 2) = 4. At
        // the cap of 30 this gives 4 triples and 9 doubles, 13 cells.
        float numberOfTriples = Mathf.Ceil(numberOfAdditionalPoints / 9);
        float numberOfDoubles = Mathf.Ceil((numberOfAdditionalPoints - (numberOfTriples * 3)) / 2);
        while (numberOfTriples != 0)
        {
            int newTripleX = Random.Range(0, boardSize);
            int newTripleY = Random.Range(0, boardSize);
            // Only cells still worth 1 are taken, so a triple or double never lands on a snake or
            // on another bonus.
            if (board[newTripleX, newTripleY] != snake && board[newTripleX, newTripleY] != 2 && board[newTripleX, newTripleY] != 3)
            {
                board[newTripleX, newTripleY] = 3;
                numberOfTriples--;
            }
        }
        while (numberOfDoubles != 0)
        {
            int newDoubleX = Random.Range(0, boardSize);
            int newDoubleY = Random.Range(0, boardSize);
            if (board[newDoubleX, newDoubleY] != snake && board[newDoubleX, newDoubleY] != 2 && board[newDoubleX, newDoubleY] != 3)
            {
                board[newDoubleX, newDoubleY] = 2;
                numberOfDoubles--;
            }
        }
    }

    /// <summary>
    /// Sums the values of the unclaimed cells in one column that equal target, so the result is
    /// target times their count; claimed tiles drop out of the hints.
    /// </summary>
    int tallyCollumn(int target, int collumn)
    {
        int count = 0;
        for (int i = 0; i < boardSize; i++)
        {
            RewardController rewardCont = realBoard[collumn + boardSize*i].GetComponent<RewardController>();
            if (board[collumn, i] == target && !rewardCont.rewardClaimed)
            {
                count += board[collumn, i];
            }
        }
        return count;
    }

    /// <summary>
    /// Same as tallyCollumn, but along a row: i is the x index and row is the y index.
    /// </summary>
    int tallyRow(int target, int row)
    {
        int count = 0;
        for (int i = 0; i < boardSize; i++)
        {
            RewardController rewardCont = realBoard[i + boardSize*row].GetComponent<RewardController>();
            if (board[i, row] == target && !rewardCont.rewardClaimed)
            {
                count += board[i, row];
            }
        }
        return count;
    }

    public void WriteLabels()
    {
        for(int i = 0; i < boardSize; i++)
        {
			// The gem label is the total value of the unclaimed non-snake cells, for example 1 + 3
			// + 2 = 6.
			gemRows [i].text = (tallyRow (1, i)+ tallyRow (2, i) + tallyRow (3, i)).ToString();
			// Each unclaimed snake adds 10 to the tally, so dividing by snake gives the count: 20
			// becomes 2.
			snakeRows [i].text = (tallyRow (snake, i) / snake).ToString ();
            gemCollumns[i].text = (tallyCollumn(1, i) + tallyCollumn(2, i) + tallyCollumn(3, i)).ToString();
            snakeCollumns[i].text = (tallyCollumn(snake, i) / snake).ToString();
        }
    }

    void SwapSprites()
    {
        for (int x = 0; x < boardSize; x++)
        {
            for (int y = 0; y < boardSize; y++)
            {
                RewardController rewardScript = realBoard[x + boardSize * y].GetComponent<RewardController>();
                SpriteRenderer tileSprite = realBoard[x + boardSize * y].GetComponent<SpriteRenderer>();
                Animator anim = realBoard[x + boardSize * y].GetComponent<Animator>();
                // Value-1 cells and snakes get oneOrSnake set and their sprite hidden; 2 and 3
                // cells get their sprite and their animator value.
                if (board[x, y] == 1)
                {
                    rewardScript.rewardAmount = 1;
                    rewardScript.oneOrSnake = true;
                    tileSprite.enabled = false;
                }
                else if (board[x, y] == 2)
                {
                    tileSprite.sprite = tileSprite2;
                    rewardScript.rewardAmount = 2;
                    anim.SetInteger("RewardValue", board[x, y]);
                }
                else if (board[x, y] == 3)
                {
                    tileSprite.sprite = tileSprite3;
                    rewardScript.rewardAmount = 3;
                    anim.SetInteger("RewardValue", board[x, y]);
                }
                else if (board[x, y] == snake)
                {
                    tileSprite.sprite = tileSpriteSnake;
                    rewardScript.rewardAmount = snake;
                    rewardScript.oneOrSnake = true;
                    tileSprite.enabled = false;
                    anim.SetInteger("RewardValue", board[x, y]);
                }
            }
        }
    }

    /// <summary>
    /// The level is won once every tile without oneOrSnake (every 2 or 3) is claimed. The loop
    /// covers 25 tiles, which is boardSize squared.
    /// </summary>
    public bool checkForGameWon()
    {
        for (int i = 0; i < 25; i++)
        {
            RewardController rewardCont = realBoard[i].GetComponent<RewardController>();
            if (!rewardCont.oneOrSnake)
            {
                if (!rewardCont.rewardClaimed)
                {
                    return false;
                }
            }
        }
        return true;
    }
}
