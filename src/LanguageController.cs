/*
 * Holds per-language string and badge tables filled in the inspector, and exposes the active
 * language's tables through the current* lists. Awake stores the instance in the static LC field,
 * picks a language from the device setting outside the editor, and calls SwitchLanguage.
 * SwitchLanguage repoints every current* list at the chosen language's arrays, then raises
 * dOnChangeLanguage so subscribers re-read their text. Lookups go through GetTranslation and the
 * Get*Translation methods, which index the current lists. In debug builds, Update also offers key
 * and mouse shortcuts to switch language, toggle a menu and change the aspect ratio.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LanguageController : MonoBehaviour {

	// events
	public delegate void DOnChangeLanguage();
	/// <summary>
	/// Raised at the end of every SwitchLanguage call, after all current lists point at the new
	/// language.
	/// </summary>
	public DOnChangeLanguage dOnChangeLanguage;

	/// <summary>
	/// Set by the last instance to run Awake; other scripts reach the controller through this
	/// field.
	/// </summary>
	public static LanguageController LC;

	public Language currentLanguage;
	/// <summary>
	/// After SwitchLanguage these lists are the language arrays themselves, not copies, so a change
	/// to an array shows through the list.
	/// </summary>
	public IList<string> currentLanguageList = new List<string>();
	public IList<BadgeTranslation> currentBadgesList = new List<BadgeTranslation>();
	public IList<string> currentPackList = new List<string>();
	public IList<string> currentCharacterList = new List<string>();
	public IList<string> currentBrandList = new List<string>();

	/// <summary>
	/// For packs and characters, the key at index i of a rowNames array pairs with entry i of each
	/// language array.
	/// </summary>
	public string[] rowNames;
	public string[] english;
	public string[] spanish;
	public string[] danish;
	public string[] dutch;
	public string[] french;
	public string[] german;

	public string[] rowNamesBadge;
	public BadgeTranslation[] englishBadge;
	public BadgeTranslation[] spanishBadge;
	public BadgeTranslation[] danishBadge;
	public BadgeTranslation[] dutchBadge;
	public BadgeTranslation[] frenchBadge;
	public BadgeTranslation[] germanBadge;

	public string[] rowNamesPack;
	public string[] englishPack;
	public string[] spanishPack;
	public string[] danishPack;
	public string[] dutchPack;
	public string[] frenchPack;
	public string[] germanPack;

	public string[] rowNamesCharacter;
	public string[] englishCharacter;
	public string[] spanishCharacter;
	public string[] danishCharacter;
	public string[] dutchCharacter;
	public string[] frenchCharacter;
	public string[] germanCharacter;

	public string[] rowNamesBrand;
	public string[] englishBrand;
	public string[] spanishBrand;
	public string[] danishBrand;
	public string[] dutchBrand;
	public string[] frenchBrand;
	public string[] germanBrand;

	public bool bShowingMenu;
	public GameObject goMenu;

	/// <summary>
	/// Set while both mouse buttons are held, so the menu toggles once on the following release
	/// rather than on every frame.
	/// </summary>
	bool bBothButtonsDown;


	// -------------------------------------------
	void Awake()
	{
		LC = this;
		print("language = " + Application.systemLanguage.ToString());
		
		// on device, use the system language
		if (!Application.isEditor)
		{
			// In the editor this switch is skipped and currentLanguage keeps the value it already
			// has. Unlisted system languages fall back to English.
			switch (Application.systemLanguage.ToString())
			{
				case "English":
					currentLanguage = Language.English;
					break;
				case "Spanish":
					currentLanguage = Language.Spanish;
					break;
				case "Danish":
					currentLanguage = Language.Danish;
					break;
				case "Dutch":
					currentLanguage = Language.Dutch;
					break;
				case "French":
					currentLanguage = Language.French;
					break;
				case "German":
					currentLanguage = Language.German;
					break;
				default:
					currentLanguage = Language.English;
					break;
				
			}
		}
		
		SwitchLanguage();
	}

	// -------------------------------------------
	public void ChangeLanguage(string language)
	{
		// An unmatched string leaves currentLanguage as it was, but SwitchLanguage still runs and
		// still raises the change event.
		switch (language)
		{
			
			case "English":
				currentLanguage = Language.English;
				break;
			case "Spanish":
				currentLanguage = Language.Spanish;
				break;
			case "Danish":
				currentLanguage = Language.Danish;
				break;
			case "Dutch":
				currentLanguage = Language.Dutch;
				break;
			case "French":
				currentLanguage = Language.French;
				break;
			case "German":
				currentLanguage = Language.German;
				break;
		}
		
		SwitchLanguage();
	}
		
	// -------------------------------------------
	void SwitchLanguage()
	{
		// The default branch covers any Language value without its own case and uses the English
		// tables.
		switch (currentLanguage)
		{
			case Language.English:
				currentLanguageList 	= english;
				currentBadgesList 		= englishBadge;
				currentPackList 		= englishPack;
				currentCharacterList 	= englishCharacter;
				currentBrandList 		= englishBrand;
				break;
			case Language.Spanish:
				currentLanguageList 	= spanish;
				currentBadgesList 		= spanishBadge;
				currentPackList 		= spanishPack;
				currentCharacterList 	= spanishCharacter;
				currentBrandList 		= spanishBrand;
				break;
			case Language.Danish:
				currentLanguageList 	= danish;
				currentBadgesList 		= danishBadge;
				currentPackList 		= danishPack;
				currentCharacterList 	= danishCharacter;
				currentBrandList 		= danishBrand;
				break;
			case Language.Dutch:
				currentLanguageList 	= dutch;
				currentBadgesList 		= dutchBadge;
				currentPackList 		= dutchPack;
				currentCharacterList 	= dutchCharacter;
				currentBrandList 		= dutchBrand;
				break;
			case Language.French:
				currentLanguageList 	= french;
				currentBadgesList 		= frenchBadge;
				currentPackList 		= frenchPack;
				currentCharacterList 	= frenchCharacter;
				currentBrandList 		= frenchBrand;
				break;
			case Language.German:
				currentLanguageList 	= german;
				currentBadgesList 		= germanBadge;
				currentPackList 		= germanPack;
				currentCharacterList 	= germanCharacter;
				currentBrandList 		= germanBrand;
				break;
				
			default:
				currentLanguageList 	= english;
				currentBadgesList 		= englishBadge;
				currentPackList 		= englishPack;
				currentCharacterList 	= englishCharacter;
				currentBrandList 		= englishBrand;
				break;
		}


		// With no subscribers the delegate field is null, hence the check.
		if (dOnChangeLanguage != null)
		{
			dOnChangeLanguage();
		}
	}

	// -------------------------------------------
	void Start ()
	{
		
	}

	// -------------------------------------------
	void Update ()
	{
		
		// None of the shortcuts below work in non-debug builds.
		if (!Debug.isDebugBuild)
			return;

		if (Input.GetMouseButton(0) && Input.GetMouseButton(1))
		{
			bBothButtonsDown = true;
		}

		// Releasing either button ends the chord; the menu toggles only if both buttons were held
		// together at some point since the last release.
		if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
		{
			if (bBothButtonsDown)
			{
				bShowingMenu = !bShowingMenu;
				goMenu.SetActive(bShowingMenu);
			}
			
			bBothButtonsDown = false;
		}
		
		if (Input.GetKeyUp("a"))
		{
			currentLanguage = Language.English;
			SwitchLanguage();

		}
		
		if (Input.GetKeyUp("s"))
		{
			currentLanguage = Language.Spanish;
			SwitchLanguage();
		}
		
		if (Input.GetKeyUp("d"))
		{
			currentLanguage = Language.Danish;
			SwitchLanguage();
		}
		
		if (Input.GetKeyUp("f"))
		{
			currentLanguage = Language.French;
			SwitchLanguage();
		}
		
		if (Input.GetKeyUp("g"))
		{
			currentLanguage = Language.German;
			SwitchLanguage();
		}
		if (Input.GetKeyUp("h"))
		{
			currentLanguage = Language.Dutch;
			SwitchLanguage();
		}
		
		// Aspect keys are ignored until an AspectUtility instance exists.
		if (AspectUtility.AU != null)
		{
			if (Input.GetKeyUp("q"))
				AspectUtility.AU.ChangeAspectRatio (1.7777778f);
			if (Input.GetKeyUp("e"))
				AspectUtility.AU.ChangeAspectRatio (1.5f);
			if (Input.GetKeyUp("r"))
				AspectUtility.AU.ChangeAspectRatio (1.3333334f);
			
		}
	}

	// -------------------------------------------
	void SetAllText()
	{
	}

	// -------------------------------------------
	void SetBadgeText()
	{
		// Indexed as grid[column, row]: column 0 holds the badge index, and columns 1 to 6 hold
		// English, Spanish, Danish, Dutch, French and German text.
		string[,] grid = CSVReader.CSVR.grid;

		// parse the grid
		// index 1 == spacer
		int previousPackNumber = 0;

		// Each badge takes two rows, name then description, so j steps by two from row 1. Stopping
		// below GetUpperBound(1) keeps j+1 within the last row. Example: j = 1 with grid[0,1] =
		// "3" writes englishBadge[3].Name from grid[1,1] and its Description from grid[1,2].
		for (int j = 1; j < grid.GetUpperBound(1); j += 2)
		{
			if(j != previousPackNumber)
			{
				rowNamesBadge[j]	= grid[0,j];
				// The parsed key, not j, picks the badge slot. int.Parse throws if the key cell is
				// not a whole number.
				int index = int.Parse(rowNamesBadge[j]);
				previousPackNumber = index;

				englishBadge[index].Name 		= grid[1,j];
				englishBadge[index].Description 	= grid[1,j+1];
				englishBadge[index].id 			= ""+index;

				spanishBadge[index].Name 			= grid[2,j];
				spanishBadge[index].Description 	= grid[2,j+1];
				spanishBadge[index].id 			= ""+index;

				danishBadge[index].Name 			= grid[3,j];
				danishBadge[index].Description 	= grid[3,j+1];
				danishBadge[index].id 			= ""+index;

				dutchBadge[index].Name 			= grid[4,j];
				dutchBadge[index].Description 	= grid[4,j+1];
				dutchBadge[index].id 				= ""+index;

				frenchBadge[index].Name 			= grid[5,j];
				frenchBadge[index].Description 	= grid[5,j+1];
				frenchBadge[index].id 			= ""+index;

				germanBadge[index].Name 			= grid[6,j];
				germanBadge[index].Description 	= grid[6,j+1];
				germanBadge[index].id 			= ""+index;
			}
		}
	}

	// -------------------------------------------
	void SetPackText()
	{
	}
	
	// -------------------------------------------
	void SetCharacterText()
	{
	}

	// -------------------------------------------
	void SetBrandText()
	{
	}
	
	// -------------------------------------------
	public string GetTranslation(Translation type)
	{
		// Expects enum member names of the form Word_N; the number after the first underscore is
		// the slot in currentLanguageList. Example: a member named Title_4 returns
		// currentLanguageList[4]. A name without an underscore makes stringArray[1] throw.
		string typeString = type.ToString();
		string[] stringArray = typeString.Split('_');
		int slotNumber = int.Parse(stringArray[1]);

		return currentLanguageList[slotNumber];
	}

	// -------------------------------------------
	public BadgeTranslation GetBadgeTranslation(int index)
	{
		return currentBadgesList[index];
	}

	// -------------------------------------------
	public string GetPackTranslation(string name)
	{
		// Slot 0 is returned when no key matches.
		int slotNumber = 0;

		for (int i = 0; i < rowNamesPack.Length; i++)
		{
			// Case-insensitive substring match; when several keys contain name, the last one wins.
			// Example: keys "Alpha" at 0 and "Alpha Two" at 1, searched with "alpha", resolve to
			// slot 1.
			if (rowNamesPack[i].ToUpper().Contains(name.ToUpper()))
			{
				slotNumber = i;
			}
		}

		return currentPackList[slotNumber];
	}

	// -------------------------------------------
	public string GetCharacterTranslation(string name)
	{
		// An exact case-insensitive match takes priority: a later substring match cannot replace
		// it, though a later exact match can. With no match at all, slot 0 is used.
		bool exactMatch = false;

		int slotNumber = 0;
		for (int i = 0; i < englishCharacter.Length; i++)
		{
			if (rowNamesCharacter[i].ToUpper().Contains(name.ToUpper()))
			{
				if (rowNamesCharacter[i].ToUpper() == name.ToUpper())
				{
					exactMatch = true;
					
					slotNumber = i;
				}

				if (!exactMatch)
				{
					slotNumber = i;
				}
			}
		}

		return currentCharacterList[slotNumber];
	}

	// -------------------------------------------
	public string GetBrandTranslation(string name)
	{
		int slotNumber = 0;

		// Brand names are matched against the English brand text, not against rowNamesBrand.
		for (int i = 0; i < englishBrand.Length; i++)
		{
			// Stripping makes symbols irrelevant to the search. Example: "Foo-Bar!" becomes "Foo
			// Bar", so "foo bar" matches it. The trademark sign turns into a space and the
			// registered sign is removed. The last matching brand wins, and slot 0 is the
			// fallback.
			string rowNamesBrandStripped = englishBrand[i];
			rowNamesBrandStripped = rowNamesBrandStripped.Replace("®", string.Empty);
			rowNamesBrandStripped = rowNamesBrandStripped.Replace("!", string.Empty);
			rowNamesBrandStripped = rowNamesBrandStripped.Replace("-", " ");
			rowNamesBrandStripped = rowNamesBrandStripped.Replace("™", " ");
			if (rowNamesBrandStripped.ToUpper().Contains(name.ToUpper()))
			{
				slotNumber = i;
			}
		}

		return currentBrandList[slotNumber];
	}





}
