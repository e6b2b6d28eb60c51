/*
 * Plays one job per test through SceneTests' scene. xUnit builds a new test-class instance for
 * each test, so each test gets a new scene. Steps come in a player's order, with Start first, and
 * the later asserts rest on what the earlier steps left. Each Click or Tap that a test checks must
 * return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Object = UnityEngine.Object;

// One test a job. Player 1's source stands at (2, 3), player 2's at (5, 3), an obstacle at (1, 3)
// and a mineral at (2, 5); the player tapping (3, 4) means the tile at cube (3, 3).
public class JobTests : SceneTests
{
    /// <summary>
    /// Player 1's source at (2, 3) has six neighbours. The obstacle holds (1, 3), so these are the
    /// other five, the tiles offered first.
    /// </summary>
    private static readonly HashSet<(int, int)> AroundSourceOne = new() { (3, 3), (2, 4), (1, 4), (2, 2), (3, 2) };

    [Fact]
    public void LaunchShowsTheMenuAndPlaysTheTheme()
    {
        Assert.True(scene.MainMenuView.gameObject.activeInHierarchy);
        Assert.False(scene.GameplayView.gameObject.activeInHierarchy);
        Assert.Same(scene.AudioLibrary.Theme, scene.AudioManager.MusicSource.clip);
    }

    [Fact]
    public void StartSetsTheBoardAndOpensPlayerOnesTurn()
    {
        Assert.Null(scene.Click("Start"));

        Assert.False(scene.MainMenuView.gameObject.activeInHierarchy);
        Assert.Equal(3, Occupied(OcupierType.Obstacle));
        Assert.Equal(2, Occupied(OcupierType.MineralSource));
        // Column 2, row 4 is (2, 3) and column 5, row 5 is (5, 3). Like column 3, row 4 giving (3,
        // 3), each fits R = row minus half the column, rounded down.
        Assert.Equal((OcupierType.Main, 1), (scene.Tile(2, 4).CurrentOccupier.OcupierType, scene.Tile(2, 4).CurrentOccupier.OwnerId));
        Assert.Equal((OcupierType.Main, 2), (scene.Tile(5, 5).CurrentOccupier.OcupierType, scene.Tile(5, 5).CurrentOccupier.OwnerId));
        Assert.Equal("Player " + Environment.NewLine + 1, scene.PlayerInfoView.PlayerNickText.text);
        Assert.Equal("4", scene.PlayerInfoView.PlayerCrystals.text);
        Assert.Equal(new[] { true, true, false }, scene.PickCardView.AvailableHexCards.Select(c => c.Button.enabled));
        Assert.Equal(AroundSourceOne, Highlights());
    }

    [Fact]
    public void PickingAPlainCardOffersTheFreeTilesOnly()
    {
        scene.Click("Start");

        Assert.Null(scene.Click("Fork"));

        Assert.Equal(RootCardType.Fork, scene.GameplaySessionData.CurrentPickedCard.RootCardType);
        // Picking a plain card leaves the offer unchanged: it is still the five free tiles.
        Assert.Equal(AroundSourceOne, Highlights());
    }

    [Fact]
    public void ChoosingATileStandsTheRootThereFacingItsSource()
    {
        scene.Click("Start");
        scene.Click("Fork");

        Assert.Null(scene.Tap(3, 4));

        Assert.True(scene.ManageCardView.gameObject.activeInHierarchy);
        Assert.False(scene.PickCardView.gameObject.activeInHierarchy);
        HexTileOccupier root = scene.GameplaySessionData.CurrentHexTileOccupier;
        Assert.Equal(RootCardType.Fork, root.OccupierData.RootCardType);
        Assert.Equal(scene.Tile(3, 4).transform.position.x, root.transform.position.x);
        Assert.Equal(scene.Tile(3, 4).transform.position.z, root.transform.position.z);
        // One socket must lead back to (2, 3), player 1's source.
        Assert.Contains(root.HexSockets, s => IsAt(s.GetSocketOutputData(), 2, 3));
    }

    [Fact]
    public void TheWheelTurnsTheRootToItsNextOrientationFacingTheSource()
    {
        scene.Click("Start");
        Choose("Straight", 3, 4);
        HexTileOccupier root = scene.GameplaySessionData.CurrentHexTileOccupier;
        SocketIdType[] chosen = root.HexSockets.Select(s => s.SocketIdType).ToArray();

        scene.Scroll(1);

        // One wheel step forward gives the chosen pair swapped, not the next single turn, and one
        // step back restores the chosen pair.
        Assert.Equal(new[] { SocketIdType.SocketId1, SocketIdType.SocketId4 }, root.HexSockets.Select(s => s.SocketIdType));
        Assert.Same(scene.AudioLibrary.Rotate, scene.AudioManager.SoundSource.clip);
        scene.Scroll(-1);
        Assert.Equal(chosen, root.HexSockets.Select(s => s.SocketIdType));
        Assert.Equal(new[] { SocketIdType.SocketId4, SocketIdType.SocketId1 }, chosen);
    }

    [Fact]
    public void AcceptSetsTheRootPaysForItAndOffersItsOpenSockets()
    {
        scene.Click("Start");
        Choose("Straight", 3, 4);
        HexTileOccupier root = scene.GameplaySessionData.CurrentHexTileOccupier;

        Assert.Null(scene.Click("Accept"));

        Assert.Same(root, scene.Tile(3, 4).CurrentOccupier);
        // Accept drops the crystals from 4 to 3, so a Straight costs 1.
        Assert.Equal(3, scene.GameplaySessionData.CurrentPlayers[0].PlayerMinerals.Crystals);
        Assert.Equal("3", scene.PlayerInfoView.PlayerCrystals.text);
        Assert.True(scene.PickCardView.gameObject.activeInHierarchy);
        // (3, 3) is now taken and leaves the offer, while (4, 3), where the root's other socket
        // leads, joins it.
        Assert.Equal(new HashSet<(int, int)> { (4, 3), (2, 4), (1, 4), (2, 2), (3, 2) }, Highlights());
    }

    [Fact]
    public void CancelTakesTheRootAwayUnpaid()
    {
        scene.Click("Start");
        Choose("Straight", 3, 4);

        Assert.Null(scene.Click("Cancel"));

        Assert.DoesNotContain(Object.FindObjectsOfType<HexTileOccupier>(), o => o.OcupierType == OcupierType.Root);
        Assert.Null(scene.Tile(3, 4).CurrentOccupier);
        // Only Accept pays, so the crystals stay at 4.
        Assert.Equal("4", scene.PlayerInfoView.PlayerCrystals.text);
        Assert.True(scene.PickCardView.gameObject.activeInHierarchy);
    }

    [Fact]
    public void EndingTheTurnPaysIncomeAndMineralsAndTurnsToPlayerTwo()
    {
        scene.Click("Start");
        // Column 2, row 5 is (2, 4), next to both the source and the mineral at (2, 5).
        Place("Straight", 2, 5);

        Assert.Null(scene.Click("EndTurn"));

        // 4 to start, minus 1 for the Straight, plus 3 and 2 at the turn's end, gives 8.
        Assert.Equal(4 - 1 + 3 + 2, scene.GameplaySessionData.CurrentPlayers[0].PlayerMinerals.Crystals);
        Assert.Equal(2, scene.GameplaySessionData.CurrentPlayerId);
        Assert.Equal("Player " + Environment.NewLine + 2, scene.PlayerInfoView.PlayerNickText.text);
        Assert.Equal(180f, scene.GameplayController.CameraPivot.eulerAngles.y);
    }

    [Fact]
    public void AnAttackDestroysTheRootItLandsOnAndReopensWhatHeldIt()
    {
        scene.Click("Start");
        Place("Straight", 3, 4);
        scene.Click("EndTurn");
        Place("Straight", 4, 5);
        HexTileOccupier enemyRoot = scene.Tile(4, 5).CurrentOccupier;
        scene.Click("EndTurn");

        // Player 1's Straight at (3, 3) leads on to (4, 3), the tile player 2 then roots on at
        // column 4, row 5. Player 1 attacks that tile on the next turn.
        Place("Attack", 4, 5);

        Assert.DoesNotContain(enemyRoot, Object.FindObjectsOfType<HexTileOccupier>());
        Assert.DoesNotContain(enemyRoot, scene.GameplayController.CurrentHexTileOccupiers);
        HexTileOccupier attack = scene.Tile(4, 5).CurrentOccupier;
        Assert.Equal((1, CardType.Attacking), (attack.OwnerId, attack.OccupierData.CardType));
        // Player 2's source at (5, 3) again has an open socket toward (4, 3).
        Assert.True(scene.Tile(5, 5).CurrentOccupier.HexSockets.Single(s => IsAt(s.GetSocketOutputData(), 4, 3)).IsOpen);
        Assert.Same(scene.AudioLibrary.Destroy, scene.AudioManager.SoundSource.clip);
    }

    [Fact]
    public void AnAttackOnTheOtherSourceWins()
    {
        scene.Click("Start");
        Place("Straight", 3, 4);
        Place("Straight", 4, 5);
        scene.Click("EndTurn");
        scene.Click("EndTurn");

        // Two Straights reach from (3, 3) through (4, 3) toward player 2's source at (5, 3).
        // Player 2 passes, and the attack at column 5, row 5 lands on that source.
        Place("Attack", 5, 5);

        Assert.True(scene.GameplayView.FinishPanel.gameObject.activeInHierarchy);
        Assert.Equal($"Congrats Player 1!{Environment.NewLine}{GameScene.WinText}", scene.GameplayView.WinnerText.text);
    }

    [Fact]
    public void EditingHoldsTheTappedTilesAndLetsATileGoWhenTappedAgain()
    {
        scene.Click("Start");
        scene.Edit(true);

        scene.Tap(0, 0);
        scene.Tap(9, 9);
        scene.Tap(0, 0);
        scene.Edit(false);
        scene.Tap(0, 0);

        // The second tap on (0, 0) releases it. With editing off, the last tap is not recorded,
        // which leaves only (9, 9).
        Assert.Equal(new[] { scene.Tile(9, 9).HexTileData }, scene.GridEditor.ClickedTiles);
    }

    private int Occupied(OcupierType type)
    {
        // On an empty tile, ?. yields null, which equals no type, so the tile is not counted.
        return scene.HexagonalGrid.GeneratedTiles.Count(t => t.CurrentOccupier?.OcupierType == type);
    }
}
