/*
 * Magnifies a row of dock icons on hover. The icon under the pointer grows to 100 and its
 * neighbours one and two places away grow to 85 and 73. Leaving the icon shrinks it and up to four
 * neighbours on each side back to 60. Neighbours are found by sibling index under the same parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DockMagnifier : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public int Id;
	/// <summary>
	/// The 60×60 size that every icon returns to on exit.
	/// </summary>
	private Vector2 OriginalSize = new Vector2(60, 60);
	/// <summary>
	/// Neighbour indices at or above this are skipped; GetChild uses the indices directly, so this
	/// must not exceed the parent's child count.
	/// </summary>
	public int totalIcons = 11;
	public float duration = 0.25f;

	public LeanTweenType easeType;

	public void Awake()
	{
		// Id is the sibling index, so neighbours are reached as Id±1 and Id±2 under the same
		// parent.
		Id = transform.GetSiblingIndex();
		// Gives each icon a random tint each time the scene runs.
		GetComponent<UnityEngine.UI.Image> ().color = new Color (Random.value, Random.value, Random.value);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		LeanTween.size(GetComponent<RectTransform>(), new Vector2(100, 100), duration).setEase(easeType);

		// Bounds checks skip neighbours past either end; the first icon (Id 0) only enlarges icons
		// 1 and 2.
		if ((Id - 1) >= 0)
		{
			LeanTween.size(transform.parent.GetChild(Id-1).GetComponent<RectTransform>(), new Vector2(85, 85), duration).setEase(easeType);
		}

		if ((Id - 2) >= 0)
		{
			LeanTween.size(transform.parent.GetChild(Id-2).GetComponent<RectTransform>(), new Vector2(73, 73), duration).setEase(easeType);
		}

		if ((Id + 1) < totalIcons)
		{
			LeanTween.size(transform.parent.GetChild(Id+1).GetComponent<RectTransform>(), new Vector2(85, 85), duration).setEase(easeType);
		}

		if ((Id + 2) < totalIcons)
		{
			LeanTween.size(transform.parent.GetChild(Id+2).GetComponent<RectTransform>(), new Vector2(73, 73), duration).setEase(easeType);
		}

	}

	public void OnPointerExit(PointerEventData eventData)
	{
		LeanTween.size(GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);

		// Resets reach four places on each side, wider than the two places that entering enlarges;
		// for Id 5 that covers icons 1 through 9.
		if ((Id - 1) >= 0)
		{
			LeanTween.size(transform.parent.GetChild(Id-1).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

		if ((Id - 2) >= 0)
		{
			LeanTween.size(transform.parent.GetChild(Id-2).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

		if ((Id - 3) >= 0)
		{
			LeanTween.size(transform.parent.GetChild(Id-3).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

		if ((Id - 4) >= 0)
		{
			LeanTween.size(transform.parent.GetChild(Id-4).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

		if ((Id + 1) < totalIcons)
		{
			LeanTween.size(transform.parent.GetChild(Id+1).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

		if ((Id + 2) < totalIcons)
		{
			LeanTween.size(transform.parent.GetChild(Id+2).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

		if ((Id + 3) < totalIcons)
		{
			LeanTween.size(transform.parent.GetChild(Id+3).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

		if ((Id + 4) < totalIcons)
		{
			LeanTween.size(transform.parent.GetChild(Id+4).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
		}

	}
}
