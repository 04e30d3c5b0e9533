// Stand-in for the plug-ins the app's scripts call: the mobile movie texture player (MMT) and the camera image effects (Fisheye, FastBloom, Vignetting).
// No decoding and no drawing: a movie "plays" for the length the host gives it; the effects only hold their settings.
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public delegate void OnFinished(MobileMovieTexture sender);
		public event OnFinished onFinished;

		[SerializeField] string m_path = "";
		public float length;                   // seconds the movie lasts (set by the host)
		[System.NonSerialized] bool m_Playing;
		[System.NonSerialized] float m_Played;

		public string Path { get => m_path; set => m_path = value; }
		public bool IsPlaying => m_Playing;

		public void Play()
		{
			m_Playing = true;
			m_Played = 0f;
			EngineHost.LastMovie = m_path;
			EngineHost.Device("play movie " + m_path);
		}

		// Stopping does not raise onFinished.
		public void Stop() => m_Playing = false;

		void Start()
		{
			Play();
		}

		void Update()
		{
			if (!m_Playing) return;
			m_Played += Time.deltaTime;
			if (m_Played < length) return;
			m_Playing = false;
			onFinished?.Invoke(this);
		}
	}
}

public class Fisheye : MonoBehaviour
{
	public float strengthX = 0.05f;
}

public class FastBloom : MonoBehaviour { }

public class Vignetting : MonoBehaviour
{
	public float chromaticAberration;
}
