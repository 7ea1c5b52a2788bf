/*
 * Replaces the Text's content with UnicodeToKrutidev.UnicodeToKrutiDev output on every enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class hindiGlyph : MonoBehaviour
{
    public Text hindiText;

    void Start()
    {
    }

    private void OnEnable()
    {
        hindiText.text = UnicodeToKrutidev.UnicodeToKrutiDev(hindiText.text);
    }
}
