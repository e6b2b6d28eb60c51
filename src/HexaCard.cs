/*
 * UI card that forwards its button clicks together with its CardData, and can be greyed out and
 * made unclickable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HexaCard : MonoBehaviour
{
    public CardData CardData;
    public Button Button;
    public Action<CardData> OnButtonClicked;
    
    private void Awake()
    {
        Button.onClick.AddListener(CallOnButtonClicked);
    }

    private void CallOnButtonClicked()
    {
        OnButtonClicked?.Invoke(CardData);
    }

    public void EnableButton(bool enable)
    {
        Button.enabled = enable;
        Button.image.color = enable ? Color.white : Color.gray;
    }
}
