/*
 * First step of a turn: shows the card panel and the current highlights and lets the player pick
 * an affordable card and then a highlighted tile, which moves on to placement; ending the turn
 * moves on to resource recalculation.
 */
using System;
using Core.StateMachine;
using UnityEngine;

[Serializable]
public class PickCardState : BaseState<GameplayStateType>
{
    [SerializeField] CustomInput customInput;
    [SerializeField] GameplaySessionData gameplaySessionData;
    [SerializeField] PickCardView pickCardView;
    [SerializeField] GameplayController gameplayController;

    public override async void OnEnter(bool forceOpen = true)
    {
        await pickCardView.Display();
        // Highlights must be built before RegisterHandlers, which subscribes only to the highlight
        // objects that exist at that moment.
        gameplayController.DisplayAvailableOptions();
        RegisterHandlers();
    }

    public override void OnExit()
    {
        UnregisterHandlers();
    }

    private void RegisterHandlers()
    {
        PlayerData currentPlayerData =
            gameplaySessionData.CurrentPlayers.Find(p => p.PlayerId == gameplaySessionData.CurrentPlayerId);

        foreach (HexaCard hexaCard in pickCardView.AvailableHexCards)
        {
            hexaCard.OnButtonClicked += OnHexCardClicked;
            // A card is clickable only when the current player's crystals cover its cost; for
            // example, a cost of 4 with 3 crystals disables it.
            hexaCard.EnableButton(hexaCard.CardData.CardCost <= currentPlayerData.PlayerMinerals.Crystals);
        }

        foreach (HexHighlight hexHighlight in gameplayController.currentHighlightedObjects)
        {
            hexHighlight.OnTileClicked += OnHexTileClicked;
        }

        pickCardView.EndTureButton.onClick.AddListener(OnEndTureButtonClickedHandler);
    }

    private void UnregisterHandlers()
    {
        foreach (HexaCard hexaCard in pickCardView.AvailableHexCards)
        {
            hexaCard.OnButtonClicked -= OnHexCardClicked;
        }

        foreach (HexHighlight hexHighlight in gameplayController.currentHighlightedObjects)
        {
            hexHighlight.OnTileClicked -= OnHexTileClicked;
        }

        pickCardView.EndTureButton.onClick.RemoveListener(OnEndTureButtonClickedHandler);
    }

    private void OnHexCardClicked(CardData cardData)
    {
        // Handlers are removed before DisplayAvailableOptions destroys the old highlights, then
        // attached to the new ones, which now follow the picked card's rules.
        UnregisterHandlers();
        gameplaySessionData.CurrentPickedCard = cardData;
        gameplayController.DisplayAvailableOptions();
        RegisterHandlers();
    }

    private async void OnHexTileClicked(HexTileData hexTileData)
    {
        // Tile clicks are ignored until a card has been picked.
        if (gameplaySessionData.CurrentPickedCard == null)
        {
            return;
        }

        gameplaySessionData.CurrentPickedHexTile = hexTileData;
        // Stores the matching highlight so that ManageCardState can read its source tiles.
        gameplaySessionData.CurrentHighlights = gameplayController.currentHighlightedObjects.Find(hexData =>
            HexTileData.IsMatching(hexData.HexTileData, hexTileData));
        await pickCardView.Hide();
        StateManager.SwitchState(GameplayStateType.ManageCard);
    }

    private async void OnEndTureButtonClickedHandler()
    {
        await pickCardView.Hide();
        StateManager.SwitchState(GameplayStateType.CalculateSources);
    }
}
