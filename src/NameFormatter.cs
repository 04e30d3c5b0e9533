/*
 * Exposes its instance through the static NF, which is set in Awake. It has no other behavior.
 */
using UnityEngine;

public class NameFormatter : MonoBehaviour {

    public static NameFormatter NF;

    private void Awake()
    {
        NF = this;
    }

    void Start () {
	
	}

	void Update () {
	
	}
}
