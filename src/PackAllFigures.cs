/*
 * Fills a pack detail panel from a Product and keeps it in step with language and collection
 * state. After the base setup, Initialize writes the pack type label and colour, the number and
 * the series logo. It then hides every slot in the 2, 3 and 4 figure groups and shows the group
 * matching the character count, with sprites and translated names. While the panel is enabled,
 * language changes rerun the translated text and the collection/wishlist buttons. The button
 * handlers toggle collection and wishlist through ProductManager, route video and gallery actions,
 * and switch menu states.
 */
using UnityEngine;
using TMPro;

public class PackAllFigures : PackObject {

    public UnityEngine.UI.Image[] characterSet2;
    public UnityEngine.UI.Image[] characterSet3;
    public UnityEngine.UI.Image[] characterSet4;

    public UnityEngine.UI.Text[] characterText2;
    public UnityEngine.UI.Text[] characterText3;
    public UnityEngine.UI.Text[] characterText4;

    public UnityEngine.UI.Text packTypeText;
    public UnityEngine.UI.Text packNumberText;

    public UnityEngine.UI.Text packDescriptionText;
    
    public TextMeshProUGUI addToCollectionTMP;
    public TextMeshProUGUI addToWishListTMP;

    public UnityEngine.UI.Text addToCollectionText;
    public UnityEngine.UI.Text addToWishlistText;

    public UnityEngine.UI.Image addToCollectionImage;
    public UnityEngine.UI.Image addToWishlistImage;

    private void OnEnable()
    {
        // If LanguageController does not exist yet, no subscription is made.
        if (LanguageController.LC == null)
            return;


        // Both handlers run on a language change. TranslateText also calls
        // SetCollectionWishlistButtons, so the buttons are set twice per change.
        LanguageController.LC.dOnChangeLanguage += SetCollectionWishlistButtons;

        LanguageController.LC.dOnChangeLanguage += TranslateText;
    }

    private void OnDisable()
    {
        // Guards the same null case as OnEnable, so unsubscribing never touches a missing
        // controller.
        if (LanguageController.LC == null)
            return;

        LanguageController.LC.dOnChangeLanguage -= SetCollectionWishlistButtons;

        LanguageController.LC.dOnChangeLanguage -= TranslateText;
    }

    void TranslateText()
    {
        // packDescriptionText gates the whole refresh: without it, neither the character names nor
        // the button labels are updated here.
        if(packDescriptionText != null)
        {
            var description = LanguageController.LC.GetPackTranslation(myPack.CharacterName);

            packDescriptionText.text = description;

            SetCharacterText();

            SetCollectionWishlistButtons();
        }
    }

    /// <summary>
    /// Everything after the base call runs only when characterImage is assigned.
    /// </summary>
    public override void Initialize(Product newPack)
    {
        base.Initialize(newPack);

        if(characterImage != null)
        {
            // Example: a PackType of Level gives the label LEVEL PACK, which the switch below then
            // colours yellow.
            packTypeText.text = myPack.PackType.ToString().ToUpper() + " PACK";

            TranslateText();

            // The switch compares the upper-cased enum name, so only LEVEL, TEAM and FUN change
            // the colour. Other types keep the label's current colour.
            switch (myPack.PackType.ToString().ToUpper())
            {
                case "LEVEL":
                    packTypeText.color = ColorManager.CM.yellowColor;
                    break;
                case "TEAM":
                    packTypeText.color = ColorManager.CM.orangeColor;
                    break;
                case "FUN":
                    packTypeText.color = ColorManager.CM.greenColor;
                    break;
            }

            if (packNumberText != null)
                packNumberText.text = myPack.Number;

            if (logoImage != null)
            {
                var name = myPack.series.ToString();

                // Loads the logo sprite by series name from a Logos folder under Resources. A name
                // with no matching asset yields a null sprite.
                logoImage.sprite = Resources.Load<Sprite>("Logos/" + name);
                logoImage.preserveAspect = true;
            }

            //all off
            for (int i = 0; i < characterSet2.Length; i++)
            {
                // Each text array is indexed with its image array's length, so every text array
                // must be at least as long as its image array.
                characterSet2[i].enabled = false;
                characterText2[i].enabled = false;
            }

            for (int i = 0; i < characterSet3.Length; i++)
            {
                characterSet3[i].enabled = false;
                characterText3[i].enabled = false;
            }

            for (int i = 0; i < characterSet4.Length; i++)
            {
                characterSet4[i].enabled = false;
                characterText4[i].enabled = false;
            }

            // All groups are hidden first and only the matching one is turned back on. Moving from
            // a four-figure pack to a two-figure one therefore leaves no stray slots showing.
            SetCharacterText();

            SetCollectionWishlistButtons();
        }
    }

     void SetCharacterText()
    {
        // Counts other than 2, 3 or 4 match no case and leave every slot hidden. Each group's
        // arrays must hold at least as many entries as there are characters.
        switch(myPack.characters.Length)
        {
            case 2:
                //2 Figures!
                for(int i = 0; i < myPack.characters.Length; i++)
                {
                    string name = myPack.characters[i];

                    characterSet2[i].enabled = true;
                    characterSet2[i].preserveAspect = true;

                    // The sprite path is Characters/ plus the lower-cased name. For example,
                    // Hero_One loads Characters/hero_one.
                    characterSet2[i].sprite = Resources.Load<Sprite>("Characters/" + name.ToLower());

                    // A missing text slot still shows the figure image; only its caption is
                    // skipped.
                    if (characterText2[i] != null)
                    {
                        characterText2[i].enabled = true;

                        // The caption comes from the language controller, so it follows the
                        // current language each time SetCharacterText reruns.
                        var textToShow = LanguageController.LC.GetCharacterTranslation(name); 

                        characterText2[i].text = textToShow;
                    }
                }
                break;
            case 3:
                //3 Figures!
                for (int i = 0; i < myPack.characters.Length; i++)
                {
                    string name = myPack.characters[i];

                    characterSet3[i].enabled = true;
                    characterSet3[i].preserveAspect = true;

                    characterSet3[i].sprite = Resources.Load<Sprite>("Characters/" + name.ToLower());

                    if(characterText3[i] != null)
                    {
                        characterText3[i].enabled = true;

                        var textToShow = LanguageController.LC.GetCharacterTranslation(name); 

                        characterText3[i].text = textToShow;
                    }
                }
                break;
            case 4:
                //4 Figures!
                for (int i = 0; i < myPack.characters.Length; i++)
                {
                    string name = myPack.characters[i];

                    characterSet4[i].enabled = true;
                    characterSet4[i].preserveAspect = true;

                    characterSet4[i].sprite = Resources.Load<Sprite>("Characters/" + name.ToLower());                    

                    if (characterText4[i] != null)
                    {
                        characterText4[i].enabled = true;

                        var textToShow = LanguageController.LC.GetCharacterTranslation(name); 

                        characterText4[i].text = textToShow;
                    }
                }
                break;
        }
    }
    
    public override void ChangeState(int num)
    {
        base.ChangeState(num);
        
        // Records this pack as PackNavigation's current pack before the menu state changes, so it
        // is already set when the state switch runs.
        PackNavigation.PN.currentPack = myPack;

        MenuStates.MS.ChangeState(num);
    }
    
    public void AddToCollection()
    {
        if (!myPack.bCollected)
        {
            print("AddToCollection");

            // bCollected takes whatever AddItemToCollection returns, so the flag follows the
            // manager's result rather than being flipped here.
            myPack.bCollected = ProductManager.PM.AddItemToCollection(myPack);

            // Badge checks run only when adding, never when removing.
            BadgeManager.BM.BadgeCollectionCheck();

            BadgeManager.BM.BadgeFanOfSeriesCheck(myPack.series);
        }

        else
        {
            //remove!
            print("Remove from collection");

            // On removal, bCollected likewise takes the manager's return value.
            myPack.bCollected = ProductManager.PM.RemoveItemFromCollection(myPack);
        }

        // Labels and colours are refreshed after either branch, so the buttons match the new flag.
        SetCollectionWishlistButtons();
    }

    public void AddToWishlist()
    {
        if(!myPack.bWishlist)
        {
           //add!
           print("AddToWishlist");

           // bWishlist takes the manager's return value, just as the collection flag does. The
           // wishlist badge check runs only on adding.
           myPack.bWishlist = ProductManager.PM.AddItemToWishlist(myPack);

           BadgeManager.BM.BadgeWishlistCheck();
        }

        else
        {
            //remove!
            print("Remove from wishlist");

            myPack.bWishlist = ProductManager.PM.RemoveItemFromWishlist(myPack);
        }

        SetCollectionWishlistButtons();
    }

    public void SetCollectionWishlistButtons()
    {
        // When a flag is false, its button shows the add label on dark blue. When true, it shows
        // the remove label on the clear colour. The TMP and legacy Text copies both receive the
        // same upper-cased string.
        if (!myPack.bCollected)
        {
            string collectionText = LanguageController.LC.GetTranslation(Translation.addToCollection_56);

            addToCollectionTMP.text = collectionText.ToUpper();
            addToCollectionText.text = collectionText.ToUpper();

            addToCollectionImage.color = ColorManager.CM.darkBlueColor;
        }

        else
        {
            string removeText = LanguageController.LC.GetTranslation(Translation.RemoveFromCollection_94);

            addToCollectionTMP.text = removeText.ToUpper();
            addToCollectionText.text = removeText.ToUpper();

            addToCollectionImage.color = ColorManager.CM.clearColor;
        }

        if(!myPack.bWishlist)
        {
            string wishlistText = LanguageController.LC.GetTranslation(Translation.addToWishList_57);

            addToWishListTMP.text = wishlistText.ToUpper();
            addToWishlistText.text = wishlistText.ToUpper();

            addToWishlistImage.color = ColorManager.CM.darkBlueColor;
        }

        else
        {
            string wishlistText = LanguageController.LC.GetTranslation(Translation.RemoveFromWishlist_95);

            addToWishListTMP.text = wishlistText.ToUpper();
            addToWishlistText.text = wishlistText.ToUpper();

            addToWishlistImage.color = ColorManager.CM.clearColor;
        }
    }
    
    public void WatchVideo()
    {
        // Routing by character count: fewer than four plays the first video URL directly. Exactly
        // four opens the character chooser through SetCharacters2. More than four uses
        // SetCharacters3 and also sets the back button's starter flag.
        if(myPack.characters.Length < 4)
        {
            print("WatchVideo = " + myPack.CharacterName + " " + myPack.videoURL[0]);

            YoutubeVideo.Instance.PlayVideo(myPack.videoURL[0]);

            return;
        }

        if(myPack.characters.Length == 4)
        {
            VideoChooseCharacter.VCC.SetCharacters2(myPack);

            MenuStates.MS.ChangeState(MenuState.VideoChooseCharacter);

            return;
        }

        if(myPack.characters.Length > 4)
        {
            print("starter pack");

            VideoChooseCharacter.VCC.SetCharacters3(myPack);

            BackButtonNavigation.BBN.bStarter = true;

            MenuStates.MS.ChangeState(MenuState.VideoChooseCharacter);

            return;
        }
    }
         
    public void ViewGallery()
    {
        print("ViewGallery");

        // The second argument is false here and true in BuildRebuild. Both then switch to the
        // ScreenShot state.
        DisplayScreenShots.DSS.LoadImages(myPack.Number, false);

        // Starter packs set the back button's starter flag before the state change, as in the
        // starter branch of WatchVideo.
        if (myPack.PackType == Pack.Starter)
        {
            BackButtonNavigation.BBN.bStarter = true;
        }

        MenuStates.MS.ChangeState(MenuState.ScreenShot);
    }

    public void BuildRebuild()
    {
        print("Build/Rebuild");

        DisplayScreenShots.DSS.LoadImages(myPack.Number, true);

        MenuStates.MS.ChangeState(MenuState.ScreenShot);
    }

    public void WhereToBuy()
    {
        print("WherToBuy");

        MenuStates.MS.ChangeState(MenuState.WhereToBuy);
    }
}
