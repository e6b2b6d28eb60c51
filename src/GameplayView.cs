/*
 * Gameplay screen that fades its canvas group with DOTween and shows a winner panel at the end.
 * InitializeView first initializes the nested views of GameplayViewManager, then hides itself
 * through the base class. Every animation method kills the previous sequence before starting a new
 * one, so only one sequence runs at a time.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class GameplayView : View
{
    [field: SerializeField]
    public ViewManager     GameplayViewManager {get; private set; }
    [field: SerializeField]
    public CanvasGroup     CanvasGroup         { get; private set; }
    [field: SerializeField]
    public CanvasGroup     FinishPanel         { get; private set; }
    [field: SerializeField]
    public TMP_Text        WinnerText          { get; private set; }
    [field: SerializeField]
    [field: TextArea]
    public string          WinText             { get; private set; }

    public float FadeTime;
    private Sequence _sequence;

    public override async Task InitializeView()
    {
        await GameplayViewManager.InitializeViews();
        await base.InitializeView();
    }

    public override async Task Display()
    {
        gameObject.SetActive(true);
        _sequence?.Kill();
        _sequence = DOTween.Sequence();
        _sequence.Append(CanvasGroup.DOFade(1f, FadeTime).SetEase(Ease.OutQuint));
    }

    public override async Task Hide()
    {
        _sequence?.Kill();
        _sequence = DOTween.Sequence();
        _sequence.Append(CanvasGroup.DOFade(1f, FadeTime).SetEase(Ease.OutQuint));
        
        // Deactivation happens in the same call, without waiting for the sequence.
        gameObject.SetActive(false);
    }

    public void DisplayWinnerText(int playerId)
    {
        // For playerId 2 this shows "Congrats Player 2!", a line break, then WinText.
        WinnerText.text = $"Congrats Player {playerId}!{Environment.NewLine}{WinText}";
        gameObject.SetActive(true);
        _sequence?.Kill();
        _sequence = DOTween.Sequence();
        _sequence.Append(FinishPanel.DOFade(1f, FadeTime).SetEase(Ease.OutQuint));
    }
}
