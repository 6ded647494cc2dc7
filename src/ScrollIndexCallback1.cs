/*
 * A scroll-list cell that records its index, notifies OnScrollCellIndex subscribers and renames
 * itself to that index. It also provides a static Rainbow helper that maps a 0–1 progress value
 * onto a fully saturated hue.
 */
using UnityEngine;
using System;

using UnityEngine.UI;

public class ScrollIndexCallback1 : MonoBehaviour
{
    public Image image;
    public Text text;
    public int myIndex { get; set; }

    public event Action<GameObject, int> OnScrollCellIndex;

    private void ScrollCellIndex(int idx)
    {
        myIndex = idx;
        if (null != OnScrollCellIndex)
        {

            OnScrollCellIndex(gameObject, idx);
        }
        gameObject.name = myIndex.ToString();
    }

    /// <summary>
    /// Progress is clamped and split into six segments, where i is the segment and f the fraction
    /// within it; each segment ramps one channel. For example, 0.25 gives 1.5, so i = 1 and f =
    /// 0.5, which yields (0.5, 1, 0).
    /// </summary>
    static public Color Rainbow(float progress)
    {
        progress = Mathf.Clamp01(progress);
        float r = 0f;
        float g = 0f;
        float b = 0f;
        int i = (int)(progress * 6f);
        float f = progress * 6 - i;
        float q = 1 - f;
        // A progress of 1 gives i = 6, which wraps to case 0 with f = 0, the same red as 0, so the
        // hue cycle closes.
        switch (i % 6)
        {
            case 0: r = 1f; g = f; b = 0f; break;
            case 1: r = q; g = 1f; b = 0f; break;
            case 2: r = 0f; g = 1; b = f; break;
            case 3: r = 0f; g = q; b = 1; break;
            case 4: r = f; g = 0f; b = 1; break;
            case 5: r = 1; g = 0f; b = q; break;
        }

        return new Color(r, g, b);
    }

}
