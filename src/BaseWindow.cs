using System;
using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class BaseWindow : MonoBehaviour
{
    public BaseWindow()
    {
    }

    protected virtual void OnEnable()
    {
        SetToFront();
    }

    private void SetToFront()
    {
        // Also draws it last among siblings under the same parent.
        base.transform.SetAsLastSibling();
        Canvas[] objArray = UnityEngine.Object.FindObjectsOfType<Canvas>();
        if (objArray.Length > 0)
        {
            Array.Sort<Canvas>(objArray, new Comparison<Canvas>((Canvas x, Canvas y) =>
            {
                if (x.sortingOrder > y.sortingOrder)
                {
                    return 1;
                }
                if (x.sortingOrder < y.sortingOrder)
                {
                    return -1;
                }
                return 0;
            }));
            // One above the highest order among active canvases, this one included: orders 0, 5, 3
            // give 6, and each later call raises it again.
            base.GetComponent<Canvas>().sortingOrder = objArray[objArray.Length - 1].sortingOrder + 1;
        }
    }

    protected virtual void Show()
    {
        SetToFront();
    }

    protected virtual void Close()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
