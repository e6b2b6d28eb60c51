/*
 * Clickable marker tied to one tile: a tap raises OnTileClicked with that tile's HexTileData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HexHighlight : MonoBehaviour, IClickable
{
    public List<HexTileData> SourceTile = new();
    public HexTileData HexTileData;
    public event Action<HexTileData> OnTileClicked;

    public void InvokeTap()
    {
        OnTileClicked?.Invoke(HexTileData);
    }
}
