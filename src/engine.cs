using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The helpers every level calls: pieces are shown, enabled and unlocked through their CanvasGroup,
/// and a drop counts when the piece's rectangle overlaps the target's.
/// </summary>
public static class engine
{
	public static void Visible(Transform obj, bool show)
	{
		obj.GetComponent<CanvasGroup>().alpha = show ? 1 : 0;
	}
	
	public static void Enable(Transform obj, bool on)
	{
		CanvasGroup group = obj.GetComponent<CanvasGroup>();
		group.alpha = on ? 1 : 0;
		group.interactable = on;
		group.blocksRaycasts = on;
	}
	
	public static void Drag(Transform obj, bool on)
	{
		// Seen or not is left as it is; only taps and drags are let through or stopped.
		CanvasGroup group = obj.GetComponent<CanvasGroup>();
		group.interactable = on;
		group.blocksRaycasts = on;
	}
	
	public static void swapArrow(Transform from, Transform to)
	{
		Visible(from, false);
		Visible(to, true);
	}
	
	public static int checkHit(Transform a, Transform b)
	{
		// Each rectangle is the object's size centred on its position, so the order of a and b does
		// not matter.
		Vector2 sizeA = ((RectTransform)a).sizeDelta;
		Vector2 sizeB = ((RectTransform)b).sizeDelta;
		bool overlapX = System.Math.Abs(a.position.x - b.position.x) * 2 < sizeA.x + sizeB.x;
		bool overlapY = System.Math.Abs(a.position.y - b.position.y) * 2 < sizeA.y + sizeB.y;
		if (overlapX && overlapY) return 1;
		return 0;
	}
	
	public static void changeSprite(Transform obj, Sprite sprite)
	{
		obj.GetComponent<Image>().sprite = sprite;
	}
	
	public static void Animate(Animator anim, string state)
	{
		anim.Play(state);
	}
}
