/*
 * Hover animation for a card: entering the card scales the page and text up and fades in a glow,
 * and leaving reverses it. Each handler first cancels the tweens the other one started.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardFanning1 : MonoBehaviour
{
	public GameObject Page;
	public GameObject Text;
	public RectTransform Glow;

	public LeanTweenType easeType = LeanTweenType.easeInBounce;

	public List<int> leanTweenIDs = new List<int>();
	public bool mouseEntered;

	public void MouseEnter()
	{
		//Kon may kancel sang tween
		for(int i = 0; i < leanTweenIDs.Count; i++)
		{
			// Cancelling the stored ids stops an enter or exit tween that is still running from
			// competing with the new one.
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();

		//Pagka enter sang mouse
		leanTweenIDs.Add(LeanTween.scale(Page, Vector3.one * 1.1f, 0.3f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.scale(Text, new Vector3(1.2f, 1.25f, 1f), 0.3f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.alpha (Glow, 1, 0.3f).id);
	}

	public void MouseExit()
	{
		//Kon may kancel sang tween
		for(int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();

		//Pagka-exit sang mouse
		leanTweenIDs.Add(LeanTween.scale(Page, Vector3.one, 0.2f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one, 0.2f).setEase(easeType).id);
		// When the glow fade-out finishes, the id list is emptied, so a later enter has no stale
		// ids to cancel.
		leanTweenIDs.Add(LeanTween.alpha (Glow, 0, 0.2f).setOnComplete(EmptyList).id);
	}

	public void EmptyList()
	{
		leanTweenIDs.Clear();
	}
}
