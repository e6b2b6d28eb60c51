/*
 * Base for UI screens: initializing hides the screen, and subclasses define how it is shown and
 * hidden.
 */
using System.Threading.Tasks;
using UnityEngine;

public abstract class View : MonoBehaviour
{
    public virtual async Task InitializeView()
    {
        gameObject.SetActive(false);
    }
    public abstract Task Display();
    public abstract Task Hide();
}
