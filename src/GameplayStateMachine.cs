/*
 * Nested state machine for one turn, which goes from picking a card to placing it and then to
 * recalculating resources; the override adds the three states before the base setup runs.
 */
using Core.StateMachine;
using UnityEngine;

public enum GameplayStateType
{
    PickCard,
    ManageCard,
    CalculateSources,
}
public class GameplayStateMachine : BaseStateManager<GameplayStateType>
{
    [SerializeField] PickCardState pickCardState;
    [SerializeField] ManageCardState manageCardState;
    [SerializeField] RecalculateResourcesState recalculateResourcesState;
    void Initialize()
    {
        baseStates.Add(pickCardState);
        baseStates.Add(manageCardState);
        baseStates.Add(recalculateResourcesState);
    }

    public override void IniStateManager()
    {
        Initialize();
        base.IniStateManager();
    }
}
