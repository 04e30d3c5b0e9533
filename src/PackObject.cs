using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the pack pages: remembers the pack and shows its character.
/// </summary>
public class PackObject : MonoBehaviour {

	public Product myPack;

	public Image characterImage;
	public Image logoImage;

	public virtual void Initialize(Product newPack)
	{
		myPack = newPack;

		if (characterImage != null)
		{
			characterImage.sprite = Resources.Load<Sprite>("Characters/" + myPack.CharacterName.ToLower());
			characterImage.preserveAspect = true;
		}
	}

	public virtual void ChangeState(int num)
	{
		print("ChangeState = " + num);
	}
}
