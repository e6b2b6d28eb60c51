/*
 * Screen holding the accept and cancel buttons for a card placement; Display and Hide only toggle
 * its GameObject.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class ManageCardView : View
{
    [field: SerializeField]
    public Button AcceptPlacementButton   { get; private set; }
    [field: SerializeField]
    public Button CancelPlacementButton   { get; private set; }


    public override async Task Display()
    {
        gameObject.SetActive(true);
    }

    public override async Task Hide()
    {
        gameObject.SetActive(false);
    }
}
