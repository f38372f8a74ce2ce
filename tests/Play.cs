using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes through the stand-in engine, as the example does.
/// </summary>
static class Play
{
    /// <summary>
    /// Clears every object, seeds Random and loads a scene.
    /// </summary>
    public static void Load(int scene, int seed = 1)
    {
        foreach (GameObject gameObject in Engine.Objects.ToArray())
        {
            Object.Destroy(gameObject);
        }
        Scenes.Register();
        Random.InitState(seed);
        SceneManager.LoadScene(scene);
        Wait(0.1f);
    }

    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            Engine.Frame();
        }
    }

    public static void Click(int x, int y)
    {
        Input.FeedClick(new Vector3(x, y, 0));
        Wait(0.5f);
    }

    public static void Click((int x, int y) tile)
    {
        Click(tile.x, tile.y);
    }

    /// <summary>
    /// Loads a floor at the given level through the kept GameState, or fails if it doesn't come.
    /// </summary>
    public static void LoadFloor(int level)
    {
        State.level = level;
        SceneManager.LoadScene(1);
        Assert.True(System.Threading.Tasks.Task.Run(() => Wait(0.1f)).Wait(10000), "floor " + level + " never loads");
    }

    public static T Find<T>(string tag) where T : Component
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
    }

    public static BoardController Board
    {
        get { return Find<BoardController>("GameController"); }
    }

    public static GameState State
    {
        get { return Find<GameState>("Game State"); }
    }

    public static string Score
    {
        get { return Find<UnityEngine.UI.Text>("Level Score").text; }
    }

    public static string Label(string name)
    {
        return Engine.Objects.First(o => o.name == name).GetComponent<UnityEngine.UI.Text>().text;
    }

    public static SpriteRenderer Button(int x, int y)
    {
        return Physics2D.Raycast(new Vector2(x, y), Vector2.zero).collider.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Every tile (x, y) whose board value is the one asked for.
    /// </summary>
    public static (int x, int y)[] Tiles(int value)
    {
        int[,] board = Board.board;
        return Enumerable.Range(0, 25).Select(i => (x: i % 5, y: i / 5)).Where(t => board[t.x, t.y] == value).ToArray();
    }

    public static GameObject Tile((int x, int y) tile)
    {
        return Board.realBoard[tile.x + 5 * tile.y].transform.parent.gameObject;
    }

    public static SpriteRenderer Chest((int x, int y) tile)
    {
        return Tile(tile).transform.Find("Chest").GetComponent<SpriteRenderer>();
    }
}
