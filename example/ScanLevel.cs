/*
 * Builds the scan level: an AR camera beside the UI camera, the shared managers, the scan panel
 * with its hidden prompt box, and two pack pages. It then adds one trackable per target name under
 * the "Packs" data set, and a separate figure card under "Figures". ScanResults_Scan is configured
 * after the cameras, the box and both pages exist, because its setup takes references to all of
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using static Scene;
using static UILevel;

/// <summary>
/// The "Scan" level (level 1): the AR camera, the scan targets and the pack page a scan opens.
/// </summary>
public static class ScanLevel
{
	// Targets as the Packs dataset names them, and one the dataset does not hold.
	static readonly string[] targets = { "Star_Captain-top", "Star_Captain-bottom", "Ghost_Hunter-top", "Ghost_Hunter-bottom", "Portal_Lab-top", "Portal_Lab-bottom", "Stray_Box-top" };

	public static void Build()
	{
		Product[] products = Catalogue.Products();

		GameObject ar = new GameObject("ARCamera");
		Camera arCamera = Add<Camera>(ar);
		Camera uiCamera = MainCamera("UICamera");

		Manager<MenuStates>(m => m.currentState = MenuState.Scan);
		Manager<LanguageController>(Catalogue.Translations);
		Manager<ColorManager>(Colors);
		Manager<EnumeratorHelp>();
		Manager<SoundController>(s => { s.AS = Add<AudioSource>(s.gameObject); s.clips = new[] { new AudioClip { name = "screen_change" } }; });
		Manager<ProductManager>(p => p.products = products);

		GameObject scan = Panel("Scan", MenuState.Scan, MenuState.Packs_SubView_Scan);
		Title(scan, Translation.scan_14);
		GameObject scanBox = Go("ScanBox", scan, false);
		Label("Text", scanBox, "Point the camera at a pack box");
		Animation boxAnim = Add<Animation>(scanBox, a => a.clip = Clip("ScanBox", 1f));
		// The generic pack page and the fixed starter page are separate panels, each under its own
		// menu state.
		PackAllFigures packInfo = PackPage(Panel("Packs", MenuState.Packs), true);
		PackAllFigures packInfoStarter = PackPage(Panel("Packs_Starter", MenuState.Packs_Starter), true, false);
		// The starter page is tied to products[0], the first catalogue product, rather than to
		// whatever a scan finds.
		packInfoStarter.myPack = products[0];
		packInfoStarter.packTypeText.text = "STARTER PACK";

		Manager<ScanResults_Scan>(s => {
			s.ARCamera = arCamera; s.UICamera = uiCamera; s.goARCamera = ar;
			s.goScanBox = scanBox; s.boxAnim = boxAnim; s.packInfo = packInfo; s.packInfoStarter = packInfoStarter;
			s.tmMessage = Add<TextMesh>(s.gameObject);
		});

		GameObject spheres = Go("Spheres");
		Animation[] sphere = new Animation[3];
		for (int i = 0; i < sphere.Length; i++)
		{
			// Three spheres share one sprite, each with its own Pulse animation, and TargetFound
			// receives them as one array.
			Image image = Picture("Sphere" + i, spheres, "Backgrounds/menu_0");
			sphere[i] = Add<Animation>(image.gameObject, a => a.clip = Clip("Pulse", 1f));
		}
		Manager<TargetFound>(t => { t.goSpheres = spheres; t.sphere = sphere; t.fRotateSpeed = 1f; });

		Manager<MyLoad_Scan>(m => m.dataName = "Packs");
		foreach (string target in targets)
			Add<TrackableBehaviour>(new GameObject(target), t => t.TrackableName = target);

		// the figure card of the character viewer, with content shown while it is seen
		Manager<ScanResults>();
		Manager<MyLoad>(m => m.dataName = "Figures");
		GameObject card = new GameObject("Figure_Card");
		Add<TrackableBehaviour>(card, t => t.TrackableName = "Figure_Card");
		// Figure is made a child of the card, so the Renderer and Collider sit on an object below
		// the trackable.
		GameObject figure = Go("Figure", card);
		Add<Renderer>(figure);
		Add<Collider>(figure);

		Manager<ChangeScene>(c => c.sceneName = "UI");
		Manager<FindAndSaveDataSetFiles>();
	}
}
