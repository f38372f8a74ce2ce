using UnityEngine;
using Xunit;

public class ChestTests
{
    [Fact]
    public void ClickingA2ThenA3ScoresTheirProductAndOpensTheTile()
    {
        Play.Load(1);
        var two = Play.Tiles(2)[0];
        var three = Play.Tiles(3)[0];
        string gemRow = Play.Board.gemRows[three.y].text;
        Play.Click(two.x, two.y);
        Play.Click(three.x, three.y);
        Assert.Equal("Score: 6", Play.Score);
        Assert.Equal(int.Parse(gemRow) - 3 - (two.y == three.y ? 2 : 0), int.Parse(Play.Board.gemRows[three.y].text));
        Assert.False(Play.Tile(three).GetComponent<Collider2D>().enabled);
        Assert.False(Play.Chest(three).enabled);
    }
}
