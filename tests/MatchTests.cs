/*
 * Each test drives a match through the host: Host.Start loads StartScene, the ClickPVPModel press
 * is expected to reach the board, and clicks go to tiles by their board coordinate. Results are
 * read back from the scene. A piece is found by its parent tile, a lit tile by an enabled renderer
 * and its colour, and the outcome by the tooltip text and the win tween's progress. Several tests
 * write tile node values directly, staging floor levels without building any floor objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 to 13: the match in gameScene, played through the host's clicks.</summary>
public class MatchTests
{
    /// <summary>Starts a match and clicks the four placements: player one, two, one, two.</summary>
    static void Match(int x1, int z1, int x2, int z2, int x3, int z3, int x4, int z4)
    {
        // Host.Start reloads StartScene, and loading replaces Engine's object and coroutine lists,
        // so no piece or tile from an earlier test is found.
        Host.Start();
        Host.Press("ClickPVPModel");
        Click(x1, z1, x2, z2, x3, z3, x4, z4);
    }

    static void Click(params int[] tiles)
    {
        // tiles holds x, z pairs, so the index steps by two.
        for (int i = 0; i < tiles.Length; i += 2)
        {
            // Host.Click returns false when no tile has the coordinate, so a wrong coordinate
            // fails here, not at a later assertion.
            Assert.True(Host.Click(tiles[i], tiles[i + 1]));
        }
    }

    static gridScript Tile(int x, int z)
    {
        // Single throws if no tile or more than one tile has the coordinate, so a duplicated cell
        // fails the test.
        return UnityEngine.Object.FindObjectsOfType<gridScript>().Single(t => t.coor.X == x && t.coor.Z == z);
    }

    /// <summary>The piece standing on the tile at x, z, or null.</summary>
    static NewHero Piece(int x, int z)
    {
        // A piece belongs to a tile through its transform parent, not its position, just as
        // Host.Screen reads it.
        return UnityEngine.Object.FindObjectsOfType<NewHero>().SingleOrDefault(p => p.transform.parent == Tile(x, z).transform);
    }

    /// <summary>The lit tiles as "X,Z" in board order; yellow: those lit for a build.</summary>
    static string Lit(bool yellow = false)
    {
        // A tile counts as lit when its renderer is enabled; yellow picks the build colour,
        // otherwise every other colour. Sorting by Z, then X gives strings such as "4,4 5,4 4,5".
        return string.Join(" ", UnityEngine.Object.FindObjectsOfType<gridScript>()
            .Where(t => t.GetComponent<MeshRenderer>().enabled && t.GetComponent<MeshRenderer>().material.color.Equals(Color.yellow) == yellow)
            .OrderBy(t => t.coor.Z).ThenBy(t => t.coor.X).Select(t => t.coor.X + "," + t.coor.Z));
    }

    static string Tooltip()
    {
        return UnityEngine.Object.FindObjectOfType<PVPModel>().tooltip.text;
    }

    static bool Victory()
    {
        // Any frame of the win tween played forward makes progress greater than zero.
        return UnityEngine.Object.FindObjectOfType<PVPModel>().win.progress > 0;
    }

    [Fact]
    public void BoardAndPlacementsAlternateAndRefuseAnOccupiedTile()
    {
        Host.Start();
        Host.Press("ClickPVPModel");
        for (int x = 1; x <= 5; x++)
        {
            for (int z = 1; z <= 5; z++)
            {
                Vector3 position = Tile(x, z).transform.position;
                // Cells are 1.85 apart from -3.7, so x = 5 gives -3.7 + 4 * 1.85 = 3.7; the 3 is
                // the number of decimal places compared.
                Assert.Equal(-3.7f + (x - 1) * 1.85f, position.x, 3);
                Assert.Equal(-3.7f + (z - 1) * 1.85f, position.z, 3);
            }
        }
        Click(1, 1);
        Assert.Equal("玩家二创建第一个角色", Tooltip());
        // A second click on the tile player one just took must add no piece and leave the prompt
        // unchanged.
        Click(1, 1);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<NewHero>());
        Assert.Equal("玩家二创建第一个角色", Tooltip());
        Click(5, 5, 1, 5);
        Assert.Equal("玩家二创建第二个角色", Tooltip());
        Click(5, 1);
        Assert.Equal(new[] { "Player1", "Player2", "Player1", "Player2" }, new[] { Piece(1, 1).tag, Piece(5, 5).tag, Piece(1, 5).tag, Piece(5, 1).tag });
        Assert.Equal(gridState.playerInClearing, Tile(1, 1).node);
        Assert.Equal("玩家二移动回合", Tooltip());
        Assert.Equal(Actor.Player2, ActionScript.Instance.actor);
        // After the fourth placement, nothing is lit until player two selects a piece.
        Assert.Equal("", Lit());
    }

    [Fact]
    public void SelectedPieceWalksToAHighlightedTile()
    {
        Match(1, 1, 5, 5, 1, 5, 5, 1);
        Click(5, 5);
        Assert.Equal("4,4 5,4 4,5", Lit());
        Click(4, 4);
        Assert.Equal("Player2", Piece(4, 4).tag);
        Assert.Equal(Tile(4, 4).transform.position, Piece(4, 4).transform.position);
        // The tile the piece left returns to clearing, and the tile it reached becomes
        // playerInClearing.
        Assert.Equal(gridState.clearing, Tile(5, 5).node);
        Assert.Equal(gridState.playerInClearing, Tile(4, 4).node);
        Assert.Equal("玩家二建筑回合", Tooltip());
        Assert.False(Victory());
    }

    /// <summary>Half-second frames: each step of the walk is longer than the zone around the tile.</summary>
    [Fact]
    public void AWalkInSlowFramesStillEndsOnTheTile()
    {
        Match(1, 1, 5, 5, 1, 5, 5, 1);
        // deltaTime is static and shared by every test, so the finally block restores it even when
        // an assertion throws.
        float frame = Time.deltaTime;
        Time.deltaTime = 0.5f;
        try
        {
            Click(5, 5, 5, 4);
            Assert.Equal(Tile(5, 4).transform.position, Piece(5, 4).transform.position);
        }
        finally
        {
            Time.deltaTime = frame;
        }
    }

    [Fact]
    public void BuildPlacesAFloorAndPassesTheTurn()
    {
        Match(1, 1, 5, 5, 1, 5, 5, 1);
        Click(5, 5, 4, 4);
        // All eight neighbours of (4, 4) are free, so every one of them is offered for the build.
        Assert.Equal("3,3 4,3 5,3 3,4 5,4 3,5 4,5 5,5", Lit(yellow: true));
        Click(4, 5);
        Assert.Equal(gridState.oneFloor, Tile(4, 5).node);
        Transform floor = UnityEngine.Object.FindObjectsOfType<Transform>().Single(t => t.gameObject.name == "firstFloor(Clone)");
        Assert.Equal(new Vector3(Tile(4, 5).transform.position.x, 0.43f, Tile(4, 5).transform.position.z), floor.position);
        Assert.Equal("", Lit(yellow: true));
        Assert.Equal("玩家一移动回合", Tooltip());
        Assert.Equal(Actor.Player1, ActionScript.Instance.actor);
    }

    [Theory]
    [InlineData(gridState.threeFloor, true)]
    [InlineData(gridState.twoFloor, false)]
    public void MovingOntoTheThirdFloorWins(gridState target, bool wins)
    {
        Match(1, 1, 3, 3, 1, 5, 5, 1);
        // Setting the node stands the piece on the second floor while the scene has no floor
        // objects at all.
        Tile(3, 3).node = gridState.playerInTwoFloor;
        Tile(3, 4).node = target;
        Click(3, 3, 3, 4);
        Assert.Equal(wins, Victory());
    }

    [Fact]
    public void MoveHighlightsFollowTheFloorThePieceStandsOn()
    {
        Match(1, 1, 3, 3, 1, 5, 5, 1);
        Tile(2, 2).node = gridState.oneFloor;
        Tile(2, 3).node = gridState.twoFloor;
        Tile(2, 4).node = gridState.threeFloor;
        Tile(3, 2).node = gridState.fourFloor;
        Click(3, 3);
        // From clearing level, (2, 2) one floor up is lit, while (2, 3), (2, 4) and the fourFloor
        // tile (3, 2) are not.
        Assert.Equal("2,2 4,2 4,3 3,4 4,4", Lit());
        // (1, 3) is not lit, so the click drops the selection before the piece is restaged on the
        // second floor.
        Click(1, 3);
        Tile(3, 3).node = gridState.playerInTwoFloor;
        Click(3, 3);
        // Two floors up, (2, 3) and (2, 4) become reachable, but fourFloor (3, 2) still is not.
        Assert.Equal("2,2 4,2 2,3 4,3 2,4 3,4 4,4", Lit());
    }

    [Fact]
    public void OffTheHighlightsDropsTheSelectionAndTheOtherPlayersPieceCannotBeSelected()
    {
        Match(1, 1, 3, 3, 1, 5, 5, 1);
        // (1, 1) holds player one's piece during player two's move, so nothing lights.
        Click(1, 1);
        Assert.Equal("", Lit());
        Click(3, 3);
        Assert.NotEqual("", Lit());
        Click(1, 3);
        Assert.Equal("", Lit());
        // With no selection, clicking a free tile moves no piece and keeps the prompt.
        Click(2, 2);
        Assert.Equal("Player2", Piece(3, 3).tag);
        Assert.Equal("玩家二移动回合", Tooltip());
    }

    /// <summary>The piece climbs from the first floor onto a tile of level stand, then builds on (3, 5).</summary>
    [Theory]
    [InlineData(gridState.clearing, gridState.oneFloor, "firstFloor", 0.43f)]
    [InlineData(gridState.oneFloor, gridState.oneFloor, "secondFloor", 1.1f)]
    [InlineData(gridState.twoFloor, gridState.oneFloor, "thirdlyFloor", 1.55f)]
    [InlineData(gridState.threeFloor, gridState.twoFloor, "roof", 1.87f)]
    public void BuildRaisesTheTileOneLevelAndNeverOffersARoof(gridState level, gridState stand, string floor, float height)
    {
        Match(1, 1, 3, 3, 1, 5, 5, 1);
        Tile(3, 3).node = gridState.playerInOneFloor;
        Tile(3, 4).node = stand;
        Tile(3, 5).node = level;
        // A fourFloor tile beside the destination must never be lit for a build.
        Tile(2, 5).node = gridState.fourFloor;
        Click(3, 3, 3, 4);
        Assert.Contains("3,5", Lit(yellow: true));
        Assert.DoesNotContain("2,5", Lit(yellow: true));
        Click(3, 5);
        // level + 1 relies on the gridState values being consecutive, one per floor.
        Assert.Equal(level + 1, Tile(3, 5).node);
        Assert.Equal(height, UnityEngine.Object.FindObjectsOfType<Transform>().Single(t => t.gameObject.name == floor + "(Clone)").position.y);
        // The build by player two hands the turn back to player one.
        Assert.Equal(Actor.Player1, ActionScript.Instance.actor);
    }
}
