/*
 * Sets the scrolable object's scale to 1.153 on all three axes, replacing its previous scale.
 */
using UnityEngine;

public class DeleteMeScale : MonoBehaviour
{
    public GameObject scrolable;

    public void scaleUP()
    {
        scrolable.transform.localScale = Vector3.one * 1.153f;
    }

}
