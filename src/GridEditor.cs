/*
 * Editor helper that, while editing is on, toggles clicked tiles in and out of ClickedTiles.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridEditor : MonoBehaviour
{
    public bool IsEditing;
    public HexagonalGrid HexagonalGrid;
    public List<HexTileData> ClickedTiles = new List<HexTileData>();

    public void EnableEdit()
    {
        // This guard keeps the click handler from being subscribed twice to the same tiles.
        if (IsEditing)
        {
            return;
        }

        RegisterHandlers();
        IsEditing = true;
        ClickedTiles.Clear();
    }

    public void DisableEdit()
    {
        if (IsEditing == false)
        {
            return;
        }
        
        UnregisterHandlers();
        IsEditing = false;
    }

    public void RegisterHandlers()
    {
        // Subscribes only to the tiles generated at this moment; tiles created later are not
        // covered.
        foreach (HexTile tile in HexagonalGrid.GeneratedTiles)
        {
            tile.OnHexTileClicked += OnTileClicked;
        }
    }
    public void UnregisterHandlers()
    {
        foreach (HexTile tile in HexagonalGrid.GeneratedTiles)
        {
            tile.OnHexTileClicked -= OnTileClicked;
        }
    }

    public void OnTileClicked(HexTileData hexTileData)
    {
        // A second click on a matching tile counts as a removal and does not add the tile again.
        if (ClickedTiles.Find(c => HexTileData.IsMatching(c, hexTileData)) != null)
        {
            Debug.Log($"Removing {hexTileData}");
            ClickedTiles.Remove(hexTileData);
            return;
        }

        Debug.Log($"Adding {hexTileData}");
        ClickedTiles.Add(hexTileData);
    }
}
