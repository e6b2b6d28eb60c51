/*
 * Top-level gameplay state: on entry it builds fresh per-match player copies, prepares the board
 * and hands control to the nested gameplay state machine at the card-pick step. It listens for the
 * game-finished event only while active and shows the winner panel when that event fires.
 */
using Core.StateMachine;
using Models.Window;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameplayState : BaseState<StateType>
{
    public GameplayController GameplayController;
    public GameplayStateMachine gameplayStateMachine;
    public GameplayView GameplayView;
    public PlayerInfoView PlayerInfoView;
    public GameplaySessionData GameplaySessionData;
    public List<PlayerData> availablePlayers;

    public override void Initialize(BaseStateManager<StateType> stateManager)
    {
        base.Initialize(stateManager);
        GameplayView.InitializeView();
        gameplayStateMachine.IniStateManager();
    }

    public override void OnEnter(bool forceOpen = true)
    {
        GameplaySessionData.CurrentPlayers.Clear();
        // Copies each PlayerData asset with SetData, so mineral changes during play land on new
        // PlayerMinerals objects and not on the asset.
        for (var i = 0; i < availablePlayers.Count; i++)
        {
            var player = ScriptableObject.CreateInstance<PlayerData>();
            player.SetData(availablePlayers[i]);
            GameplaySessionData.CurrentPlayers.Add(player);
        }

        // availablePlayers must not be empty, because the first copy takes the first turn.
        GameplaySessionData.CurrentPlayerId = GameplaySessionData.CurrentPlayers[0].PlayerId;
        GameplayView.Display();
        // The grid must exist before players spawn, because spawning looks up start tiles on it,
        // and StartGame needs the spawned sources.
        GameplayController.GenerateGrid();
        GameplayController.SpawnPlayers(GameplaySessionData.CurrentPlayers);
        GameplayController.StartGame();
        RegisterHandlers();
        RefreshPlayerData();
        gameplayStateMachine.SwitchState(GameplayStateType.PickCard);
    }

    public override void OnExit()
    {
        UnregisterHandlers();
    }

    private void RegisterHandlers()
    {
        GameplayController.OnGameFinished += OnGameFinishedHandler;
    }

    private void UnregisterHandlers()
    {
        GameplayController.OnGameFinished -= OnGameFinishedHandler;
    }

    private void RefreshPlayerData()
    {
        PlayerData playerData =
            GameplaySessionData.CurrentPlayers.Find(p => p.PlayerId == GameplaySessionData.CurrentPlayerId);
        PlayerInfoView.SetPlayerInfo(playerData);
    }
    
    private void OnGameFinishedHandler(int playerId)
    {
        GameplayView.DisplayWinnerText(playerId);
        GameplayView.FinishPanel.gameObject.SetActive(true);
    }
}
