using UnityEngine;

/// <summary>
/// Lets a matching shape be dragged; on release, Matching checks whether it sits on the shadow.
/// </summary>
public class DragMatching : MonoBehaviour
{
	public int spriteNumber;
	public Matching matching;

	void OnMouseDrag ()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		transform.position = new Vector3 (point.x, point.y, transform.position.z);
	}

	void OnMouseUp ()
	{
		matching.checkPosition (spriteNumber);
	}
}
