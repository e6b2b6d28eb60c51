/*
 * A board cell that stores its cube coordinates and shows them in a label. It records at most one
 * occupier and raises OnHexTileClicked with its coordinates when tapped.
 */
using System;
using TMPro;
using UnityEngine;

public class HexTile : MonoBehaviour, IClickable
{
    public event Action<HexTileData> OnHexTileClicked;
    public HexTileData HexTileData;
    public bool        IsTileOccupied    => isTileOccupied;
    public TMP_Text    InfoText;
    

    private bool               isTileOccupied;
    public HexTileOccupier CurrentOccupier;

    
    public void SetCubeCoordinates(int x, int y)
    {
        // Converts column and row to cube coordinates. For x = 3, y = 2, integer halving gives R =
        // 1, Q = 3 and S = -4, so Q + R + S = 0 holds.
        y -= x / 2;
        
        HexTileData.Q = x;
        HexTileData.R = y;
        HexTileData.S = -x - y;
        
        InfoText.text = $"Q: {HexTileData.Q}{Environment.NewLine}R: {HexTileData.R}{Environment.NewLine}S: {HexTileData.S}";
    }

    public void SetCurrentOccupier(HexTileOccupier hexTileOccupier)
    {
        // A second occupier is ignored until ReleaseTile clears the first.
        if (!isTileOccupied)
        {
            CurrentOccupier = hexTileOccupier;
            isTileOccupied = true;
        }
    }

    public void ReleaseTile()
    {
        CurrentOccupier = null;
        isTileOccupied = false;
    }

    public void InvokeTap()
    {
        OnHexTileClicked?.Invoke(HexTileData);
    }
}
