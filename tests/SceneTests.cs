using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the start's scene and plays it as a player would. Taps name a tile by (column, row);
// highlights and sockets are read in cube coordinates (Q, R).
public abstract class SceneTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test plays its own scene. The scene lives
    /// in PlayerLoop's static lists, which is why the tests run one at a time.
    /// </summary>
    protected readonly GameScene scene = new();

    protected void Choose(string card, int column, int row)
    {
        Assert.Null(scene.Click(card));
        Assert.Null(scene.Tap(column, row));
    }

    /// <summary>
    /// Placing is choosing plus Accept, and every step must go through.
    /// </summary>
    protected void Place(string card, int column, int row)
    {
        Choose(card, column, row);
        Assert.Null(scene.Click("Accept"));
    }

    protected HashSet<(int, int)> Highlights()
    {
        // Highlights are compared as a set, so order does not matter.
        return scene.GameplayController.currentHighlightedObjects
            .Select(h => (h.HexTileData.Q, h.HexTileData.R)).ToHashSet();
    }

    protected static bool IsAt(HexTileData data, int q, int r)
    {
        return data.Q == q && data.R == r;
    }
}
