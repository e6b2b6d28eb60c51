/*
 * A piece placed on a hex tile, such as a root or a mineral source. Placing lifts it above the
 * tile and may swap in a random mesh, and rotating turns its sockets and model by 60 degrees.
 * ConnectedTo and ConnectedHexes link occupiers into a tree, which DestroyConnectedRoots tears
 * down recursively while reopening sockets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HexTileOccupier : MonoBehaviour
{
    public event Action<HexTileOccupier> OnReleaseOccupier;
    
    public HexTile                   OccupierSourcePosition;
    public CardData                  OccupierData;
    public OcupierType               OcupierType;
    public int                       OwnerId;
    public List<HexSocket>           HexSockets = new();
    public float                     FloatingDistanceToOccupiedTile = 0.3f;
    public GameObject                TokenModelToDisable;
    public List<Mesh>                Variations = new();
    public MeshFilter                MainMeshFilter;
    
    /// <summary>
    /// Links built at runtime through AddConnectedRoot and SetConnectedToRoot, and left out of
    /// serialization.
    /// </summary>
    [NonSerialized] public List<HexTileOccupier> ConnectedHexes = new();
    [NonSerialized] public HexTileOccupier       ConnectedTo;

    public void SetOccupierOnTile(HexTile hexTile)
    {
        OccupierSourcePosition = hexTile;
        var position = hexTile.transform.position;
        // Example: a tile at y 0.15 with the default 0.3 puts the piece at y 0.45.
        position.y += FloatingDistanceToOccupiedTile;
        transform.position = position;
        PlaceOccupier();
    } 
    
    private void PlaceOccupier()
    {
        if (TokenModelToDisable == null)
        {
            return;
        }
        TokenModelToDisable.gameObject.SetActive(false);
        if (MainMeshFilter != null)
        {
            // Range with int arguments excludes the upper bound, so any mesh can be picked;
            // Variations must hold at least one mesh.
            MainMeshFilter.mesh = Variations[UnityEngine.Random.Range(0, Variations.Count)];
        }
    }
    

    public void RotateClockwise()
    {
        foreach (var socket in HexSockets)
        {
            // Each step moves a socket to the next direction, and a value past SocketId6 wraps to
            // SocketId1, matching the 60 degree turn below.
            socket.SocketIdType = socket.SocketIdType + 1;
            socket.SocketIdType = socket.SocketIdType > SocketIdType.SocketId6 ? SocketIdType.SocketId1 : socket.SocketIdType;
        }
        
        transform.Rotate(new Vector3(0, 60, 0));
    }
    
    public void RotateInverseClockwise()
    {
        foreach (var socket in HexSockets)
        {
            socket.SocketIdType = socket.SocketIdType - 1;
            socket.SocketIdType = socket.SocketIdType < SocketIdType.SocketId1 ? SocketIdType.SocketId6 : socket.SocketIdType;
        }
        
        transform.Rotate(new Vector3(0 ,-60,0));
    }

    public void SetConnectedToRoot(HexTileOccupier hexTileOccupier)
    {
        ConnectedTo = hexTileOccupier;
    }
    
    public void AddConnectedRoot(HexTileOccupier hexTileOccupier)
    {
        ConnectedHexes.Add(hexTileOccupier);
    }
    
    public void DestroyConnectedRoots()
    {
        // Finds the parent's socket whose output lands on this piece's tile, so it can be reopened
        // at the end. With no parent it stays null.
        var previousHexSocket = ConnectedTo?.HexSockets.Find(socket => 
            HexTileData.IsMatching(socket.GetSocketOutputData(), OccupierSourcePosition.HexTileData));
        
        var connectedHexesLenght = ConnectedHexes.Count;
        for (int i = 0; i < connectedHexesLenght; i++)
        {
            // Roots are removed depth first: their own subtrees go before they free their tile and
            // are destroyed. Destroy takes effect at the end of the frame.
            if (ConnectedHexes[i].OcupierType == OcupierType.Root)
            {
                ConnectedHexes[i].DestroyConnectedRoots();
                ConnectedHexes[i].ReleaseOccupier();
                Destroy(ConnectedHexes[i].gameObject);
            }
            else if (ConnectedHexes[i].OcupierType == OcupierType.MineralSource) 
            {
                // Mineral sources are kept, but all their sockets reopen.
                foreach (var socket in ConnectedHexes[i].HexSockets)
                {
                    socket.OpenSocket();
                }
            }
        } 
        ConnectedHexes.Clear();
        previousHexSocket?.OpenSocket();
    }

    
    public void ReleaseOccupier()
    {
        OnReleaseOccupier?.Invoke(this);
        OccupierSourcePosition.ReleaseTile();
    }
}
