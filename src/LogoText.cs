/*
 * Writes one string into every Text in its list, either from the inspector context menu or through
 * SetText, which stores the string first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoText : MonoBehaviour {
    public string Name;
    public Text[] text;

    [ContextMenu("Rename")]

    void Rename()
    {
        foreach (Text t in text)
        {
            t.text = Name;
        }
    }

    public void SetText(string s)
    {
        Name = s;
        Rename();
    }
}
