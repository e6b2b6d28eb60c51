/*
 * Screen listing the selectable hex cards and an end-turn button; Display and Hide only toggle its
 * GameObject.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class PickCardView : View
{
    [field: SerializeField]
    public List<HexaCard> AvailableHexCards { get; private set; }
    [field: SerializeField]
    public Button EndTureButton   { get; private set; }


    public override async Task Display()
    {
        gameObject.SetActive(true);
    }

    public override async Task Hide()
    {
        gameObject.SetActive(false);
    }
}
