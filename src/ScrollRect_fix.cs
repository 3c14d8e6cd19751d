/*
 * A ScrollRect that overwrites its vertical scrollbar's size after the base class updates it: 0.2
 * after each LateUpdate and 0.5 after each rebuild.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRect_fix : ScrollRect
{
    protected override void LateUpdate()
    {
        base.LateUpdate();

        // Skipped when no vertical scrollbar is assigned.
        if (verticalScrollbar)
        {
            verticalScrollbar.size = 0.2f;
        }
    }

    public override void Rebuild(CanvasUpdate executing)
    {
        base.Rebuild(executing);

        if (verticalScrollbar)
        {
            verticalScrollbar.size = 0.5f;
        }
    }
}
