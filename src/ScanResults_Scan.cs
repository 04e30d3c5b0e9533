/*
 * Coordinates the AR scan screen. Reset arms scanning: it switches to the Scan state, turns the AR
 * camera on and starts the scan box animation a quarter second later. Success accepts only the
 * first recognised target name, normalises it to look up a Product, routes to the starter or
 * regular pack screen, fires dOnSuccess and turns the AR camera off. TargetLost only relays
 * dOnLostTarget.
 */
using UnityEngine;

public class ScanResults_Scan : MonoBehaviour {

    public delegate void DOnTarget();

    public DOnTarget dOnSuccess;
    public DOnTarget dOnLostTarget;

    public static ScanResults_Scan SRS;

    public bool bSuccess;

    public TextMesh tmMessage;

    public Product myPack;

    public GameObject goPackInfo;
    public GameObject goScanBox;

    public Camera ARCamera;
    public Camera UICamera;
    public GameObject goARCamera;

    public Animation boxAnim;
    
    public PackObject packInfo;

    public PackObject packInfoStarter;
    
    private void Awake()
    {        
        SRS = this;
        // Reset runs in Awake, so MenuStates.MS must already be set when this object wakes.
        Reset();
    }

    private void Start () {
    }

    public void Reset()
    {
        bSuccess = false;

        MenuStates.MS.ChangeState(MenuState.Scan);

        Invoke("PlayAnim", 0.25f);

        ARCamera.enabled = true;

        UICamera.clearFlags = CameraClearFlags.Nothing;
    }

    public void PlayAnim()
    {
        goScanBox.SetActive(true);

        boxAnim.Play();
    }

	public void Success(string name)
    {
        // bSuccess blocks repeat detections until Reset clears it.
        if (bSuccess == true)
            return;

        bSuccess = true;

	    print("success = " + name);

        BadgeManager.BM.BadgeScanCheck();

        // Example: a target name Hero_One-bottom becomes Hero One, which is the key passed to
        // GetPackByCharacterName.
        string finalName = name.Replace("-bottom", string.Empty).Replace("-top", string.Empty).Replace("_", " ");

        print("finalName = " + finalName);

        myPack = ProductManager.PM.GetPackByCharacterName(finalName);

        print("myPack.charactername = " + myPack.CharacterName);
        
        if (myPack.PackType == Pack.Starter)
        {
            MenuStates.MS.ChangeState(MenuState.Packs_Starter);
        }

        if(myPack.PackType != Pack.Starter)
        {
            MenuStates.MS.ChangeState(MenuState.Packs);

            packInfo.Initialize(myPack);           
        }

        if (dOnSuccess != null)
            dOnSuccess();

        // Clearing with a solid colour on the UI camera replaces the camera feed once the AR
        // camera is off.
        CameraOff();        
    }

    void CameraOff()
    {
        ARCamera.enabled = false;

        UICamera.clearFlags = CameraClearFlags.SolidColor;
    }

    public void TargetLost()
    {
        if (dOnLostTarget != null)
            dOnLostTarget();
    }
}
