/*
 * Spawns fading sprite particles at this object's position as the mouse moves, reusing pooled
 * objects. FixedUpdate starts SpawnParticle whenever the pointer moved over 16 pixels since the
 * last step. Each spawn takes an object from the pool, tweens it along the mouse motion while
 * shrinking and fading it, and returns it after lifeTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ParticleEmiterUI : MonoBehaviour
{
    public float lifeTime = 1f;
    /// <summary>
    /// When the pool is empty, SpawnParticle does nothing, so its size caps how many particles are
    /// alive at once.
    /// </summary>
    public List<GameObject> storedParticles = new List<GameObject>();

    public Sprite[] ListOfSprites;
    public void Start()
    {
        LastMousePosition = Input.mousePosition;
    }
    public IEnumerator SpawnParticle()
    {
        if (storedParticles.Count > 0)
        {
            GameObject newParticle = storedParticles[storedParticles.Count - 1];
            storedParticles.RemoveAt(storedParticles.Count - 1);

            newParticle.transform.position = transform.position;
            newParticle.transform.localScale = Vector3.one;
            LeanTween.alpha(newParticle, 1, 0);
            RectTransform RT = newParticle.transform as RectTransform;


            //Assign the sprite and movement
            newParticle.GetComponent<Image>().sprite = ListOfSprites[Random.Range(0, ListOfSprites.Length)];

            // The particle moves 140 units per unit of mouse axis over 0.4 seconds. A Mouse X of
            // 0.5 moves it 70 units right, and Y always moves it down.
            LeanTween.moveY(RT, RT.anchoredPosition.y - 140f * Mathf.Abs(Input.GetAxis("Mouse Y")), 0.4f);
            LeanTween.moveX(RT, RT.anchoredPosition.x + 140f * Input.GetAxis("Mouse X"), 0.4f);

            LeanTween.scale(RT, Vector3.zero, lifeTime);
            LeanTween.alpha(newParticle, 0, lifeTime);

            yield return new WaitForSeconds(lifeTime);

            storedParticles.Add(newParticle);
        }
    }

    public IEnumerator SpawnByMovement()
    {
        while (true)
        {
            if (Vector2.Distance(LastMousePosition, Input.mousePosition) > 10f)
            {
                StartCoroutine(SpawnParticle());
                // The position is updated only after a spawn, so slow movement adds up until it
                // passes 10 pixels.
                LastMousePosition = Input.mousePosition;
            }

            yield return null;
        }
    }

    private Vector2 LastMousePosition;
    public void FixedUpdate()
    {
        if (Vector2.Distance(LastMousePosition, Input.mousePosition) > 16)
        {
            StartCoroutine(SpawnParticle());
        }

        LastMousePosition = Input.mousePosition;
    }
}
