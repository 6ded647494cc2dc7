/*
 * An EventTrigger subclass that re-raises Unity's pointer, drag and selection callbacks as C#
 * events carrying the GameObject. Get reuses an existing listener or adds one. Clicks are decided
 * in OnPointerUp rather than OnPointerClick, which does nothing. MyOnClick and MyOnClickExt fire
 * only if the pointer is still inside the object and the drag accumulated since pointer-down stays
 * within ClickThreshold.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UGUIEventListener : EventTrigger {
    /// <summary>
    /// The vector sum of drag deltas since the last pointer-down. Because it is a sum, moving away
    /// and back cancels out.
    /// </summary>
    private UnityEngine.Vector2 myDragDelta = new Vector2();
    /// <summary>
    /// Tracks whether the pointer is over the object, as set by enter and exit.
    /// </summary>
    private bool myIn = false;
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state, PointerEventData eventData = null);
    public delegate void VectorDelegate(GameObject go, PointerEventData e);

    /// <summary>
    /// Compared with the squared length of the drag, so the default 900 allows about 30 pixels of
    /// net movement for a click.
    /// </summary>
    float myClickThreshold = 900;

    public float ClickThreshold
    {
        get
        {
            return myClickThreshold;
        }

        set
        {
            myClickThreshold = value;
        }
    }

    public event VoidDelegate MyOnClick;
    public event VoidDelegate MyOnDown;
    public event VoidDelegate MyOnEnter;
    public event VoidDelegate MyOnExit;
    public event VoidDelegate MyOnUp;
    public event VoidDelegate MyOnSelect;
    public event VoidDelegate MyOnDeselect;
    public event VoidDelegate MyOnUpdateSelect;
	public event BoolDelegate MyOnPress;

    public event VectorDelegate MyOnDrag;
    public event VectorDelegate MyOnBeginDrag;
    public event VectorDelegate MyOnClickExt;
    public event VectorDelegate MyOnEndDrag;
    public event VectorDelegate MyOnDrop;

    /// <summary>
    /// Calling Get repeatedly on the same object returns the same listener instead of stacking
    /// components.
    /// </summary>
    static public UGUIEventListener Get(GameObject go) {
        UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
        if (listener == null) listener = go.AddComponent<UGUIEventListener>();
        return listener;
    }

    public override void OnDrag(PointerEventData eventData) {
        if (MyOnDrag != null) MyOnDrag(gameObject, eventData);
        myDragDelta += eventData.delta;
    }

    public override void OnBeginDrag(PointerEventData eventData) {
        if (MyOnBeginDrag != null) MyOnBeginDrag(gameObject, eventData);
    }

    public override void OnEndDrag(PointerEventData eventData) {
        if (MyOnEndDrag != null) MyOnEndDrag(gameObject, eventData);
    }

    public override void OnDrop(PointerEventData eventData) {
        if (MyOnDrop != null) MyOnDrop(gameObject, eventData);
    }

    public override void OnPointerClick(PointerEventData eventData) {
     
    }

    public override void OnPointerDown(PointerEventData eventData) {
        // Resets the drag sum so each press is judged only on its own movement.
        myDragDelta = Vector2.zero;
        if (MyOnDown != null) MyOnDown(gameObject);
		if (MyOnPress != null) MyOnPress(gameObject, true, eventData);
    }

    public override void OnPointerEnter(PointerEventData eventData) {
        myIn = true;
        if (MyOnEnter != null) MyOnEnter(gameObject);
    }

    public override void OnPointerExit(PointerEventData eventData) {
        myIn = false;
        if (MyOnExit != null) MyOnExit(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData) {
        if (MyOnUp != null) MyOnUp(gameObject);
		if (MyOnPress != null) MyOnPress(gameObject, false, eventData);
        // Up and press-release are reported for every release, but a click is not. For example, a
        // net drag of (20, 25) gives 1025 > 900, so there is no click, while (20, 20) gives 800
        // and clicks.
        if (!myIn || myDragDelta.sqrMagnitude > myClickThreshold) return;
		if (MyOnClick != null) MyOnClick(gameObject);
        if (MyOnClickExt!=null) MyOnClickExt(gameObject,eventData);
    }

    public override void OnSelect(BaseEventData eventData) {
        if (MyOnSelect != null) MyOnSelect(gameObject);
    }

    public override void OnDeselect(BaseEventData eventData) {
        if (MyOnDeselect != null) MyOnDeselect(gameObject);
    }

    public override void OnUpdateSelected(BaseEventData eventData) {
        if (MyOnUpdateSelect != null) MyOnUpdateSelect(gameObject);
    }
}
