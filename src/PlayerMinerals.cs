/*
 * Crystal and water counts; the constructor copies both from another instance, which must not be
 * null.
 */
using System;

[Serializable]
public class PlayerMinerals
{
    public int Crystals;
    public int Water;

    public PlayerMinerals(PlayerMinerals playerMinerals)
    {
        Crystals = playerMinerals.Crystals;
        Water = playerMinerals.Water;
    }
}
