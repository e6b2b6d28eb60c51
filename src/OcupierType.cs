/// <summary>
/// Occupier kinds; Look draws them as A/B, a/b, $ and #.
/// </summary>
public enum OcupierType
{
    Main,
    Root,
    MineralSource,
    Obstacle,
}
