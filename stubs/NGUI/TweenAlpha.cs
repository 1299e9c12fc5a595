// Stand-in for NGUI's TweenAlpha (the plug-in is not available here): tweens the alpha of the object's UIWidget, if it has one.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.alpha = from * (1f - factor) + to * factor;
		}
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = go.GetComponent<TweenAlpha>();
		if (comp == null)
		{
			comp = go.AddComponent<TweenAlpha>();
		}
		UIWidget widget = go.GetComponent<UIWidget>();
		comp.from = widget != null ? widget.alpha : 1f;
		comp.to = alpha;
		comp.Restart(duration);
		return comp;
	}
}
