// Stand-in for NGUI's UIDragDropItem: not the real NGUI.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    protected Transform mTrans;
    protected UIGrid mGrid;
    protected bool mDragging;

    protected virtual void Awake() { mTrans = transform; }
    protected virtual void Update() { }

    /// <summary>
    /// The host's drag: the pointer goes from Input.mousePosition to screenPoint and is let go there.
    /// As UICamera does, it sends OnDragStart, OnDrag(delta) and OnDragEnd to every script on this
    /// object (this class turns them into the OnDragDrop* steps).
    /// </summary>
    public void DragTo(Vector3 screenPoint)
    {
        Vector2 delta = screenPoint - Input.mousePosition;
        UICamera.Notify(gameObject, "OnDragStart", null);
        Input.mousePosition = screenPoint;
        UICamera.Notify(gameObject, "OnDrag", delta);
        UICamera.Notify(gameObject, "OnDragEnd", null);
    }

    protected virtual void OnDragStart()
    {
        if (!enabled || mDragging) return;
        mDragging = true;
        OnDragDropStart();
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (mDragging && enabled) OnDragDropMove(delta);
    }

    protected virtual void OnDragEnd()
    {
        if (!enabled || !mDragging) return;
        mDragging = false;
        OnDragDropRelease(null);
    }

    protected virtual void OnDragDropStart()
    {
        mGrid = mTrans.parent != null ? mTrans.parent.GetComponentInParent<UIGrid>() : null;
    }

    protected virtual void OnDragDropMove(Vector2 delta) { mTrans.localPosition += (Vector3)delta; }

    /// <summary>A grid above the item lays it out again next frame, putting it back in its cell.</summary>
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        if (mGrid != null) mGrid.repositionNow = true;
        OnDragDropEnd();
    }

    protected virtual void OnDragDropEnd() { }
}
