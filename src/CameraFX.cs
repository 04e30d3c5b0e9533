/*
 * Drives the screen-distortion clips for menu transitions and ties the post effects to the menu
 * state. Start hooks the in and out clips to MenuStates' before-load and after-load delegates.
 * ExecuteLoad and ChangeStates forward to MenuStates. Each physics step, FixedUpdate turns
 * fisheye, bloom and vignette off during Scan and back on otherwise. Outside Scan and ScreenShot,
 * it also bends fisheye and chromatic aberration by horizontal scroll speed.
 */
using UnityEngine;

public class CameraFX : MonoBehaviour {

    public static CameraFX CFX;

    public MenuStateDelegate MSD;

    public UnityEngine.UI.ScrollRect scroll;

    public Fisheye fisheye;
    public FastBloom bloom;
    public Vignetting vignette;
    public float fFishEyeAdjust;
    public float fChromaAdjust;
    public float fBloomAdjust;

    public Animation vortexAnim;

    private void Awake()
    {
        // Static handle set in Awake so other scripts can reach this instance before Start runs.
        CFX = this;
    }

	private void Start () {

        if(MenuStates.MS != null)
            MenuStates.MS.dOnLoadBefore += PlayAnimationIn;

        if (MenuStates.MS != null)
            MenuStates.MS.dOnLoadAfter += PlayAnimationOut;
    }

    public void PlayAnimation()
    {
        GetComponent<Animation>().Play("CameraDistort full");
    }

    public void PlayAnimationIn()
    {
        GetComponent<Animation>().Play("CameraDistort in");
    }

    public void ExecuteLoad()
    {
        MenuStates.MS.ExecuteStateChange();
    }

    public void PlayAnimationOut()
    {
        GetComponent<Animation>().Play("CameraDistort out");
    }

    public void ChangeStates(int state)
    {
        MenuStates.MS.ChangeState(state);
    }

    void FixedUpdate()
    {
        // In the Scan state the effects are switched off; in other states they come back on.
        if (MenuStates.MS.currentState == MenuState.Scan)
        {
            // Fisheye alone serves as the flag for all three effects, so the toggling happens once
            // per state switch rather than on every step.
            if (fisheye.enabled)
            {
                fisheye.enabled = false;
                bloom.enabled = false;
                vignette.enabled = false;
            }
        }

        if (MenuStates.MS.currentState != MenuState.Scan)
        {
            if (!fisheye.enabled)
            {
                fisheye.enabled = true;
                bloom.enabled = true;
                vignette.enabled = true;
            }
        }

        if (MenuStates.MS.currentState == MenuState.Scan)
            return;

        if (MenuStates.MS.currentState == MenuState.ScreenShot)
            return;

        if (scroll != null)
        {
            if (Mathf.Abs(scroll.velocity.x) > 1)
            {                
                // Example: velocity.x of 500 with fFishEyeAdjust 1000 gives strengthX -0.5. The
                // result is negative in both scroll directions, and speeds of 1 or less leave the
                // previous values in place.
                fisheye.strengthX = -Mathf.Abs(scroll.velocity.x / fFishEyeAdjust);

                vignette.chromaticAberration = -Mathf.Abs(scroll.velocity.x / fChromaAdjust);
            }
        }
    }
}
