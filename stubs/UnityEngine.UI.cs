// Stand-in for Unity's UI components (UnityEngine.UI), not Unity's code: they hold what the game
// scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite, overrideSprite;
	}

	public class Text : Graphic
	{
		public string text;
	}
}
