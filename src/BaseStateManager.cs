/*
 * States are kept in a list indexed by the enum's integer value, so baseStates must follow T's
 * order; SwitchState exits the current state before entering the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core.StateMachine
{
    public class BaseStateManager<T> : MonoBehaviour where T : Enum
    {
        protected List<BaseState<T>> baseStates = new();
        private BaseState<T> currentState;

        public virtual void IniStateManager()
        {
            foreach (BaseState<T> state in baseStates)
            {
                state.Initialize(this);
            }
        }

        public void SwitchState(T stateType)
        {
            currentState?.OnExit();
            // StateType.Gameplay is 1, so it selects baseStates[1]; a shorter list throws.
            currentState = baseStates[Convert.ToInt32(stateType)];
            currentState.OnEnter();
        }
    }
}
