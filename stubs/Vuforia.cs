// Stand-in for the Vuforia AR plug-in (Vuforia): not the plug-in, only what the app's scripts call.
// Datasets are read from their XML; there is no camera: the host reports what it sees with TrackerManager.CameraSees.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace Vuforia
{
	public interface Trackable
	{
		string Name { get; }
	}

	sealed class NamedTrackable : Trackable
	{
		public string Name { get; set; }
	}

	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	// <streamingAssetsPath>/QCAR/<name>.xml: every element with a "name" attribute is a target.
	public class DataSet
	{
		readonly List<string> m_Targets = new List<string>();


		static string FileOf(string name) => Application.streamingAssetsPath + "/QCAR/" + name + ".xml";
		public static bool Exists(string name) => File.Exists(FileOf(name));

		public bool Load(string name)
		{
			try
			{
				var names = XDocument.Load(FileOf(name)).Descendants().Select(e => (string)e.Attribute("name")).Where(n => n != null).ToList();
				m_Targets.Clear();
				m_Targets.AddRange(names);
				return true;
			}
			catch (Exception) { return false; }
		}

		public bool Contains(Trackable trackable) => trackable != null && m_Targets.Contains(trackable.Name);
	}

	public abstract class Tracker { }

	public class ObjectTracker : Tracker
	{
		readonly List<DataSet> m_Active = new List<DataSet>();

		public DataSet CreateDataSet() => new DataSet();
		public bool ActivateDataSet(DataSet dataSet)
		{
			if (dataSet == null) return false;
			if (!m_Active.Contains(dataSet)) m_Active.Add(dataSet);
			return true;
		}
		internal IEnumerable<DataSet> GetActiveDataSets() => m_Active.ToArray();
	}

	public class StateManager
	{
		// The live TrackableBehaviours of the loaded levels.
		public IEnumerable<TrackableBehaviour> GetTrackableBehaviours() => EngineHost.LiveComponents<TrackableBehaviour>();
	}

	public class TrackerManager
	{
		static TrackerManager s_Instance;
		readonly ObjectTracker m_Tracker = new ObjectTracker();
		readonly StateManager m_State = new StateManager();

		public static TrackerManager Instance => s_Instance ??= new TrackerManager();
		internal static void ResetInstance() => s_Instance = null;

		public T GetTracker<T>() where T : Tracker => m_Tracker as T;
		public StateManager GetStateManager() => m_State;

		// The host's camera: every live, active TrackableBehaviour of that name whose target is in an
		// activated dataset becomes TRACKED (seen) or NOT_FOUND (lost) and tells its handlers.
		public void CameraSees(string targetName, bool seen)
		{
			foreach (var tb in m_State.GetTrackableBehaviours().ToArray())
			{
				if (!tb.isActiveAndEnabled || tb.TrackableName != targetName) continue;
				if (!m_Tracker.GetActiveDataSets().Any(d => d.Contains(tb.Trackable))) continue;
				tb.SetStatus(seen ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
			}
		}
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND, UNKNOWN, UNDEFINED, DETECTED, TRACKED, EXTENDED_TRACKED }

		[SerializeField] string mTrackableName = "";
		[NonSerialized] Status m_Status = Status.NOT_FOUND;
		readonly List<ITrackableEventHandler> m_Handlers = new List<ITrackableEventHandler>();

		public string TrackableName { get => mTrackableName; set => mTrackableName = value; }
		public Trackable Trackable => new NamedTrackable { Name = mTrackableName };

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
		{
			if (handler != null && !m_Handlers.Contains(handler)) m_Handlers.Add(handler);
		}

		internal void SetStatus(Status now)
		{
			var previous = m_Status;
			m_Status = now;
			foreach (var h in m_Handlers.ToArray())
			{
				if (h is UnityEngine.Object o && !o) continue;
				try { h.OnTrackableStateChanged(previous, now); }
				catch (Exception e) { EngineHost.LogException(e); }
			}
		}
	}
}
