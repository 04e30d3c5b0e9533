/*
 * Shows and animates a set of spheres when a scan succeeds and hides them when the target is lost.
 * It listens to ScanResults_Scan's delegates while enabled, and the object spins around its Y axis
 * every frame.
 */
using UnityEngine;

public class TargetFound : MonoBehaviour {

    public static TargetFound TF;

    public GameObject goSpheres;
    public Animation[] sphere;

    public float fRotateSpeed;

    public bool bOff;

    public GameObject goLoreButton;

    void OnEnable()
    {
        ScanResults_Scan.SRS.dOnSuccess += FoundTarget;

        ScanResults_Scan.SRS.dOnLostTarget += LostTarget;
    }

    void OnDisable()
    {
        ScanResults_Scan.SRS.dOnSuccess -= FoundTarget;

        ScanResults_Scan.SRS.dOnLostTarget -= LostTarget;
    }

    private void Awake()
    {
        TF = this;

        // Awake hides the spheres, so they stay hidden until the first FoundTarget.
        LostTarget();
    }

    public void FoundTarget()
    {
        // bOff suppresses the whole reaction, including the lore button.
        if (bOff == false)
        {
            if (goLoreButton != null)
                goLoreButton.SetActive(true);

            goSpheres.SetActive(true);

            for (int e = 0; e < sphere.Length; e++)
            {
                sphere[e].Play();
            }
        }
    }

    void LostTarget()
    {
        goSpheres.SetActive(false);
    }

    void Update()
    {
        // fRotateSpeed is in degrees per frame, so the spin speed depends on frame rate.
        transform.Rotate(0f, fRotateSpeed, 0f);
    }
}
