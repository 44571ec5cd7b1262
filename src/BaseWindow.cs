/*
 * Windows built on a Canvas raise themselves above every other canvas when enabled or shown, and
 * destroy their GameObject on close.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class BaseWindow : MonoBehaviour
{
    protected virtual void OnEnable()
    {
        SetToFront();
    }

    private void SetToFront()
    {
        transform.SetAsLastSibling();
        // This search also finds the window's own canvas, so with orders 0, 3 and 5 the window
        // gets 6, even if it already held 5.
        Canvas[] canvases = FindObjectsOfType<Canvas>();
        if (canvases.Length > 0)
        {
            Array.Sort(canvases, (x, y) =>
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
            });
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
