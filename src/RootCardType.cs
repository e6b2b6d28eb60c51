/// <summary>
/// Root shapes: Fork roots get three sockets, Straight roots two.
/// </summary>
public enum RootCardType
{
    Straight,
    Fork,
}
