/*
 * Player settings asset holding the id, color, mineral stock, per-turn passive income and the
 * container of placeable occupier prefabs.
 */
using System;
using System.Collections.Generic;
using Core;
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu(menuName = "Create PlayerData", fileName = "PlayerData")]
public class PlayerData : ScriptableObject
{
    public int PlayerId;
    [FormerlySerializedAs("playerColor")] public Color PlayerColor;
    public PlayerMinerals PlayerMinerals;
    public PlayerMinerals PassiveIncome;
    public OcupiersContainer OcupiersContainer;
    /// <summary>
    /// NonSerialized, so it stays out of the saved asset.
    /// </summary>
    [NonSerialized] public List<HexTileOccupier> CurrentRoots = new();

    /// <summary>
    /// Copies another player's settings into fresh mineral objects; the occupier container stays
    /// shared and CurrentRoots is not copied.
    /// </summary>
    public void SetData(PlayerData playerData)
    {
        PlayerId = playerData.PlayerId;
        PlayerColor = playerData.PlayerColor;
        PlayerMinerals = new(playerData.PlayerMinerals);
        OcupiersContainer = playerData.OcupiersContainer;
        PassiveIncome = new(playerData.PassiveIncome);
    }
}
