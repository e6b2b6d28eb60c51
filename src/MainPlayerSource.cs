/*
 * Occupier that also stores its start cube position and player data.
 */
using UnityEngine;

public class MainPlayerSource : HexTileOccupier
{
    public HexTileData StartPosition;
    public PlayerData  PlayerData;
}
