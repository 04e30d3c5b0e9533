/*
 * Plays the intro movie and starts its audio once. It ends playback when the movie texture reports
 * it finished or on the first tap, then switches the menu to Home. The static flags survive scene
 * loads, so once the movie has played, loading scene 0 again hides the movie's parent object and
 * goes straight to Home.
 */
using UnityEngine;

public class MovieController : MonoBehaviour
{

    public static MovieController MC;
    public static bool bPlayedMovie;
    public static bool bPlayedAudio;

    public MMT.MobileMovieTexture m_movieTexture;

    public delegate void Finished();
    public Finished OnFinished;

    public bool bFinished;

    public AudioSource AS;

    void OnLevelWasLoaded(int level)
    {
        if (level == 0 && bPlayedMovie)
        {
            gameObject.transform.parent.gameObject.SetActive(false);
            MenuStates.MS.ChangeState(MenuState.Home);
        }
    }

    void Awake()
    {
        MC = this;

        m_movieTexture.onFinished += MovieDone;
    }
    void Start()
    {
    }

    void MovieDone(MMT.MobileMovieTexture sender)
    {
        Debug.Log(sender.Path + " has finished ");
        MovieFinished();
    }
    /// <summary>
    /// Runs once, from a tap or from the onFinished callback; bFinished keeps a later tap out.
    /// </summary>
    void MovieFinished()
    {
        bPlayedMovie = true;
        bFinished = true;
        AS.Stop();
        m_movieTexture.Stop();
        MenuStates.MS.ChangeState(MenuState.Home);

        if (OnFinished != null)
            OnFinished();
    }
    public void SkipMovie()
    {
        m_movieTexture.Stop();
    }

    void Update()
    {
        // Starts the soundtrack only while the movie is actually playing, and only once per app
        // run because bPlayedAudio is static.
        if (m_movieTexture.IsPlaying && !AS.isPlaying && !bPlayedMovie && !bPlayedAudio)
        {
            AS.Play();

            bPlayedAudio = true;
        }

        // Holding the button counts as well as pressing it; bFinished stops this from repeating on
        // later frames.
        if (Input.GetMouseButton(0) && !bFinished)
        {
            MovieFinished();
            bFinished = true;
        }
    }

}
