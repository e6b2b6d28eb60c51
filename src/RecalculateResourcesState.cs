/*
 * End-of-turn step: credits the current player's income, moves to the next player and turns the
 * camera, then returns to card picking.
 */
using System;
using Core.StateMachine;
using UnityEngine;

[Serializable]
public class RecalculateResourcesState : BaseState<GameplayStateType>
{
    public GameplaySessionData GameplaySessionData;
    public GameplayController GameplayController;
    public PlayerInfoView PlayerInfoView;
    private PlayerData playerData;

    public override void OnEnter(bool forceOpen = true)
    {
        RecalculateResources();
        RefreshPlayerData();
        GameplaySessionData.CurrentPlayerId++;
        // Wraps once the id passes the player count: with ids 1 and 2, id 2 becomes 3, which
        // exceeds 2, so play goes back to the first player's id.
        if (GameplaySessionData.CurrentPlayerId > GameplaySessionData.CurrentPlayers.Count)
        {
            GameplaySessionData.CurrentPlayerId = GameplaySessionData.CurrentPlayers[0].PlayerId;
        }

        GameplayController.ChangePlayer(GameplaySessionData.CurrentPlayerId);
        RefreshPlayerData();
        StateManager.SwitchState(GameplayStateType.PickCard);
    }

    public override void OnExit()
    {
    }

    /// <summary>
    /// Adds passive income, then MineralsPerTure crystals for each mineral source linked to each of
    /// the player's occupiers; for example, passive 2 plus two links worth 3 each gives 8 more
    /// crystals, and a mineral linked by two occupiers counts twice.
    /// </summary>
    private void RecalculateResources()
    {
        playerData = GameplaySessionData.CurrentPlayers.Find(p => p.PlayerId == GameplaySessionData.CurrentPlayerId);
        playerData.PlayerMinerals.Crystals += playerData.PassiveIncome.Crystals;
        playerData.PlayerMinerals.Water += playerData.PassiveIncome.Water;

        foreach (HexTileOccupier occupier in GameplayController.CurrentHexTileOccupiers.FindAll(o =>
                     o.OwnerId == playerData.PlayerId))
        {
            foreach (HexTileOccupier connectedHex
                     in occupier.ConnectedHexes.FindAll(hex => hex.OcupierType == OcupierType.MineralSource))
            {
                MineralOcupier mineralOcupier = connectedHex as MineralOcupier;
                playerData.PlayerMinerals.Crystals += mineralOcupier.MineralsPerTure;
            }
        }
    }

    private void RefreshPlayerData()
    {
        playerData = GameplaySessionData.CurrentPlayers.Find(p => p.PlayerId == GameplaySessionData.CurrentPlayerId);
        PlayerInfoView.SetPlayerInfo(playerData);
    }
}
