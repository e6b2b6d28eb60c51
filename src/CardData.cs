/*
 * Serializable card description; MatchData treats two cards as equal when both type fields agree
 * and ignores the cost.
 */
using System;

[Serializable]
public class CardData
{
    public CardType CardType;
    public RootCardType RootCardType;
    public int CardCost;

    public static bool MatchData(CardData data, CardData data2)
    {
        return data.CardType == data2.CardType && data.RootCardType == data2.RootCardType;
    }
}
