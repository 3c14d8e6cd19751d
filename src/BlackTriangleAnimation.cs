/*
 * Scene-transition animation that slides two panels inward from far corner positions to fixed
 * targets on enter. On exit it slides them back out and then destroys its own object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BlackTriangleAnimation : MonoBehaviour,ITransitionAnimation
{
   
    public GameObject plane1;
    public GameObject plane2;

    //Animation settings
    float enterTime = 0.55f;

    public void ExecuteSceneTransitionAnimationEnter()
    {
        // Snapping to the start corners first makes the enter slide begin from the same place
        // every time.
        plane1.transform.localPosition = new Vector3(-1845, -1412, 0);
        plane2.transform.localPosition = new Vector3(1850, 1430, 0);

        LeanTween.move(plane1.GetComponent<RectTransform>(), new Vector3(-960, -540, 0), enterTime).setEaseInCubic();
        LeanTween.move(plane2.GetComponent<RectTransform>(), new Vector3(960, 540, 0), enterTime).setEaseInCubic();
    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        LeanTween.move(plane1.GetComponent<RectTransform>(), new Vector3(-1845, -1412, 0), 0.45f).setEaseInCubic();
        // Only this tween destroys the object, since both exit moves share the 0.45-second
        // duration.
        LeanTween.move(plane2.GetComponent<RectTransform>(), new Vector3(1850, 1430, 0), 0.45f).setEaseInCubic().setOnComplete(Destroy);
    }

    public void Destroy()
    {
        DestroyImmediate(gameObject);
    }

    public float ReturnLengthOfEnterAnimation()
    {
        return enterTime;
    }





}
