/*
 * Main menu screen that animates in and out with one DOTween sequence per call: a canvas fade,
 * then the logo and arrow sliding between anchor positions. Display plays a sound partway through.
 * Both methods await the sequence, so callers resume only after the animation ends, and Hide then
 * deactivates the object.
 */
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuView : View
{
    [field: SerializeField]
    public Button StartButton { get; private set; }
    [field: SerializeField]
    public CanvasGroup Main { get; private set; }
    [field: SerializeField]
    public RectTransform Logo { get; private set; }
    [field: SerializeField]
    public RectTransform Arrow { get; private set; }

    public AudioManager AudioManager;
    public AudioLibrary AudioLibrary;
    
    public float FadeTime;
    public Vector2 AnchorMin;
    public Vector2 AnchorMax;
    
    public Vector2 ArrowAnchorMin;
    public Vector2 ArrowAnchorMax;
    
    public float   LogoMoveOffset;
    public float   LogoMoveTime;
    public float   ArrowMoveTime;

    public Ease LogoMoveEase;
    public Ease ArrowMoveEase;
    private Sequence _sequence;
    
    public override async Task Display()
    {
        gameObject.SetActive(true);
        _sequence?.Kill();
        _sequence = DOTween.Sequence();
        var tween = Main.DOFade(1f,FadeTime).SetEase(Ease.OutQuint); 
        _sequence.Append(tween);
        // Appending after the fade means the anchor moves start only once the fade has finished.
        _sequence.Append(Logo.DOAnchorMin(AnchorMin, LogoMoveTime).SetEase(LogoMoveEase));
        // Join returns the sequence itself, so this onUpdate runs for the whole sequence. Zeroing
        // the offsets on each update keeps the logo and arrow rects exactly on their animated
        // anchors.
        _sequence.Join(Logo.DOAnchorMax(AnchorMax, LogoMoveTime).SetEase(LogoMoveEase)).onUpdate += () =>
        {
            Logo.offsetMin = Vector2.zero;
            Logo.offsetMax = Vector2.zero;
            Arrow.offsetMin = Vector2.zero;
            Arrow.offsetMax = Vector2.zero;
        };
        
        // Joined to the logo move, so the arrow moves at the same time as the logo.
        _sequence
            .Join(   Arrow.DOAnchorMin(ArrowAnchorMin, ArrowMoveTime)
                .SetEase(ArrowMoveEase));
        _sequence
            .Join(   Arrow.DOAnchorMax(ArrowAnchorMax, ArrowMoveTime)
                .SetEase(ArrowMoveEase));
        
        // A real-time delay of 500 ms, independent of the tween, after which the sound plays while
        // the sequence keeps running.
        await Task.Delay(500);
        AudioManager.PlaySound(AudioLibrary.Animation);

        await _sequence.AsyncWaitForCompletion();
    }

    public override async Task Hide()
    {
        _sequence?.Kill();
        _sequence = DOTween.Sequence();
        var tween = Main.DOFade(1,FadeTime).SetEase(Ease.OutQuint); 
        _sequence.Append(tween);
        // Adding Vector2.right shifts both anchors by 1 on x, one full parent width, which slides
        // the logo off to the right.
        _sequence.Append(Logo.DOAnchorMin(Vector2.right + AnchorMin, LogoMoveTime).SetEase(LogoMoveEase));
        _sequence.Join(Logo.DOAnchorMax(Vector2.right + AnchorMax, LogoMoveTime).SetEase(LogoMoveEase)).onUpdate += () =>
        {
            Logo.offsetMin = Vector2.zero;
            Logo.offsetMax = Vector2.zero;
            Arrow.offsetMin = Vector2.zero;
            Arrow.offsetMax = Vector2.zero;
        };
        _sequence.Join(Arrow.DOAnchorMin(Vector2.right + ArrowAnchorMin, ArrowMoveTime).SetEase(ArrowMoveEase));
        _sequence.Join(Arrow.DOAnchorMax(Vector2.right + ArrowAnchorMax, ArrowMoveTime).SetEase(ArrowMoveEase));
        
        await _sequence.AsyncWaitForCompletion();
        gameObject.SetActive(false);
    }
}
