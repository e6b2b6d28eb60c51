/*
 * Panel that shows one player's name, crystal count and colour; Display and Hide only toggle its
 * GameObject.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoView : View
{
    [field: SerializeField]
    public TMP_Text PlayerNickText    { get; private set; }
    [field: SerializeField]
    public TMP_Text PlayerCrystals    { get; private set; }
    [field: SerializeField]
    public List<Image> PlayerBannersImage { get; private set; }


    public void SetPlayerInfo(PlayerData playerData)
    {
        // For PlayerId 1 the name reads "Player " with the id on the next line.
        PlayerNickText.text  = "Player " + Environment.NewLine + playerData.PlayerId;
        PlayerCrystals.text     = playerData.PlayerMinerals.Crystals.ToString();
        foreach (Image image in PlayerBannersImage)
        {
            // Every banner image takes the player's colour, replacing any previous tint.
            image.color = playerData.PlayerColor;
        }
    }

    public override async Task Display()
    {
        gameObject.SetActive(true);
    }

    public override async Task Hide()
    {
        gameObject.SetActive(false);
    }
}
