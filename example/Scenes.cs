// The engine's part: lays out the game's two scenes in code, with blank placeholder art, as Unity
// would load them from the build (0 the main menu, 1 a floor).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Lay method builds one scene's objects from scratch. Engine.Frame calls it after removing
/// the old scene's root objects that are not kept.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The main menu's buttons call this object, as a UI button's OnClick does; null on a floor.
    /// </summary>
    public static UITouchControls menu;

    public static void Register()
    {
        // Array order is the build index: LoadScene(0) runs LayMenu and LoadScene(1) runs
        // LayFloor.
        Engine.scenes = new System.Action[] { LayMenu, LayFloor };
    }

    static void LayMenu()
    {
        Make("Main Camera", "MainCamera").AddComponent<Camera>();
        menu = Make("Menu").AddComponent<UITouchControls>();
        // Only the main menu controls start active; each other panel waits for its button.
        menu.mainMenuControls = Panel("Main Menu Controls", true);
        menu.statsScreen = Panel("Stats Screen", false);
        menu.statsScreenControls = Panel("Stats Screen Controls", false);
        menu.optionsScreen = Panel("Options Screen", false);
        menu.optionsScreenControls = Panel("Options Screen Controls", false);
        menu.tutorialScreen = Panel("Tutorial Screen", false);
        menu.tutorialScreenControls = Panel("Tutorial Screen Controls", false);
        menu.aboutUsScreen = Panel("About Us Screen", false);
        menu.aboutUsScreenControls = Panel("About Us Screen Controls", false);
    }

    static void LayFloor()
    {
        // Cleared so that Program.Press refuses menu buttons while a floor is shown.
        menu = null;
        Make("Main Camera", "MainCamera").AddComponent<Camera>();
        Make("Game State", "Game State").AddComponent<GameState>().screenFadeTexture = new Texture { name = "fade" };
        // One object carries all the floor's controllers, so GetComponent on any of them finds the
        // others.
        GameObject controller = Make("Game Controller", "GameController");
        controller.AddComponent<TouchControls>();
        controller.AddComponent<MarkerState>();
        controller.AddComponent<PowerUpState>();
        controller.AddComponent<RewardState>();
        BoardController board = controller.AddComponent<BoardController>();
        board.tileSprite2 = new Sprite { name = "reward2" };
        board.tileSprite3 = new Sprite { name = "reward3" };
        board.tileSpriteSnake = new Sprite { name = "monster" };
        // One slot per tile, filled below at index x + 5 * y.
        board.realBoard = new GameObject[25];
        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                // A tile's position is its grid cell, and its 1 by 1 box spans 1.5 to 2.5 across
                // for x = 2. A point exactly on a border, such as x = 2.5, lies in two boxes, and
                // the raycast takes the tile made first.
                GameObject tile = Make("Tile " + x + "," + y, "Tile", x, y);
                tile.AddComponent<Collider2D>();
                Art(tile, "floor");
                tile.AddComponent<TileSpriteSwapper>().alternateTiles = new[] { new Sprite { name = "floor2" } };
                // Chest, markers and reward are children at the tile's position with no collider,
                // so clicks hit the tile and removing the tile removes them.
                GameObject chest = Make("Chest", "Untagged", x, y, tile);
                Art(chest, "chest");
                chest.AddComponent<Animator>();
                for (int n = 1; n <= 4; n++)
                {
                    GameObject marker = Make("Marker " + n, "Marker", x, y, tile);
                    marker.AddComponent<MarkerController>().markerNumber = n;
                    // Markers start hidden; the marker test shows one appearing when the tile is
                    // tapped with a marker picked.
                    Art(marker, "marker" + n).enabled = false;
                }
                GameObject reward = Make("Reward", "Untagged", x, y, tile);
                reward.AddComponent<RewardController>();
                Art(reward, "reward1");
                reward.AddComponent<Animator>();
                // For example, tile 2,3 fills realBoard[17].
                board.realBoard[x + 5 * y] = reward;
            }
        }
        // Each clue set holds five labels, indexed by row y or column x; the tests compare
        // gemRows[y] and gemCollumns[x] with the board.
        board.gemRows = Labels("Gem Row ");
        board.snakeRows = Labels("Monster Row ");
        board.gemCollumns = Labels("Gem Column ");
        board.snakeCollumns = Labels("Monster Column ");
        for (int n = 1; n <= 4; n++)
        {
            // Marker buttons sit in row 6 at x 1 to 4, clear of the grid's rows 0 to 4, so click 1
            // 6 picks marker 1.
            GameObject button = Make("Set Marker " + n, "Set Marker", n, 6);
            button.AddComponent<MarkerController>().markerNumber = n;
            Art(button, "marker" + n);
            button.AddComponent<Collider2D>();
        }
        // Power ups sit in row 7: click 1 7 hits the score power up, and 2 7 hits the monster
        // finder.
        PowerUp("Score Power Up", 1);
        PowerUp("Monster Finder", 2);
        Label("Level Score", "Level Score").text = "Score: 0";
        Label("Global Score", "Global Score").gameObject.AddComponent<GlobalScoreController>();
        Label("Floor").gameObject.AddComponent<LevelTextController>();
        Label("Lives").gameObject.AddComponent<LivesTextController>();
    }

    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        // A null parent leaves the object at the root, where a scene load removes it unless it is
        // kept.
        made.transform.parent = parent?.transform;
        return made;
    }

    static SpriteRenderer Art(GameObject gameObject, string sprite)
    {
        SpriteRenderer renderer = gameObject.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = sprite };
        return renderer;
    }

    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = Make(name);
        Art(panel, name);
        // An inactive panel also hides its children, through activeInHierarchy.
        panel.SetActive(shown);
        return panel;
    }

    static void PowerUp(string name, int number)
    {
        GameObject button = Make(name, "Power Up", number, 7);
        button.AddComponent<PowerUpController>().powerUpNumber = number;
        Art(button, name);
        button.AddComponent<Collider2D>();
    }

    static Text Label(string name, string tag = "Untagged")
    {
        // Labels are left at (0,0) with no collider, so they never take a click from tile 0,0.
        return Make(name, tag).AddComponent<Text>();
    }

    static Text[] Labels(string name)
    {
        Text[] labels = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            labels[i] = Label(name + i);
        }
        return labels;
    }
}
