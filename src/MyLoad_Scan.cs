/*
 * Loads the data set named in dataName: it checks that the set exists, creates it, loads it and
 * activates it, in that order. Each trackable from the set then gets a
 * MyTrackableEventHandler_Scan, which reports to ScanResults_Scan. Failures are only logged, and
 * the later steps still run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

public class MyLoad_Scan : MonoBehaviour {

	public bool bLoaded;
	public string dataName;

	void Start ()
	{
		Invoke("loadData", 0.0f);
	}

	void loadData ()
	{
		print("dataset = " + dataName);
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
			// Only trackables from this data set get a handler; other trackables in the scene are
			// left alone.
			if (dataSet.Contains(tb.Trackable))
			{
				GameObject trackableGameObject = tb.gameObject;
				
				trackableGameObject.AddComponent<MyTrackableEventHandler_Scan>();			
			}
		}
	}
}
