/*
 * App state kinds; the scene sets MainMenu as DefaultStateType.
 */
namespace Models.Window
{
    public enum StateType
    {
        MainMenu,
        Gameplay,
    }
}
