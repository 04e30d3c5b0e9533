/*
 * Activates every assigned object in Awake, skipping null entries, so they all start enabled.
 */
using UnityEngine;

public class UIInitialState : MonoBehaviour {

    public GameObject[] goStates;

	// Use this for initialization
    void Awake()
    {
        for (int i = 0; i < goStates.Length; i++)
        {
            if (goStates[i] != null)
                goStates[i].SetActive(true);
        }
	}
}
