// Stand-in for DOTween (DG.Tweening): the Transform moves the game calls; a tween reaches its end at once.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static void DOMove (this Transform target, Vector3 endValue, float duration)
		{
			target.position = endValue;
		}

		public static void DOMoveY (this Transform target, float endValue, float duration)
		{
			target.position = new Vector3 (target.position.x, endValue, target.position.z);
		}
	}
}
