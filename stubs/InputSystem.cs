using System.Diagnostics;
using System.Linq;

namespace UnityEngine.InputSystem
{
    // Stand-in for the Input System's devices: the host taps the simulated pointer and turns the mouse wheel,
    // and each enabled action bound to that control goes through its phases.
    public static class InputSystem
    {
        private const string PointerPosition = "<Pointer>/position";
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        // The pointer touches the screen at that point and lets go.
        public static void Tap(Vector2 screenPoint)
        {
            double time = clock.Elapsed.TotalSeconds;
            foreach (InputAction action in Bound(PointerPosition))
            {
                action.Start(screenPoint, time);
                action.Perform(screenPoint, time);
            }

            foreach (InputAction action in Bound("<Pointer>/press"))
            {
                action.Perform(1f, time);
            }

            foreach (InputAction action in Bound(PointerPosition))
            {
                action.Cancel(clock.Elapsed.TotalSeconds);
            }
        }

        // The mouse wheel turns by that many steps, forward when positive.
        public static void Scroll(float steps)
        {
            foreach (InputAction action in Bound("<Mouse>/scroll"))
            {
                action.Perform(new Vector2(0f, steps), clock.Elapsed.TotalSeconds);
            }
        }

        private static InputAction[] Bound(string control)
        {
            return PlayerLoop.Actions.Where(action => action.IsBoundTo(control)).ToArray();
        }
    }
}
