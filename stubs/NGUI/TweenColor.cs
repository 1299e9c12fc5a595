// Stand-in for NGUI's TweenColor (the plug-in is not available here): tweens the colour of the object's UIWidget, if it has one.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			float inv = 1f - factor;
			widget.color = new Color(from.r * inv + to.r * factor, from.g * inv + to.g * factor, from.b * inv + to.b * factor, from.a * inv + to.a * factor);
		}
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = go.GetComponent<TweenColor>();
		if (comp == null)
		{
			comp = go.AddComponent<TweenColor>();
		}
		UIWidget widget = go.GetComponent<UIWidget>();
		comp.from = widget != null ? widget.color : Color.white;
		comp.to = color;
		comp.Restart(duration);
		return comp;
	}
}
