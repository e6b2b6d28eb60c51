using UnityEngine.InputSystem;

// Stands where Unity's Input System generates its class from the project's input asset.
public class InputActions
{
    public PlayerActions Player = new();

    public void Enable()
    {
        Player.PrimaryContact.Enable();
        Player.Tap.Enable();
        Player.ScrollWorldspace.Enable();
    }

    public class PlayerActions
    {
        public InputAction PrimaryContact = new(binding: "<Pointer>/position");
        public InputAction Tap = new(binding: "<Pointer>/press");
        public InputAction ScrollWorldspace = new(binding: "<Mouse>/scroll");
    }
}
