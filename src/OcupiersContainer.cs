/*
 * Asset listing occupier prefabs; the lookup returns the first one whose OccupierData matches the
 * card through CardData.MatchData, or null.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Create OcupiersContainer", fileName = "OcupiersContainer")]
public class OcupiersContainer : ScriptableObject
{
    public List<HexTileOccupier> HexTileOccupiers = new List<HexTileOccupier>();
    
    public HexTileOccupier GetHexTileOccupierWithData(CardData cardData)
    {
        return HexTileOccupiers.Find(hex => { return CardData.MatchData(cardData, hex.OccupierData); });
    }
}
