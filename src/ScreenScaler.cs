/*
 * Keeps a single instance that, every frame, scales its object by the current screen size divided
 * by a 1024×768 design size. It also sets the camera's orthographic size to half the screen height
 * at 100 pixels per unit.
 */
using UnityEngine;

public class ScreenScaler : MonoBehaviour
{


	private static ScreenScaler _instance;

	public int screenWidth;
	public int screenHeight;

	int originalWidth;
	int originalHeight;

	public static ScreenScaler Instance {
		get {
			return _instance;
		}
	}

	public float widthRatio;
	public float heightRatio;
	public GameObject camera;

	private Camera c;

	void Awake ()
	{
		//set singleton instance
		if (_instance == null) {
			_instance = this;
		} else {
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		originalWidth = 1024;
		originalHeight = 768;

		c = camera.GetComponent<Camera> ();
		c.orthographicSize = 3.84f;

	}

	// Update is called once per frame
	void Update ()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		// At 2048×1536 both ratios come out to 2, so the object is drawn at double size.
		widthRatio = (float)screenWidth / originalWidth;
		heightRatio = (float)screenHeight / originalHeight;
		transform.localScale = new Vector3 (widthRatio, heightRatio, 1);
		// A 768-pixel-high screen gives 768 / 2 / 100 = 3.84, the same value that Start sets.
		c.orthographicSize = screenHeight / 2f / 100f;
	}

	public float provideWidthRatio ()
	{
		return widthRatio;
	}

	public float provideHeightRatio ()
	{
		return heightRatio;
	}
}
