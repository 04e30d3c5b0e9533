using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The share screen; its title tells what is shared ("MY COLLECTION" or "MY WISH LIST").
/// </summary>
public class Share : MonoBehaviour {

	public static Share S;

	public Text titleText;

	void Awake()
	{
		S = this;
	}
}
