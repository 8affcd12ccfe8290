// Stand-in for Unity's UI components (namespace UnityEngine.UI): they hold what the scripts set; the
// host reads them to print the screen and clicks a Button through its onClick.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text { get; set; }
	}

	public class Image : Component
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;

		public void SetNativeSize() { }
	}

	public class Button : Component
	{
		public bool interactable { get; set; } = true;
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			event Action listeners;

			public void AddListener(Action call)
			{
				listeners += call;
			}

			public void Invoke()
			{
				listeners?.Invoke();
			}
		}
	}
}
