// Stand-in for Unity's UI package (UnityEngine.UI): an Image's sprite and a Button's onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent ();
	}
}
