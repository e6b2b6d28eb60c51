/*
 * Occupier that adds a count of minerals per turn.
 */
using UnityEngine;

public class MineralOcupier : HexTileOccupier
{
    public int MineralsPerTure;
    
}
