// Stands in for Unity's UI: the graphics keep the colour and alpha that they would be drawn with;
// with no renderer, a cross-fade sets its target at once.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);

		public RectTransform rectTransform { get { return (RectTransform)this.transform; } }

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			this.color.a = alpha;
		}

		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			this.color = new Color(targetColor.r, targetColor.g, targetColor.b, useAlpha ? targetColor.a : this.color.a);
		}
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}
}
