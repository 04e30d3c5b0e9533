/*
 * Added at runtime to each trackable of the loaded data set, it registers for Vuforia status
 * changes on the same object. Detected, tracked and extended-tracked statuses count as found. On
 * found, the trackable's name goes to ScanResults and all renderers and colliders below the object
 * are enabled. Any other status disables them again.
 */
using UnityEngine;
using Vuforia;

public class MyTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
	
	private TrackableBehaviour mTrackableBehaviour;
	
	// -------------------------------------------
	void Start () 
	{
		mTrackableBehaviour = GetComponent<TrackableBehaviour> ();
		
		// Without a TrackableBehaviour on this object the handler never registers and receives no
		// events.
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler (this);
		}
		
		
	}

	// -------------------------------------------
	public void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
	{
		// Every other status, including not found, takes the lost branch, so hiding also runs for
		// a trackable that was never found.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
			newStatus == TrackableBehaviour.Status.TRACKED ||
			newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
		{
			// code to do when found
			OnTrackingFound();
		}
		else
		{
			// code to do when it was found but lost
			OnTrackingLost();
		}
	}
	
	// -------------------------------------------
	void OnTrackingFound ()
	{
		// Passing true includes inactive children as well as this object's own components.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer> (true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider> (true);

		// The scan result is reported before the content is shown.
		ScanResults.SR.Success(mTrackableBehaviour.TrackableName);

		// Enable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = true;
		}
		
		// Enable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = true;
		}
		
		Debug.Log ("My Trackable " + mTrackableBehaviour.TrackableName + " found");
	}
	
	// -------------------------------------------
	void OnTrackingLost ()
	{
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer> (true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider> (true);

		// Disable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		
		// Disable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = false;
		}

		Debug.Log ("My Trackable " + mTrackableBehaviour.TrackableName + " lost");


	}
}
