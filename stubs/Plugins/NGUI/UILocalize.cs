// Stand-in for NGUI's UILocalize: sets its label's text from Localization on enable and whenever
// Localization's language changes.
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class UILocalize : MonoBehaviour
{
    public string key;

    void OnEnable()
    {
        OnLocalize();
    }

    /// <summary>NGUI's "OnLocalize" message; Localization calls it after a language change.</summary>
    internal void OnLocalize()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(key))
        {
            label.text = Localization.Get(key);
        }
    }
}
