/*
 * A scroll-list cell. ScrollCellIndex records the index the cell now shows, raises
 * OnScrollCellIndex with the cell and that index, and renames the GameObject to the index;
 * ScrollCellContent sets its text.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ScrollContentCallback: MonoBehaviour { 
    public Image image;
    public Text text;
    public int myIndex { get; set; }

    public event Action<GameObject, int> OnScrollCellIndex;

    private void ScrollCellContent(string console)
    {
        text.text = console;
    }

    private void ScrollCellIndex(int idx)
    {
        myIndex = idx;
        if (null != OnScrollCellIndex)
        {

            OnScrollCellIndex(gameObject, idx);
        }
        gameObject.name = myIndex.ToString();
    }



}
