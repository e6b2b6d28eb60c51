/*
 * Base for enum-keyed states: the manager hands itself in through Initialize, then calls OnEnter
 * and OnExit as it switches.
 */
using System;

namespace Core.StateMachine
{
    [Serializable]
    public abstract class BaseState<T> where T : Enum
    {
        public BaseStateManager<T> StateManager { get; private set; }

        public virtual void Initialize(BaseStateManager<T> stateManager)
        {
            StateManager = stateManager;
        }

        public abstract void OnEnter(bool forceOpen = true);
        public abstract void OnExit();
    }
}
