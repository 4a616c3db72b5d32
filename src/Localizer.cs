using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives each text id in the current language, from Resources/localization: one line a text, the id
/// and then one column a language, as the first line names them.
/// </summary>
[System.Serializable]
public class Localizer : MonoBehaviour
{
    public string lanId = "en";
    private string[] lanIds;
    private Dictionary<string, string[]> texts;

    public virtual void Awake ()
    {
        findComponents();
    }

    public virtual void findComponents ()
    {
        TextAsset asset = (TextAsset)Resources.Load("localization", typeof(TextAsset));
        string[] lines = asset.text.Replace("\r", "").Split('\n');
        lanIds = lines[0].Split('\t');
        texts = new Dictionary<string, string[]>();
        for (int i = 1; i < lines.Length; i++) {
            string[] cols = lines[i].Split('\t');
            if (cols.Length == lanIds.Length) texts[cols[0]] = cols;
        }
    }

    public virtual string getText (string id)
    {
        return texts[id][System.Array.IndexOf(lanIds, lanId)];
    }

    /// <summary>
    /// Switches language and sets every shown dynamicText again.
    /// </summary>
    public virtual void setLanId (string lanId)
    {
        this.lanId = lanId;
        foreach (dynamicText tx in FindObjectsOfType(typeof(dynamicText))) tx.refreshText();
    }
}
