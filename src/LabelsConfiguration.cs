/*
 * Swaps bitmap fonts on child labels in two steps: GetLabels records each child UILabel, inactive
 * ones included, with the name of its font's GameObject, and ChangeFonts assigns bold or regular
 * by matching those names.
 */
using UnityEngine;

public class LabelsConfiguration : MonoBehaviour {

    public UILabel[] labels;
    public string[] fonts;

    public UIFont bold;
    public UIFont regular;

    public string boldName;
    public string regularName;

    [EditorButton]
    void GetLabels() {
        labels = GetComponentsInChildren<UILabel>(true);
        // fonts is index-aligned with labels, so GetLabels must run before ChangeFonts.
        fonts = new string[labels.Length];

        for(int i = 0; i < labels.Length; i++) {
            fonts[i] = labels[i].bitmapFont.gameObject.name;
        }
    }

    [EditorButton]
    void ChangeFonts() {

        for (int i = 0; i < fonts.Length; i++) {
            try {
                // Labels whose recorded name matches neither boldName nor regularName are left
                // unchanged.
                if (fonts[i].Equals(boldName))
                {
                    labels[i].bitmapFont = bold;
                }
                else if (fonts[i].Equals(regularName))
                {
                    labels[i].bitmapFont = regular;
                }
            } catch(System.Exception e) {
                // An exception for one index is printed with that index in front, and the loop
                // continues with the next label.
                print(i + e.ToString());
            }
        }

    }
}
