/*
 * The first time ShowTheRemainingIrregularVerbs is called after Start, reveals this object's
 * children from index 10 onward, one every 0.1 seconds. When the reveal is finished, the component
 * removes itself.
 */
using System.Collections;
using UnityEngine;

public class ShowRemainingIrregularVerbs : MonoBehaviour
{
    /// <summary>
    /// Starts true so that calls made before Start do nothing; Start arms it.
    /// </summary>
    private bool triggeredOnce = true;

    public void Start()
    {
        triggeredOnce = false;
    }

    public void ShowTheRemainingIrregularVerbs()
    {
        if (triggeredOnce == false)
        {
            triggeredOnce = true;
            StartCoroutine(ActivateRemainingIV_coroutine());
        }
    }


    private IEnumerator ActivateRemainingIV_coroutine()
    {
        WaitForSeconds waitTime = new WaitForSeconds(0.1f);
        yield return waitTime;
        // Children 0 to 9 are left alone. If there are ten or fewer children, only the first wait
        // happens before the component is destroyed.
        for (int i = 10; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            yield return waitTime;
        }
        // Removing the component leaves the revealed children active.
        Destroy(this);
    }
}
