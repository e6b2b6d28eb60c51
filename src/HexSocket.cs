/*
 * One edge of an occupier. It tracks whether the edge is open and maps its direction to the
 * neighbouring tile's cube coordinates, relative to the tile its Owner stands on.
 */
using System;
using UnityEngine;

[Serializable]
public class HexSocket
{
    public HexTileOccupier  Owner;
    public SocketIdType     SocketIdType;
    public bool             IsOpen => isOpen;
    
    private bool isOpen = true;

    public void CloseSocket()
    {
        isOpen = false;
    } 
    
    public void OpenSocket()
    {
        isOpen = true;
    } 
    
    public HexTileData GetSocketOutputData()
    {
        // Each offset is one of the six cube neighbour directions, and each sums to zero, so the
        // result keeps Q + R + S = 0.
        Vector3Int outputData = default;
        switch (SocketIdType)
        {
            case SocketIdType.SocketId1:
                outputData = new Vector3Int(1, 0, -1);
                break;
            case SocketIdType.SocketId2:
                outputData = new Vector3Int(0, 1, -1);
                break;
            case SocketIdType.SocketId3:
                outputData = new Vector3Int(-1, 1, 0);
                break;
            case SocketIdType.SocketId4:
                outputData = new Vector3Int(-1, 0, 1);
                break;
            case SocketIdType.SocketId5:
                outputData = new Vector3Int(0, -1, 1);
                break;
            case SocketIdType.SocketId6:
                outputData = new Vector3Int(1, -1, 0);
                break;  
            default:
                throw new ArgumentOutOfRangeException();
        }
                
        // Example: an owner on (2, 1, -3) with SocketId1 gives (3, 1, -4). Owner and its
        // OccupierSourcePosition must be set, or a NullReferenceException is thrown.
        return HexTileData.Recalculate(Owner.OccupierSourcePosition.HexTileData, outputData);
    }
}
