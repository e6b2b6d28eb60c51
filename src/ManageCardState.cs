/*
 * Handles placement of the picked card: on entry it spawns the card's occupier over the chosen
 * tile and turns it until it links to one of the highlight's source tiles. Zoom input turns it
 * further while the accept and cancel buttons wait. Accepting deals with any enemy on the tile,
 * links the new occupier to its source, claims adjacent minerals, closes the joined sockets, pays
 * the card cost and returns to card picking; cancelling destroys the occupier instead. Both paths
 * clear the per-placement fields in GameplaySessionData.
 */
using System;
using Core.StateMachine;
using UnityEngine;

[Serializable]
public class ManageCardState : BaseState<GameplayStateType>
{
    [SerializeField] private ManageCardView manageCardView;
    [SerializeField] private PlayerInfoView playerInfoView;
    [SerializeField] private CustomInput customInput;
    [SerializeField] private GameplayController gameplayController;
    [SerializeField] private HexagonalGrid hexagonalGrid;
    [SerializeField] private GameplaySessionData gameplaySessionData;
    [SerializeField] private OcupiersContainer ocupiersContainer;

    public override void OnEnter(bool forceOpen = true)
    {
        // SetBuildCard must run first, because the rotation below works on the occupier it
        // creates; the first rotation also fills in the input and output sockets that placement
        // uses.
        SetBuildCard();
        manageCardView.Display();
        RegisterHandlers();
        RotateClockwise();
    }

    public override void OnExit()
    {
        UnregisterHandlers();
    }

    private void RegisterHandlers()
    {
        customInput.OnZoomPerformed += OnZoomPerformed;
        manageCardView.AcceptPlacementButton.onClick.AddListener(OnPlaceButtonClicked);
        manageCardView.CancelPlacementButton.onClick.AddListener(OnCancelButtonClicked);
    }

    private void UnregisterHandlers()
    {
        customInput.OnZoomPerformed -= OnZoomPerformed;
        manageCardView.AcceptPlacementButton.onClick.RemoveListener(OnPlaceButtonClicked);
        manageCardView.CancelPlacementButton.onClick.RemoveListener(OnCancelButtonClicked);
    }

    private void OnZoomPerformed(float diff)
    {
        // Positive zoom turns clockwise, negative turns the other way, and zero does nothing.
        if (diff > 0)
        {
            RotateClockwise();
            gameplaySessionData.AudioManager.PlaySound(gameplaySessionData.AudioLibrary.Rotate);
        }
        else if (diff < 0)
        {
            RotateInverseClockwise();
            gameplaySessionData.AudioManager.PlaySound(gameplaySessionData.AudioLibrary.Rotate);
        }
    }

    private void OnPlaceButtonClicked()
    {
        gameplaySessionData.AudioManager.PlaySound(gameplaySessionData.AudioLibrary.ButtonClick);
        HexTile targetTile = hexagonalGrid.GetTileWithData(gameplaySessionData.CurrentPickedHexTile);
        // Another player's occupier on the target tile is either the enemy main source, which ends
        // the game without placing anything, or a root whose connected chain is destroyed before
        // placing.
        if (targetTile.CurrentOccupier != null &&
            targetTile.CurrentOccupier.OwnerId != gameplaySessionData.CurrentPlayerId)
        {
            if (targetTile.CurrentOccupier.OcupierType == OcupierType.Main)
            {
                gameplayController.CallOnGameFinished();
                return;
            }

            targetTile.CurrentOccupier.ConnectedTo.DestroyConnectedRoots();
            gameplaySessionData.AudioManager.PlaySound(gameplaySessionData.AudioLibrary.Destroy);
        }

        // Links in both directions: the new occupier records the owner of the source socket as its
        // root, and that owner lists the new occupier among its connected roots.
        gameplaySessionData.CurrentHexTileOccupier.SetConnectedToRoot(gameplaySessionData.CurrentInputSocket.Owner);
        gameplaySessionData.CurrentInputSocket.Owner.AddConnectedRoot(gameplaySessionData.CurrentHexTileOccupier);
        CheckForMinerals();

        // Closing both joined sockets keeps them from producing a highlight again when highlights
        // are rebuilt.
        gameplaySessionData.CurrentInputSocket.CloseSocket();
        gameplaySessionData.CurrentOutputSocket.CloseSocket();

        gameplaySessionData.CurrentHexTileOccupier.SetOccupierOnTile(
            hexagonalGrid.GetTileWithData(gameplaySessionData.CurrentPickedHexTile));
        gameplayController.CurrentHexTileOccupiers.Add(gameplaySessionData.CurrentHexTileOccupier);
        // The occupier leaves CurrentHexTileOccupiers through ReleaseOccupier when it raises
        // OnReleaseOccupier.
        gameplaySessionData.CurrentHexTileOccupier.OnReleaseOccupier += ReleaseOccupier;
        targetTile.SetCurrentOccupier(gameplaySessionData.CurrentHexTileOccupier);
        PlayerData playerData = gameplaySessionData.CurrentPlayers.Find(p =>
            p.PlayerId == gameplaySessionData.CurrentPlayerId);
        // Pays the card cost from the current player's crystals and shows the new total; for
        // example, 5 crystals and a cost of 3 leave 2.
        playerData.PlayerMinerals.Crystals -= gameplaySessionData.CurrentPickedCard.CardCost;
        playerInfoView.PlayerCrystals.text = playerData.PlayerMinerals.Crystals.ToString();
        BackToCardPick(true);
    }

    private void OnCancelButtonClicked()
    {
        gameplaySessionData.AudioManager.PlaySound(gameplaySessionData.AudioLibrary.ButtonClick);
        // Cancelling destroys the unplaced occupier; no cost is paid and nothing has been linked
        // yet.
        UnityEngine.Object.Destroy(gameplaySessionData.CurrentHexTileOccupier.gameObject);

        BackToCardPick(true);
    }

    /// <summary>
    /// Adds every mineral source that one of the new occupier's open sockets points at to its
    /// ConnectedHexes, then closes any open socket of that mineral that points back at the placed
    /// tile.
    /// </summary>
    private void CheckForMinerals()
    {
        foreach (HexSocket socket in gameplaySessionData.CurrentHexTileOccupier.HexSockets)
        {
            if (socket.IsOpen == false)
            {
                continue;
            }

            var tile = hexagonalGrid.GetTileWithData(socket.GetSocketOutputData());
            if (tile == null || tile.CurrentOccupier == null ||
                tile.CurrentOccupier.OcupierType != OcupierType.MineralSource)
            {
                continue;
            }

            MineralOcupier mineralOcupier = tile.CurrentOccupier as MineralOcupier;

            gameplaySessionData.CurrentHexTileOccupier.ConnectedHexes.Add(mineralOcupier);

            foreach (HexSocket mineralSocket in mineralOcupier.HexSockets)
            {
                if (mineralSocket.IsOpen && HexTileData.IsMatching(mineralSocket.GetSocketOutputData(),
                        gameplaySessionData.CurrentPickedHexTile))
                {
                    mineralSocket.CloseSocket();
                }
            }
        }
    }

    /// <summary>
    /// Clears every per-placement field of the session so the next pick starts empty; passing false
    /// keeps the picked card.
    /// </summary>
    void BackToCardPick(bool resetCurrentCard)
    {
        if (resetCurrentCard)
        {
            gameplaySessionData.CurrentPickedCard = null;
        }

        gameplaySessionData.CurrentHighlights = null;
        gameplaySessionData.CurrentPickedHexTile = null;
        gameplaySessionData.CurrentHexTileOccupier = null;
        gameplaySessionData.CurrentInputSocket = null;
        gameplaySessionData.CurrentOutputSocket = null;
        manageCardView.Hide();
        StateManager.SwitchState(GameplayStateType.PickCard);
    }

    /// <summary>
    /// Keeps turning one step at a time until ValidateInputs finds a socket that faces a source
    /// tile of the chosen highlight.
    /// </summary>
    private void RotateClockwise()
    {
        gameplaySessionData.CurrentHexTileOccupier.RotateClockwise();

        if (ValidateInputs() == false)
        {
            RotateClockwise();
        }
    }

    private void RotateInverseClockwise()
    {
        gameplaySessionData.CurrentHexTileOccupier.RotateInverseClockwise();

        if (ValidateInputs() == false)
        {
            RotateInverseClockwise();
        }
    }

    private void ReleaseOccupier(HexTileOccupier hexTileOccupier)
    {
        hexTileOccupier.OnReleaseOccupier -= ReleaseOccupier;
        gameplayController.CurrentHexTileOccupiers.Remove(hexTileOccupier);
    }

    /// <summary>
    /// Stops at the first socket of the new occupier whose output tile is among the highlight's
    /// source tiles; it stores that socket as the output and, as the input, the source occupier's
    /// socket that points at the picked tile.
    /// </summary>
    private bool ValidateInputs()
    {
        foreach (HexSocket outputSocket in gameplaySessionData.CurrentHexTileOccupier.HexSockets)
        {
            HexTileData outputData = outputSocket.GetSocketOutputData();
            HexTileData targetHighlight = gameplaySessionData.CurrentHighlights.SourceTile.Find(tile =>
                HexTileData.IsMatching(tile, outputData));
            if (targetHighlight != null)
            {
                HexSocket target = hexagonalGrid.GetTileWithData(targetHighlight).CurrentOccupier.HexSockets.Find(
                    source => HexTileData.IsMatching(source.GetSocketOutputData(),
                        gameplaySessionData.CurrentPickedHexTile));
                gameplaySessionData.CurrentInputSocket = target;
                gameplaySessionData.CurrentOutputSocket = outputSocket;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Instantiates the current player's prefab for the picked card under the controller, 0.15
    /// above the picked tile, owned by the current player, with the picked tile as its source
    /// position.
    /// </summary>
    private void SetBuildCard()
    {
        ocupiersContainer = gameplaySessionData.CurrentPlayers.Find(player =>
            player.PlayerId == gameplaySessionData.CurrentPlayerId).OcupiersContainer;
        var newOccupier =
            UnityEngine.Object.Instantiate(
                ocupiersContainer.GetHexTileOccupierWithData(gameplaySessionData.CurrentPickedCard),
                gameplayController.transform);
        newOccupier.transform.position = hexagonalGrid.GetTileWithData(gameplaySessionData.CurrentPickedHexTile)
            .transform.position + Vector3.up * 0.15f;
        gameplaySessionData.CurrentHexTileOccupier = newOccupier;
        newOccupier.OwnerId = gameplaySessionData.CurrentPlayerId;
        newOccupier.OccupierSourcePosition =
            hexagonalGrid.GetTileWithData(gameplaySessionData.CurrentPickedHexTile);
    }
}
