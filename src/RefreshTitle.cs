/*
 * Rebuilds the text mesh and then this object's layout at once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RefreshTitle : MonoBehaviour
{
    private void Awake()
    {
        GetComponent<TMP_Text>().ForceMeshUpdate();
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }

}
