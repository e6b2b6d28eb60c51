/*
 * Cube coordinates of a hex cell, with helpers to offset them and to compare two positions by
 * value.
 */
using System;
using UnityEngine;

[Serializable]
public class HexTileData
{
    public int Q;
    public int R;
    public int S;

    public static HexTileData Recalculate(HexTileData input, Vector3Int diff)
    {
        // Builds a new instance and leaves input unchanged; input (1, 0, -1) with diff (0, 1, -1)
        // gives (1, 1, -2).
        return new HexTileData
        {
            Q = input.Q + diff.x,
            R = input.R + diff.y,
            S = input.S + diff.z
        };
    }

    public static bool IsMatching(HexTileData source1, HexTileData source2)
    {
        if (source1.Q == source2.Q && source1.R == source2.R && source1.S == source2.S)
        {
            return true;
        }

        return false;
    }
}
