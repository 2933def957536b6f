// Stand-in for TextMeshPro (TMPro): the text of a UI label and of a world-space label.
using UnityEngine;

namespace TMPro
{
	public class TextMeshProUGUI : Behaviour
	{
		public string text;
	}

	public class TextMeshPro : Behaviour
	{
		public string text;
	}
}
