/*
 * Shows one pack as a UI box. Initialize loads the box sprite from Resources under "Boxes/" plus
 * the pack's number, and ChangeState records the pack as current before switching the menu state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxObject : MonoBehaviour
{
	public Product myPack;
	public bool bDead;

	public Text tName;

	public Image boxImage;

	public void Initialize()
	{
		if (boxImage != null)
		{
			string number = myPack.Number;

			// Box Sprite
			boxImage.sprite = Resources.Load<Sprite>("Boxes/" + number);
			boxImage.preserveAspect = true;
		}
	}

	public void ChangeState(int num)
	{
		print("ChangeState = " + num);

		// The pack is recorded first, so it is already current when the menu state changes.
		PackNavigation.PN.SetCurrentPack(myPack);

		MenuStates.MS.ChangeState(num);
	}

	void Die()
	{
		if (bDead)
		{
			return;
		}

		Destroy(gameObject);
	}
}
