/*
 * Fills the pack browser when it is enabled. The current menu state and the PackNavigation flags
 * choose between packs of one type, packs of one series, or the list of all series. Each branch
 * clears the previous icons, fetches the list, stores product lists back on PackNavigation, sets a
 * heading, spawns icons and builds page dots. Page changes from the scroller ask the spawner to
 * load more. A one-shot flag on BackButtonNavigation lets a return visit skip the rebuild and keep
 * the existing icons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

public class DisplayPacks : MonoBehaviour {

    public delegate void DOnClearList();
    public DOnClearList dOnClearList;

    public TextMeshProUGUI tPackTypeNameTMP;

	public Text tPackTypeName;
	public Spawner S;
	public PageView PV;
	public PageScroll PS;

	public PackNavigation pn;

	/// <summary>
	/// Heading translations: one per pack type, plus headings for generic packs and for brands.
	/// </summary>
	public Translation levelPackTrans;
	public Translation funPackTrans;
	public Translation teamPackTrans;
	public Translation starterPackTrans;
	public Translation packsTrans;
	public Translation brandsTrans;

	IList<Product> packList = new List<Product>();
	IList<Series> seriesList = new List<Series>();
	
	void OnEnable()
	{
		// The flag is consumed here, so it skips only one enable; the next enable rebuilds as
		// usual.
		if (BackButtonNavigation.BBN != null && BackButtonNavigation.BBN.bDontReloadState)
		{
			BackButtonNavigation.BBN.bDontReloadState = false;
			return;
		}

        pn = PackNavigation.PN;

        if (pn != null)
        {
			print("DisplayPacks OnEnable()");

			// PackIcons
			if (MenuStates.MS.currentState == MenuState.Packs_SubView)
			{
				// Static or Spawned Packs
				if (pn.bPack)
				{
					// bPack is tested before bSeries, so with both set the pack-type view wins;
					// with neither set, nothing is rebuilt.
					PacksDefault();
					return;
				}

				// Spawned Series
				if (pn.bSeries)
				{
					PacksSeries();
					return;
				}
				
			}

			else if (MenuStates.MS.currentState == MenuState.Packs_Brand)
			{
				// Series Brand View
				PacksBrand();
				return;
			}

			else if (MenuStates.MS.currentState == MenuState.Packs)
			{
				// Same flag order as the sub view, but with bPack the generic packs heading is
				// used instead of a per-type one.
				print("Packs Packs");

				// Static or Spawned Packs
				if (pn.bPack)
				{
					Packs();
					return;
				}
				// Spawned Series
				if (pn.bSeries)
				{
					PacksSeries();
					return;
				}
				return;
			}
        }
	}

	/// <summary>
	/// Subscribed in Start, so it is added once rather than on every enable.
	/// </summary>
	void Start()
	{
		PS.dOnChangePage += LoadMore;
	}

	void LoadMore(int page)
	{
		S.LoadMore();
	}

	/* Default PackIcons */
	void PacksDefault()
	{
		print("PacksDefault");

		ClearPackList();

        // 1. Get Packs From Catagory
		print("bPack = " + pn.currentPackType);

		packList = ProductManager.PM.GetPackByType(pn.currentPackType);
        pn.currentPackList = packList;

        // 2. Set Title Text
        switch (pn.currentPackType)
        {
			// A pack type with no case here leaves the previous heading text in place.
			case Pack.Level:
			{
				string level = LanguageController.LC.GetTranslation(levelPackTrans);
				tPackTypeNameTMP.text = level.ToUpper();
				break;
			}

			case Pack.Fun:
			{
				string fun = LanguageController.LC.GetTranslation(funPackTrans);
				tPackTypeNameTMP.text = fun.ToUpper();
				break;
			}

			case Pack.Team:
			{
				string team = LanguageController.LC.GetTranslation(teamPackTrans);
				tPackTypeNameTMP.text = team.ToUpper();
				break;
			}

			case Pack.Starter:
			{
				string starter = LanguageController.LC.GetTranslation(starterPackTrans);
				tPackTypeNameTMP.text = starter.ToUpper();
				break;
			}
        }

        // 3. Spawn and create page dots
		S.StartSpawn(packList);

		PV.StartView((int)S.pages);
	}

	/* Packs by Catagory Packs */
	void Packs()
	{
		print("Packs");

		ClearPackList();

        // 1. Get Packs From Pack Catagory
		packList = ProductManager.PM.GetPackByType(pn.currentPackType);
		pn.currentPackList = packList;

        // 2. Set Title Text
		string packs = LanguageController.LC.GetTranslation(packsTrans);
		
		// Unlike PacksDefault, this path allows a missing heading label and page view.
		if (tPackTypeNameTMP != null)
		{
			tPackTypeNameTMP.text = packs.ToUpper();
		}

        // 3. Spawn and create page dots
		S.StartSpawn(packList);

		if (PV != null)
		{
			PV.StartView((int)S.pages);
		}
	}

	/* Series By Catagory Packs */
	void PacksBrand()
	{
		print("PacksBrand");
		
		// The brands view spawns Series values rather than products, so no pack list is stored on
		// PackNavigation here.
		string brand = LanguageController.LC.GetTranslation(brandsTrans);
		tPackTypeNameTMP.text = brand.ToUpper();

		print("bSeries = " + PackNavigation.PN.currentSeriesType);

		ClearPackList();

		// 1. Get Series
		seriesList = GetSeries();
		S.StartSpawn(seriesList);

		PV.StartView((int)S.pages);
	}

	void PacksSeries()
	{
		print("PacksSeries");

		if (tPackTypeNameTMP != null)
		{
			// The enum value's name is mapped to a spaced upper-case heading; a name not listed
			// leaves the heading unchanged.
			switch (pn.currentSeriesType.ToString())
			{
				case "BackToTheFuture":
					tPackTypeNameTMP.text = "BACK TO THE FUTURE";
					break;
				case "Chima":
					tPackTypeNameTMP.text = "CHIMA";
					break;
				case "DCComics":
					tPackTypeNameTMP.text = "DC COMICS";
					break;
				case "DoctorWho":
					tPackTypeNameTMP.text = "DOCTOR WHO";
					break;
				case "Ghostbusters":
					tPackTypeNameTMP.text = "GHOSTBUSTERS";
					break;
				case "JurassicWorld":
					tPackTypeNameTMP.text = "JURASSIC WORLD";
					break;
				case "LegoMovie":
					tPackTypeNameTMP.text = "LEGO MOVIE";
					break;
				case "LordOfTheRings":
					tPackTypeNameTMP.text = "LORD OF THE RINGS";
					break;
				case "MidwayArcade":
					tPackTypeNameTMP.text = "MIDWAY ARCADE";
					break;
				case "Ninjago":
					tPackTypeNameTMP.text = "NINJAGO";
					break;
				case "Portal":
					tPackTypeNameTMP.text = "PORTAL";
					break;
				case "ScoobyDoo":
					tPackTypeNameTMP.text = "SCOOBY DOO";
					break;
				case "TheSimpsons":
					tPackTypeNameTMP.text = "THE SIMPSONS";
					break;
				case "WizardOfOz":
					tPackTypeNameTMP.text = "WIZARD OF OZ";
					break;
			}
		}

		print("bSeries = " + PackNavigation.PN.currentSeriesType);

		ClearPackList();

		// 1. Get Packs From Series
		packList = ProductManager.PM.GetPackBySeries(PackNavigation.PN.currentSeriesType);
		pn.currentPackList = packList;

		// 2. Spawn
		S.StartSpawn(packList);
		
		if (PV != null)
		{
			PV.StartView((int)S.pages);
		}
	}

	/// <summary>
	/// Each rebuild path calls this before spawning, so old icons and dots never mix with new ones.
	/// </summary>
	void ClearPackList()
	{
		if (S != null)
		{
			S.ClearSpawnedObjects();
		}

		if (PV != null)
		{
			PV.ClearIcons();
		}

		packList.Clear();
	}

	/// <summary>
	/// Collects every Series value in Enum.GetValues order, ascending by underlying value, then
	/// drops All; with All plus n others, the result holds n series.
	/// </summary>
	IList<Series> GetSeries()
	{
		IList<Series> series = new List<Series>();

		foreach (Series ser in System.Enum.GetValues(typeof(Series)))
		{
			series.Add(ser);
		}

		series.Remove(Series.All);

		return series;
	}
}
