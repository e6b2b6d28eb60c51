/*
 * Asset listing the cube positions of blocked tiles and mineral tiles, created from the asset
 * menu.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(menuName = "Create MapData", fileName = "MapData")]
public class MapData : ScriptableObject
{
    public List<HexTileData> BlockedTiles = new List<HexTileData>();
    public List<HexTileData> MineralTiles = new List<HexTileData>();

}
