using System;

namespace UnityEngine.InputSystem
{
    // Stand-in for the Input System's InputAction, bound to one control of the simulated pointer or mouse
    // that InputSystem drives. What a callback throws is printed and the others still run.
    public class InputAction
    {
        private readonly string binding;
        private object value;
        private double startTime;

        public InputAction(string binding)
        {
            this.binding = binding;
        }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public void Enable()
        {
            if (!PlayerLoop.Actions.Contains(this))
            {
                PlayerLoop.Actions.Add(this);
            }
        }

        /// <summary>
        /// A value of another type gives default here, whereas Unity's ReadValue throws when T
        /// doesn't match the control's value type.
        /// </summary>
        public T ReadValue<T>() where T : struct
        {
            return value is T read ? read : default;
        }

        internal bool IsBoundTo(string control)
        {
            return binding == control;
        }

        internal void Start(object newValue, double time)
        {
            value = newValue;
            startTime = time;
            Raise(started, new CallbackContext { started = true, startTime = time, time = time });
        }

        internal void Perform(object newValue, double time)
        {
            value = newValue;
            Raise(performed, new CallbackContext { performed = true, startTime = startTime, time = time });
        }

        internal void Cancel(double time)
        {
            Raise(canceled, new CallbackContext { canceled = true, startTime = startTime, time = time });
        }

        private static void Raise(Action<CallbackContext> handlers, CallbackContext context)
        {
            foreach (Delegate handler in handlers?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                try
                {
                    ((Action<CallbackContext>)handler)(context);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
        }

        public struct CallbackContext
        {
            public bool started { get; internal set; }
            public bool performed { get; internal set; }
            public bool canceled { get; internal set; }
            public double time { get; internal set; }
            public double startTime { get; internal set; }
        }
    }
}
