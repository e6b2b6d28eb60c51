/*
 * Registers the main menu and gameplay states on Awake, initializes the base manager, and then
 * enters the state set in DefaultStateType.
 */
using Core.StateMachine;
using Models.Window;
using UnityEngine;

public class AppStateMachine : BaseStateManager<StateType>
{
    public MainMenuState MainMenuState;
    public GameplayState gameplayState;
    public StateType DefaultStateType;

    private void Awake()
    {
        Initialize();
    }

    public void Initialize()
    {
        baseStates.Add(MainMenuState);
        baseStates.Add(gameplayState);
        IniStateManager();
        SwitchState(DefaultStateType);
    }
}
