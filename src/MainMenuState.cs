/*
 * Shows the main menu with the theme music and switches the app to gameplay when Start is pressed.
 */
using System;
using Core.StateMachine;
using Models.Window;
using UnityEngine;

[Serializable]
public class MainMenuState : BaseState<StateType>
{
    public MainMenuView MainMenuView;
    public GameplaySessionData GameplaySessionData;
    public float volume;

    public override async void OnEnter(bool forceOpen = true)
    {
        // The Start listener is attached only after the show animation finishes.
        await MainMenuView.Display();
        RegisterHandlers();
        GameplaySessionData.AudioManager.PlayMusic(GameplaySessionData.AudioLibrary.Theme);
    }

    public override void OnExit()
    {
    }

    private void RegisterHandlers()
    {
        MainMenuView.StartButton.onClick.AddListener(OnStartButtonClickedHandler);
    }

    private void UnregisterHandlers()
    {
        MainMenuView.StartButton.onClick.RemoveListener(OnStartButtonClickedHandler);
    }

    private async void OnStartButtonClickedHandler()
    {
        // Removing the listener first keeps repeated clicks during the hide animation from
        // switching state again.
        UnregisterHandlers();
        await MainMenuView.Hide();
        StateManager.SwitchState(StateType.Gameplay);
    }
}
