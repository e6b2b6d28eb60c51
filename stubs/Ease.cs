namespace DG.Tweening
{
    // Stand-in for DOTween's Ease.
    public enum Ease
    {
        OutQuint,
    }
}
