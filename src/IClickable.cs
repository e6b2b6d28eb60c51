/// <summary>
/// Declares one method, InvokeTap, which takes nothing and returns nothing.
/// </summary>
public interface IClickable
{
    void InvokeTap();
}
