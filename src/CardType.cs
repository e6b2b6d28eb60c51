/// <summary>
/// Card kinds kept in CardData.CardType; the scene's Attack card is Attacking.
/// </summary>
public enum CardType
{
    Build,
    Attacking,
}
