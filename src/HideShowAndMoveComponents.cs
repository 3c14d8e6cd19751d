using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A part of a page that can be collapsed: collapsing hides componentsToHide and moves
/// componentsToMove up by moveDistance; expanding brings them back.
/// </summary>
public class HideShowAndMoveComponents : MonoBehaviour
{
    public bool isVisible = true;
    public List<GameObject> componentsToHide = new List<GameObject>();
    public List<RectTransform> componentsToMove = new List<RectTransform>();
    public float moveDistance;

    public void CompressExpand()
    {
        isVisible = !isVisible;

        for (int i = 0; i < componentsToHide.Count; i++)
            componentsToHide[i].SetActive(isVisible);

        for (int i = 0; i < componentsToMove.Count; i++)
            componentsToMove[i].anchoredPosition += (isVisible ? Vector2.down : Vector2.up) * moveDistance;
    }
}
