/*
 * Raises dOnShow when the menu state is one of the inspector-listed states and dOnHide otherwise,
 * checking once at Start and again on every MenuStates state change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuStateDelegate : MonoBehaviour {

	public delegate void DOnMenuState();
	public DOnMenuState dOnShow;
	public DOnMenuState dOnHide;

	public MenuState[] myStates;
	public IList<MenuState> myState = new List<MenuState>();


	void Start () 
	{
		// Assigns the array itself, so myStates and myState share contents.
		myState = myStates;

		MenuStates.MS.dOnChangeState += CheckShow;
		CheckShow(MenuStates.MS.currentState);
	}

	void CheckShow (MenuState state)
	{
		if (myState.Contains(state))
		{
			if (dOnShow != null) 
				dOnShow();
		}
		else
		{
			if (dOnHide != null) 
				dOnHide();
		}
	}

}
