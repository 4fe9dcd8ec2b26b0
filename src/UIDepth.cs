/*
 * Applies a sorting order once at Start: UI objects get a Canvas (added if absent) that overrides
 * sorting with that order, and other objects have it set on every Renderer beneath them.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;
    // Start is called before the first frame update
    void Start()
    {
        if (isUI == true)
        {
            var ui = GetComponent<Canvas>();
            if(ui == null)
            {
                ui = this.gameObject.AddComponent<Canvas>();
            }

            ui.overrideSorting = true;
            ui.sortingOrder = this.order;
        }
        else
        {
            Renderer[] renders = GetComponentsInChildren<Renderer>();
            foreach (var item in renders)
            {
                item.sortingOrder = order;
            }
        }
    }
}
