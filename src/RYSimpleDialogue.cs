using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The simple dialogue over every screen: a localised title and description. Closing it hands its
/// alert type to the "close_callback" of the data, if there is one.
/// </summary>
public class RYSimpleDialogue : MonoBehaviour
{
    public TextMeshProUGUI m_TitleText;

    public TextMeshProUGUI m_DescriptionText;

    Dictionary<string, object> mData;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Data: "alert_type", "title" and "desc" (localisation keys), and optionally "close_callback"
    /// (Action&lt;int&gt;) and "close_button_callback" (Action, for the close button).
    /// </summary>
    public void DisplaySimpleDialogue(Dictionary<string, object> data)
    {
        mData = data;
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        m_TitleText.text = RYLocalizationManager.SharedInstance().getLocalizedString((string)data["title"]);
        m_DescriptionText.text = RYLocalizationManager.SharedInstance().getLocalizedString((string)data["desc"]);
    }

    public void OnClickCloseButton()
    {
        object onCloseButton;
        if (mData.TryGetValue("close_button_callback", out onCloseButton))
        {
            ((Action)onCloseButton)();
        }
        OnClickOk();
    }

    public void OnClickOk()
    {
        gameObject.SetActive(false);
        object onClose;
        if (mData.TryGetValue("close_callback", out onClose))
        {
            ((Action<int>)onClose)(Convert.ToInt32(mData["alert_type"]));
        }
    }
}
