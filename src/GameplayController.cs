/*
 * Owns the board during a match: it builds the grid with obstacles and minerals from CurrentMap,
 * spawns each player's main source and tracks the source of the active player.
 * DisplayAvailableOptions turns the open sockets of that player's occupiers into clickable
 * highlights, which PickCardState subscribes to and ManageCardState later reads back through the
 * session data. Occupiers placed during play are added to CurrentHexTileOccupiers by other states,
 * and only that list is scanned when highlights are built. CallOnGameFinished reports the
 * session's current player to any subscriber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameplayController : MonoBehaviour
{
    public MapData CurrentMap;
    public HexTileOccupier ObstaclePrefab;
    public MineralOcupier MineralPrefab;
    public List<MainPlayerSource> Players;

    public HexagonalGrid HexagonalGrid;
    public GameplaySessionData GameplaySessionData;
    public List<HexTileOccupier> CurrentHexTileOccupiers = new();
    public List<HexHighlight> currentHighlightedObjects = new();
    public HexHighlight highlightPrefab;
    public Transform CameraPivot;
    public event Action<int> OnGameFinished;

    MainPlayerSource currentPlayerSource;

    public void GenerateGrid()
    {
        HexagonalGrid.GenerateGrid();

        // Obstacles and minerals are linked to their tiles in both directions but are not put in
        // CurrentHexTileOccupiers, so they never act as highlight sources.
        foreach (HexTileData hexTileData in CurrentMap.BlockedTiles)
        {
            HexTile tileWithData = HexagonalGrid.GetTileWithData(hexTileData);
            HexTileOccupier newObject = Instantiate(ObstaclePrefab, transform);
            newObject.transform.position = tileWithData.transform.position;
            newObject.SetOccupierOnTile(tileWithData);
            tileWithData.SetCurrentOccupier(newObject);
        }

        foreach (HexTileData hexTileData in CurrentMap.MineralTiles)
        {
            HexTile tileWithData = HexagonalGrid.GetTileWithData(hexTileData);
            MineralOcupier newObject = Instantiate(MineralPrefab, transform);
            newObject.transform.position = tileWithData.transform.position;
            newObject.SetOccupierOnTile(tileWithData);
            tileWithData.SetCurrentOccupier(newObject);
        }
    }

    public void SpawnPlayers(List<PlayerData> playerDatas)
    {
        foreach (PlayerData playerData in playerDatas)
        {
            // Clones the prefab in Players whose PlayerId matches, and the copy's OwnerId is then
            // set so that the ownership checks in DisplayAvailableOptions pick it up.
            MainPlayerSource newObject = Instantiate(Players.Find(p => p.PlayerData.PlayerId == playerData.PlayerId));
            HexagonalGrid.GetTileWithData(newObject.StartPosition).SetCurrentOccupier(newObject);
            newObject.SetOccupierOnTile(HexagonalGrid.GetTileWithData(newObject.StartPosition));
            newObject.OwnerId = playerData.PlayerId;
            CurrentHexTileOccupiers.Add(newObject);
        }
    }

    public void StartGame()
    {
        // The first entry of Players decides which spawned source starts, whatever the order of
        // the spawned list.
        currentPlayerSource = CurrentHexTileOccupiers.OfType<MainPlayerSource>()
            .FirstOrDefault(p => p.PlayerData.PlayerId == Players[0].PlayerData.PlayerId);
    }

    public void ChangePlayer(int playerId)
    {
        currentPlayerSource = CurrentHexTileOccupiers.OfType<MainPlayerSource>()
            .FirstOrDefault(p => p.PlayerData.PlayerId == playerId);
        
        // Turns the camera half a turn per id step over half a second: id 1 gives 0 degrees, id 2
        // gives 180.
        CameraPivot.DORotate(Vector3.up * 180 * (playerId - 1), .5f);
    }

    public void RotateCurrentObjectClockwise()
    {
        currentPlayerSource.RotateClockwise();
        DisplayAvailableOptions();
    }

    public void DisplayAvailableOptions()
    {
        // Old highlights are destroyed first, so any handlers another state attached to them must
        // be removed before this runs.
        int highlightedObjectsCount = currentHighlightedObjects.Count;
        for (int i = 0; i < highlightedObjectsCount; i++)
        {
            Destroy(currentHighlightedObjects[i].gameObject);
        }

        currentHighlightedObjects.Clear();

        foreach (HexTileOccupier occupier in CurrentHexTileOccupiers)
        {
            // Only sockets of occupiers owned by the active source's player produce targets.
            if (occupier.OwnerId != currentPlayerSource.PlayerData.PlayerId)
            {
                continue;
            }

            foreach (HexSocket out_socket in occupier.HexSockets)
            {
                if (out_socket.IsOpen == false)
                {
                    continue;
                }

                HexTileData data = out_socket.GetSocketOutputData();

                HexHighlight highlight = null;
                // A tile that several sockets reach gets a single highlight, which collects every
                // source tile that reaches it.
                HexHighlight objOnTile = currentHighlightedObjects.Find(hexHighlight =>
                    HexTileData.IsMatching(data, hexHighlight.HexTileData));
                if (objOnTile == null)
                {
                    HexTile currentTile = HexagonalGrid.GetTileWithData(data);

                    // Skips sockets that point off the grid or onto a tile already held by the
                    // current player.
                    if (currentTile == null ||
                        (currentTile.CurrentOccupier != null &&
                         currentTile.CurrentOccupier.OwnerId == GameplaySessionData.CurrentPlayerId))
                    {
                        continue;
                    }

                    // With a picked card, only an Attacking card may target an occupied tile; with
                    // no card, occupied tiles are skipped.
                    if (GameplaySessionData.CurrentPickedCard != null)
                    {
                        if (GameplaySessionData.CurrentPickedCard.CardType != CardType.Attacking &&
                            currentTile.IsTileOccupied)
                        {
                            continue;
                        }
                    }
                    else if (currentTile.IsTileOccupied)
                    {
                        continue;
                    }

                    highlight = Instantiate(highlightPrefab, transform);
                    var pos = currentTile.transform.position;
                    // Lifts the highlight 0.15 above the tile, the same offset ManageCardState
                    // uses for the occupier being placed.
                    pos.y += .15f;
                    highlight.transform.position = pos;
                    highlight.HexTileData = data;
                    highlight.SourceTile.Add(occupier.OccupierSourcePosition.HexTileData);
                    currentHighlightedObjects.Add(highlight);
                }
                else
                {
                    highlight = objOnTile;
                }

                highlight.SourceTile.Add(occupier.OccupierSourcePosition.HexTileData);
            }
        }
    }

    public void CallOnGameFinished()
    {
        OnGameFinished?.Invoke(GameplaySessionData.CurrentPlayerId);
    }
}
