/*
 * Plays the game headless through the stub engine and checks its rules with xUnit. Each test loads
 * a scene through Play and reaches tiles by board value: 10 is a monster and 2 and 3 are
 * multipliers, as the clue checks show. It then clicks or touches at grid coordinates, runs
 * frames, and reads the score, clue labels, lives and tints. Engine state is static, so the exit
 * test unhooks its quitting handler before the next test runs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void EachMenuScreenShowsAndMenuExitHidesIt()
    {
        Play.Load(0);
        UITouchControls menu = Scenes.menu;
        // Each tuple pairs a button with the two panels it should show; after each one,
        // MenuExitPress must bring the main menu back.
        var screens = new (Action press, GameObject screen, GameObject controls)[]
        {
            (menu.StatsPress, menu.statsScreen, menu.statsScreenControls),
            (menu.OptionsPress, menu.optionsScreen, menu.optionsScreenControls),
            (menu.TutorialPress, menu.tutorialScreen, menu.tutorialScreenControls),
            (menu.AboutUsPress, menu.aboutUsScreen, menu.aboutUsScreenControls),
        };
        foreach (var (press, screen, controls) in screens)
        {
            press();
            Assert.True(screen.activeSelf && controls.activeSelf && !menu.mainMenuControls.activeSelf);
            menu.MenuExitPress();
            Assert.True(!screen.activeSelf && !controls.activeSelf && menu.mainMenuControls.activeSelf);
        }
    }

    [Fact]
    public void ExitQuitsAndStartLaysAFloor()
    {
        Play.Load(0);
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        Scenes.menu.ExitPress();
        // Removed at once, because the event is static and a handler left hooked would outlive
        // this test.
        Application.quitting -= quitting;
        Assert.True(quit);
        Scenes.menu.StartPress();
        // 0.1 s is five frames, enough for the load StartPress asks for to run at the end of a
        // frame.
        Play.Wait(0.1f);
        Assert.Equal(25, GameObject.FindGameObjectsWithTag("Tile").Length);
    }

    [Fact]
    public void AFloorHoldsItsMonstersAndMultipliersAndCluesThatCountThem()
    {
        Play.Load(1);
        // Floor one holds five monsters, two 3s and four 2s; the other fourteen tiles hold other
        // values.
        Assert.Equal((5, 2, 4), (Play.Tiles(10).Length, Play.Tiles(3).Length, Play.Tiles(2).Length));
        int[,] board = Play.Board.board;
        for (int i = 0; i < 5; i++)
        {
            // The board is indexed [x, y], so a row fixes y and a column fixes x.
            var row = Enumerable.Range(0, 5).Select(x => board[x, i]).ToArray();
            var column = Enumerable.Range(0, 5).Select(y => board[i, y]).ToArray();
            // A gem clue sums the values under 10 in a line, and a monster clue counts the 10s.
            // For a row 1,2,10,3,1, they read 7 and 1.
            Assert.Equal(row.Where(v => v < 10).Sum().ToString(), Play.Board.gemRows[i].text);
            Assert.Equal(row.Count(v => v == 10).ToString(), Play.Board.snakeRows[i].text);
            Assert.Equal(column.Where(v => v < 10).Sum().ToString(), Play.Board.gemCollumns[i].text);
            Assert.Equal(column.Count(v => v == 10).ToString(), Play.Board.snakeCollumns[i].text);
        }
        // Monsters grow with the floor: eight on floor 6 and twelve on floor 16.
        Play.LoadFloor(6);
        Assert.Equal(8, Play.Tiles(10).Length);
        Play.LoadFloor(16);
        Assert.Equal(12, Play.Tiles(10).Length);
    }

    [Fact]
    public void ClickingA2ThenA3ScoresTheirProductAndOpensTheTile()
    {
        Play.Load(1);
        var three = Play.Tiles(3)[0];
        // The 2 makes the score 2, so the 3 brings it to 2 × 3 = 6; the clues are read first to
        // check that they drop by 3.
        Play.Click(Play.Tiles(2)[0]);
        int row = int.Parse(Play.Board.gemRows[three.y].text);
        int column = int.Parse(Play.Board.gemCollumns[three.x].text);
        Play.Click(three);
        Assert.Equal("Score: 6", Play.Score);
        Assert.Equal((row - 3, column - 3), (int.Parse(Play.Board.gemRows[three.y].text), int.Parse(Play.Board.gemCollumns[three.x].text)));
        Assert.False(Play.Tile(three).GetComponent<Collider2D>().enabled);
        Assert.False(Play.Chest(three).enabled);
    }

    [Fact]
    public void ATouchThatBeginsOnATileOpensIt()
    {
        Play.Load(1);
        var three = Play.Tiles(3)[0];
        Input.FeedTouch(new Vector2(three.x, three.y));
        Play.Wait(0.5f);
        Assert.Equal("Score: 3", Play.Score);
    }

    [Fact]
    public void AMonsterCostsALifeAndWithNoneLeftStartsOver()
    {
        Play.Load(1);
        var three = Play.Tiles(3)[0];
        // The click on the 3 comes while the monster's loss plays out and leaves its chest closed.
        // Two seconds later, lives are down from 3 to 2 and the menu is back.
        Play.Click(Play.Tiles(10)[0]);
        Play.Click(three);
        Assert.True(Play.Chest(three).enabled);
        Play.Wait(2);
        GameState state = Play.State;
        Assert.Equal(2, state.lives);
        Assert.NotNull(Scenes.menu);
        (state.lives, state.level, state.globalScore) = (0, 4, 50);
        // With lives 0, floor 4 and 50 points forced above, the next monster starts over at floor
        // 1 with three lives and no score.
        Scenes.menu.StartPress();
        Play.Wait(0.1f);
        Play.Click(Play.Tiles(10)[0]);
        Play.Wait(2);
        Assert.Equal((1, 3, 0), (state.level, state.lives, state.globalScore));
    }

    [Fact]
    public void AWonFloorAddsItsScoreAndALifeAndMovesOn()
    {
        Play.Load(1);
        foreach (var tile in Play.Tiles(2).Concat(Play.Tiles(3)))
        {
            Play.Click(tile);
        }
        // Opening every 2 and 3 wins the floor: 2 × 2 × 2 × 2 × 3 × 3 = 144, lives 3 + 1, and
        // floor 2.
        Play.Wait(1);
        GameState state = Play.State;
        Assert.Equal((144, 4, 2), (state.globalScore, state.lives, state.level));
        Scenes.menu.StartPress();
        Play.Wait(0.1f);
        // LayFloor makes a Game State on every load, yet only one must remain, and the labels must
        // show the totals it carries.
        Assert.Single(GameObject.FindGameObjectsWithTag("Game State"));
        Assert.Equal(("Floor: 2", "Lives: 4", "Total Score: 144"), (Play.Label("Floor"), Play.Label("Lives"), Play.Label("Global Score")));
    }

    [Fact]
    public void AMarkerShowsOnATappedTileAndHidesWhenItIsOpened()
    {
        Play.Load(1);
        var two = Play.Tiles(2)[0];
        SpriteRenderer marker = Play.Tile(two).transform.Find("Marker 1").GetComponent<SpriteRenderer>();
        // With marker 1 picked, taps on the 2 toggle its marker instead of opening it. Picking the
        // button again drops the marker, so the next tap opens the tile for 2 and hides it.
        Play.Click(1, 6);
        Play.Click(two);
        Assert.True(marker.enabled);
        Play.Click(two);
        Assert.False(marker.enabled);
        Play.Click(two);
        Play.Click(1, 6);
        Play.Click(two);
        Assert.Equal("Score: 2", Play.Score);
        Assert.False(marker.enabled);
    }

    [Fact]
    public void TheScorePowerUpSquaresOneMultiplierOnlyWhileArmed()
    {
        Play.Load(1);
        var threes = Play.Tiles(3);
        // Arming then disarming leaves the button white. Armed, it turns the next 3 into 9, so 3 ×
        // 9 = 27. Once spent, the button is green and clicks leave it unarmed.
        Play.Click(1, 7);
        Play.Click(1, 7);
        Assert.Equal(Color.white, Play.Button(1, 7).color);
        Play.Click(threes[0]);
        Assert.Equal("Score: 3", Play.Score);
        Play.Click(1, 7);
        Play.Click(threes[1]);
        Assert.Equal("Score: 27", Play.Score);
        Play.Click(1, 7);
        Play.Click(1, 7);
        Assert.False(Play.State.scoreMultiplierPowerUp);
        Assert.Equal(Color.green, Play.Button(1, 7).color);
    }

    [Fact]
    public void TheMonsterFinderScoresTheHigherTileLessOneAndClearsBothChests()
    {
        Play.Load(1);
        var (two, three) = (Play.Tiles(2)[0], Play.Tiles(3)[1]);
        // After the first 3 the score is 3, and the finder on a 2 and a 3 multiplies it by 3 − 1,
        // giving 6.
        Play.Click(Play.Tiles(3)[0]);
        Play.Click(2, 7);
        Play.Click(two);
        Play.Click(three);
        Assert.Equal("Score: 6", Play.Score);
        Assert.False(Play.Chest(two).enabled || Play.Chest(three).enabled);
        Assert.Equal(Color.green, Play.Button(2, 7).color);
    }

    [Fact]
    public void TheMonsterFinderOnEqualTilesScoresNothingOrCostsALife()
    {
        Play.Load(1);
        var twos = Play.Tiles(2);
        Play.Click(Play.Tiles(3)[0]);
        Play.Click(2, 7);
        Play.Click(twos[0]);
        // The finder tints the first chosen chest black, and pressing the finder again cancels and
        // restores white. Two 2s then keep the score at 3, as 3 × (2 − 1) = 3.
        Assert.Equal(Color.black, Play.Chest(twos[0]).color);
        Play.Click(2, 7);
        Assert.Equal(Color.white, Play.Chest(twos[0]).color);
        Play.Click(2, 7);
        Play.Click(twos[0]);
        Play.Click(twos[1]);
        Assert.Equal(3, Play.State.levelScore);
        Play.Load(1);
        Play.Click(2, 7);
        // Two monsters chosen with the finder cost one life, from 3 to 2.
        Play.Click(Play.Tiles(10)[0]);
        Play.Click(Play.Tiles(10)[1]);
        Play.Wait(2);
        Assert.Equal(2, Play.State.lives);
    }
}
