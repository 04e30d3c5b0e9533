using UnityEngine;

/// <summary>
/// Sets the camera's aspect ratio, from the debug keys or when the screen changes shape, and
/// tells the layout adjusters.
/// </summary>
public class AspectUtility : MonoBehaviour {

	public static AspectUtility AU;

	public delegate void DOnAspectChanged();
	public DOnAspectChanged dOnAspectChanged;

	float screenAspect;

	void Awake()
	{
		AU = this;
		screenAspect = (float)Camera.main.pixelWidth / Camera.main.pixelHeight;
	}

	void Update()
	{
		float aspect = (float)Camera.main.pixelWidth / Camera.main.pixelHeight;

		if (aspect != screenAspect)
		{
			screenAspect = aspect;
			ChangeAspectRatio(aspect);
		}
	}

	public void ChangeAspectRatio(float aspect)
	{
		print("ChangeAspectRatio = " + aspect);

		Camera.main.aspect = aspect;

		if (dOnAspectChanged != null)
			dOnAspectChanged();
	}
}
