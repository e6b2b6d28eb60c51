/*
 * Shared holder that the gameplay states read and write to pass along the picked card, target
 * tile, occupier being placed, its joined sockets and the active player.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameplaySessionData : MonoBehaviour
{
    public AudioLibrary AudioLibrary;
    public AudioManager AudioManager;
    public CardData CurrentPickedCard;
    public HexTileData CurrentPickedHexTile;
    public HexTileOccupier CurrentHexTileOccupier;
    public HexHighlight CurrentHighlights;
    public HexSocket CurrentInputSocket;
    public HexSocket CurrentOutputSocket;
    public int CurrentPlayerId;
    public List<PlayerData> CurrentPlayers = new List<PlayerData>();
}
