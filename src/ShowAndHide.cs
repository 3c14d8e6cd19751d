/*
 * Shows, hides or flips every GameObject in the targets list at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowAndHide : MonoBehaviour
{
    public List<GameObject> targets = new List<GameObject>();

    public void ShowHide()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            // The flip reads activeInHierarchy, so a target hidden only by an inactive parent gets
            // SetActive(true) on itself.
            targets[i].SetActive(!targets[i].activeInHierarchy);
        }
    }

    public void Show()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            targets[i].SetActive(true);
        }
    }

    public void Hide()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            targets[i].SetActive(false);
        }
    }
}
