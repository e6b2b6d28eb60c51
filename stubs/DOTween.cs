namespace DG.Tweening
{
    // Stand-in for DOTween's entry point.
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }
}
