using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class BaseWindow : MonoBehaviour {

    /// <summary>
    /// Runs on every enable, so reactivating brings it forward.
    /// </summary>
    protected virtual void OnEnable()
    {
        SetToFront();
    }
    // sets this window to the front of the window hierarchy; this allows for safer window stacking
    private void SetToFront()
    {
        // first, set this to the front of the parent hierarchy
        transform.SetAsLastSibling();
        // then, find all the canvases in the scene, and set the sorting order appropriately
        // this naive sorting could be a bottleneck if there are a lot of canvases
        Canvas[] canvases = GameObject.FindObjectsOfType<Canvas>();
        if (canvases.Length > 0)
        {
            // Ascending, so the last element holds the highest order.
            System.Array.Sort(canvases, delegate(Canvas x, Canvas y)
            {
                if (x.sortingOrder > y.sortingOrder)
                {
                    return 1;
                }
                else if (x.sortingOrder < y.sortingOrder)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            });
            // One above the highest order found, e.g. 0, 3, 5 gives 6; this canvas counts too, so
            // each call raises it again.
            GetComponent<Canvas>().sortingOrder = canvases[canvases.Length - 1].sortingOrder + 1;
        }
    }
    protected virtual void Show()
    {
        SetToFront();
    }
    protected virtual void Close()
    {
        Destroy(gameObject);
    }
}
