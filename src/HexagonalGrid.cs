/*
 * Builds a rowCount by columnCount board of HexTile prefabs. Each tile gets a world position with
 * an odd-column shift and a small height rise, and tiles can be looked up by cube coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

public class HexagonalGrid : MonoBehaviour
{
    public List<HexTile> GeneratedTiles = new();
    public HexTile        Prefab;
    public int            columnCount              = 10;
    public int            rowCount                 = 10;
    public float          cellSize                 = 1f;
    public float          heightDiffMultiplier     = 0.05f;
    public Vector3        origin                   = Vector3.zero;

    public Vector3 GetCellPosition(int column, int row)
    {
        // Example with cellSize 1 and origin zero: column 1, row 2 gives x = 2 × 1.732 + 0.866
        // (odd shift) = 4.33 and z = 1.5.
        float x = (row * cellSize * Mathf.Sqrt(3)) + origin.x;
        float z = (column * cellSize * 1.5f) + origin.z;
        
        if (column % 2 == 1){
            x = x + (cellSize * 0.5f * Mathf.Sqrt(3));
        }
        
        return new Vector3(x, origin.y, z);
    }

    public void GenerateGrid()
    {
        for (int newRow = 0; newRow < rowCount; newRow++)
        {
            for (int newColumn = 0; newColumn < columnCount; newColumn++)
            {
                HexTile newHexTile = Instantiate(Prefab, transform);
                newHexTile.SetCubeCoordinates(newColumn, newRow);
                var newPosition = GetCellPosition(newColumn, newRow);
                // Height rises with column + row; column 3, row 4 gives origin.y + 0.35 at the
                // default multiplier.
                newPosition.y                = origin.y + (newColumn + newRow) * heightDiffMultiplier;
                newHexTile.transform.position = newPosition;
                GeneratedTiles.Add(newHexTile);
            }
        }
    }

    public void DestroyGrid()
    {
        var initialTilesCopy = new List<HexTile>(GeneratedTiles);
        for (int i = 0; i < initialTilesCopy.Count; i++)
        {
            // Destroy is deferred to the end of the frame, while the list is cleared right away.
            Destroy(GeneratedTiles[i].gameObject);
        }
        GeneratedTiles.Clear();
    }

    public HexTile GetTileWithData(HexTileData hexTileData)
    {
        // Linear search that returns null when no tile matches.
        return GeneratedTiles.Find(hexTile =>
        {
            return HexTileData.IsMatching(hexTile.HexTileData, hexTileData);
        });
    }
}
