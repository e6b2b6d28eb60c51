/*
 * Checks the rules that the jobs rest on. The first test builds a tile and a root by hand; the
 * rest start from the scene. Some tests change the scene's data before Start, because Start lays
 * out the board from it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : SceneTests
{
    [Fact]
    public void SocketsPointAtTheSixNeighboursInTurnAndRotationWrapsBothWays()
    {
        var tile = new GameObject("Tile").AddComponent<HexTile>();
        tile.HexTileData = new HexTileData { Q = 2, R = 3, S = -5 };
        var occupier = new GameObject("Root").AddComponent<HexTileOccupier>();
        occupier.OccupierSourcePosition = tile;
        var socket = new HexSocket { Owner = occupier, SocketIdType = SocketIdType.SocketId6 };
        occupier.HexSockets.Add(socket);
        var directions = new List<(int, int, int)>();

        for (int i = 0; i < 6; i++)
        {
            occupier.RotateClockwise();
            HexTileData output = socket.GetSocketOutputData();
            // Subtracting the tile's Q, R and S gives the step, and each step's three parts sum to
            // zero.
            directions.Add((output.Q - 2, output.R - 3, output.S + 5));
        }

        // Six turns give six different neighbour steps, and the sixth turn brings SocketId6 back,
        // so the ids wrap. One turn each way cancels out.
        Assert.Equal(new[] { (1, 0, -1), (0, 1, -1), (-1, 1, 0), (-1, 0, 1), (0, -1, 1), (1, -1, 0) }, directions);
        Assert.Equal(SocketIdType.SocketId6, socket.SocketIdType);
        occupier.RotateClockwise();
        occupier.RotateInverseClockwise();
        Assert.Equal(SocketIdType.SocketId6, socket.SocketIdType);
    }

    [Fact]
    public void CubeCoordinatesFollowTheColumnsAndNeighboursLieOneCellApart()
    {
        scene.Click("Start");

        // Q follows the column, while R falls as the column grows: both column 3, row 4 and column
        // 4, row 5 give R = 3.
        Assert.Equal((3, 3, -6), (scene.Tile(3, 4).HexTileData.Q, scene.Tile(3, 4).HexTileData.R, scene.Tile(3, 4).HexTileData.S));
        Assert.Equal((4, 3, -7), (scene.Tile(4, 5).HexTileData.Q, scene.Tile(4, 5).HexTileData.R, scene.Tile(4, 5).HexTileData.S));
        var steps = new[] { new Vector3Int(1, 0, -1), new Vector3Int(0, 1, -1), new Vector3Int(-1, 1, 0) };
        foreach (HexTile tile in scene.HexagonalGrid.GeneratedTiles)
        {
            foreach (Vector3Int step in steps)
            {
                HexTile neighbour = scene.HexagonalGrid.GetTileWithData(HexTileData.Recalculate(tile.HexTileData, step));
                if (neighbour != null)
                {
                    float dx = neighbour.transform.position.x - tile.transform.position.x;
                    float dz = neighbour.transform.position.z - tile.transform.position.z;
                    // A squared gap of 3 puts neighbours √3, about 1.732, apart; the check runs to
                    // three decimal places.
                    Assert.Equal(3f, dx * dx + dz * dz, 3);
                }
            }
        }
    }

    [Fact]
    public void HighlightsSkipTilesOffTheBoard()
    {
        scene.GameplayController.Players[0].StartPosition = new HexTileData();

        scene.Click("Start");

        // Of the six neighbours of (0, 0), only the +Q and +R steps are expected. The four others
        // each have a negative Q or R and give no highlight.
        Assert.Equal(new HashSet<(int, int)> { (1, 0), (0, 1) }, Highlights());
    }

    [Fact]
    public void AnAttackIsOfferedOccupiedTilesButNotThePlayersOwn()
    {
        scene.Players[0].PlayerMinerals.Crystals = 10;
        scene.Click("Start");
        Place("Fork", 3, 4);
        Place("Straight", 2, 5);

        scene.Click("Attack");

        Assert.Contains(scene.Tile(3, 4).CurrentOccupier.HexSockets, s => s.IsOpen && IsAt(s.GetSocketOutputData(), 2, 4));
        Assert.DoesNotContain((2, 4), Highlights());
        // The player's own Straight at (2, 4) is not offered, even though the Fork has an open
        // socket toward it. (1, 3), the obstacle tile that plain cards skip, is offered.
        Assert.Contains((1, 3), Highlights());
    }

    [Fact]
    public void CardsTooDearAreDisabledAgainAfterEachPlacement()
    {
        scene.Click("Start");
        Assert.NotNull(scene.Click("Attack"));
        Assert.Null(scene.GameplaySessionData.CurrentPickedCard);

        Place("Fork", 3, 4);
        Place("Fork", 2, 5);

        // Every card ends disabled, so two Forks from 4 crystals leave less than a Straight's 1,
        // which means each Fork costs 2.
        Assert.All(scene.PickCardView.AvailableHexCards, card => Assert.False(card.Button.enabled));
        Assert.Equal(Color.gray, scene.PickCardView.AvailableHexCards[0].Button.image.color);
    }
}
