/*
 * Loads the Vuforia data set named in dataName into the object tracker and activates it. It then
 * adds a MyTrackableEventHandler to every trackable behaviour from that set, so found and lost
 * events reach the scan results. The existence and load checks only log errors; activation and
 * attachment still run afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

public class MyLoad : MonoBehaviour {

	public bool bLoaded;
	public string dataName;

	void Start ()
	{
		// Invoke with zero delay runs loadData on a later frame instead of inside Start.
		Invoke("loadData", 0.0f);

	}

	void loadData ()
	{
		if (!DataSet.Exists(dataName))
		{
			Debug.LogError("Data set " + dataName + " does not exist.");
		}


		ObjectTracker objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker> ();
		DataSet dataSet = objectTracker.CreateDataSet ();
		
		if (!dataSet.Load (dataName))
		{
			Debug.LogError("Failed to load data set " + dataName + ".");
		}
		
		objectTracker.ActivateDataSet (dataSet);
		
		AttachContentToTrackables (dataSet);
	}




	// -------------------------------------------
	void AttachContentToTrackables(DataSet dataSet)
	{
		IEnumerable<TrackableBehaviour> tbs = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours();
		foreach (TrackableBehaviour tb in tbs)
		{
			if (dataSet.Contains(tb.Trackable))
			{
				print("name = " + tb.TrackableName);

				GameObject trackableGameObject = tb.gameObject;

				trackableGameObject.AddComponent<MyTrackableEventHandler>();

			}
		}
	}
}
