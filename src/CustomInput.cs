/*
 * Turns Input System actions into plain C# events for touch start and end, drag, tap and zoom.
 * Awake builds and enables an InputActions instance and subscribes one handler per action phase,
 * and each handler reads the current contact position or scroll vector and forwards it. Taps also
 * raycast from the main camera and call InvokeTap on any IClickable on the hit collider.
 */
using System;
using UnityEngine;
using UnityEngine.InputSystem;

public class CustomInput : MonoBehaviour
{
    public event Action<Vector2, float> OnPrimaryTouchStarted;
    public event Action<Vector2, float> OnPrimaryTouchEnded;
    public event Action<float>          OnZoomPerformed;
    public event Action                 OnTap;
    public event Action<Vector2>        OnDrag;
    
    private InputActions inputActions;

    private void Awake()
    {
        Initialize();
    }

    public void Initialize()
    {
        inputActions = new InputActions();
        inputActions.Enable();
        RegisterCallbacks();
    }

    /// <summary>
    /// started and canceled on PrimaryContact mark the start and end of a touch, while its
    /// performed phase is forwarded as a drag.
    /// </summary>
    private void RegisterCallbacks()
    {
        inputActions.Player.PrimaryContact.started += OnPrimaryContactStarted;
        inputActions.Player.PrimaryContact.canceled += OnPrimaryContactCanceled;
        
        inputActions.Player.PrimaryContact.performed += OnDragPerformed;
        
        inputActions.Player.Tap.performed += OnTapPerformed;
        
        inputActions.Player.ScrollWorldspace.performed += OnScrollPerformed;
    } 
    
    private void OnPrimaryContactCanceled(InputAction.CallbackContext callbackContext)
    {
        if (callbackContext.canceled)
        {
            var canceledPosition = inputActions.Player.PrimaryContact.ReadValue<Vector2>();
            Debug.LogWarning($"Cancelled at: {canceledPosition}");
            // The context time is a double in seconds and is narrowed to float for listeners.
            OnPrimaryTouchEnded?.Invoke(canceledPosition, (float)callbackContext.time);
        }
    }
    
    private void OnPrimaryContactStarted(InputAction.CallbackContext callbackContext)
    {
        if (callbackContext.started)
        {
            var startedPosition = inputActions.Player.PrimaryContact.ReadValue<Vector2>();
            Debug.LogWarning($"Started at: {startedPosition}");
            // Passes startTime, so together with the time sent on cancel a listener can work out
            // how long a touch lasted.
            OnPrimaryTouchStarted?.Invoke(startedPosition, (float)callbackContext.startTime);
        }
    }
    
    private void OnTapPerformed(InputAction.CallbackContext callbackContext)
    {
        if (callbackContext.performed)
        {
            Ray ray = Camera.main.ScreenPointToRay(inputActions.Player.PrimaryContact.ReadValue<Vector2>());
            // OnTap fires before the raycast, whether or not anything is hit.
            OnTap?.Invoke();
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                // Only the hit collider's own GameObject is searched; without an IClickable,
                // clickable is null and nothing more happens.
                var clickable = hit.collider.GetComponent<IClickable>();
                clickable?.InvokeTap();
            }
        }
    } 
    
    private void OnDragPerformed(InputAction.CallbackContext callbackContext)
    {
        if (callbackContext.performed)
        {
            OnDrag?.Invoke(inputActions.Player.PrimaryContact.ReadValue<Vector2>());
        }
    }
    
    private void OnScrollPerformed(InputAction.CallbackContext callbackContext)
    {
        if (callbackContext.performed)
        {
            // Only the vertical scroll component is used as the zoom amount; horizontal scroll is
            // ignored.
            OnZoomPerformed?.Invoke(inputActions.Player.ScrollWorldspace.ReadValue<Vector2>().y);
        }
    }
}
