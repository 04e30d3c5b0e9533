/*
 * Holds the current browsing selection: the pack or series filter, the pack on show, and the list
 * it came from. SetCurrentPack writes the header label, colour, number and logo, then hands the
 * pack to the PackObject. SetCurrentPackByArrows steps through currentPackList by an offset
 * clamped to the list ends. SetPackType and SetSeriesType map button indices to enum values and
 * set the bPack/bSeries flags, so only one filter mode is marked.
 */
using UnityEngine;
using System.Collections.Generic;

public class PackNavigation : MonoBehaviour {

    public static PackNavigation PN;

    public Pack currentPackType;
    public Series currentSeriesType;    

    public Product currentPack;
        
    public GameObject goStarterPack;

    /// <summary>
    /// The two setters write bPack and bSeries as a pair, so after either call exactly one of them
    /// is true.
    /// </summary>
    public bool bPack;
    public bool bSeries;

    /// <summary>
    /// Arrow navigation searches this list for the current pack to find its starting position.
    /// </summary>
    public IList<Product> currentPackList = new List<Product>();

    public UnityEngine.UI.Text tName;

    public UnityEngine.UI.Text tNumber;

    public UnityEngine.UI.Image logoImage;

    public PackObject PO;
    
    private void Awake()
    {
        PN = this;
    }

    public void SetCurrentPack(Product newPack)
    {
        currentPack = newPack;

        tName.text = currentPack.PackType.ToString().ToUpper() + " PACK";

        // Only LEVEL, TEAM and FUN change tName's colour; other types keep the existing colour.
        switch(currentPack.PackType.ToString().ToUpper())
        {
            case "LEVEL":
                tName.color = ColorManager.CM.yellowColor;
                break;
            case "TEAM":
                tName.color = ColorManager.CM.orangeColor;
                break;
            case "FUN":
                tName.color = ColorManager.CM.greenColor;
                break;
        }


        if (tNumber != null)
            tNumber.text = currentPack.Number;

        if(logoImage != null)
        {
            var name = currentPack.series.ToString();

            logoImage.sprite = Resources.Load<Sprite>("Logos/" + name);
            logoImage.preserveAspect = true;
        }

           // The detail panel is built after the header, from the same Product.
           PO.Initialize(currentPack);       
    }

    public void SetCurrentPackByArrows(int arrow)
    {
        // If the current pack is not in the list, GetCurrentIndex gives -1. An arrow of +1 then
        // lands on index 0, and -1 is clamped up to 0.
        int index = GetCurrentIndex();

        index += arrow;

        // Example: with 5 packs at index 4, an arrow of +1 gives 5, which is clamped to 4, so the
        // same pack is shown again. With an empty list the upper clamp leaves -1, and the indexer
        // throws ArgumentOutOfRangeException.
        if (index < 0)
            index = 0;

        if (index > currentPackList.Count - 1)
            index = currentPackList.Count - 1;

        SetCurrentPack(currentPackList[index]);
    }

    int GetCurrentIndex()
    {
        for(int i = 0; i < currentPackList.Count; i++)
        {
            // Packs are matched by Number, not by reference, and the first match wins.
            if (currentPack.Number == currentPackList[i].Number)
                return i;
        }

        return -1;
    }

    public void SetPackType(int type)
    {
        bPack = true;
        bSeries = false;
        
        // Only index 0 also switches the menu, to the starter pack screen; the other types just
        // record the filter. Any index outside 0..3 sets Pack.None.
        switch(type)
        {
            case 0:
                currentPackType = Pack.Starter;
                MenuStates.MS.ChangeState(MenuState.Packs_Starter);
                break;
            case 1:
                currentPackType = Pack.Fun;
                break;
            case 2:
                currentPackType = Pack.Team;
                break;
            case 3:
                currentPackType = Pack.Level;
                break;
            default:
                currentPackType = Pack.None;
                break;
        }
    }

    public void SetSeriesType(int type)
    {
        bPack = false;
        bSeries = true;
        
        // Indices 0 to 13 each map to one Series value. Any other index leaves currentSeriesType
        // unchanged, although the flags still switch to series mode.
        switch(type)
        {
            case 0:
                currentSeriesType = Series.BackToTheFuture;
                break;            
            case 1:
                currentSeriesType = Series.Chima;
                break;            
            case 2:
                currentSeriesType = Series.DCComics;
                break;            
            case 3:
                currentSeriesType = Series.DoctorWho;
                break;            
            case 4:
                currentSeriesType = Series.Ghostbusters;
                break;            
            case 5:
                currentSeriesType = Series.JurassicWorld;
                break;            
            case 6:
                currentSeriesType = Series.LegoMovie;
                break;            
            case 7:
                currentSeriesType = Series.LordOfTheRings;
                break;            
            case 8:
                currentSeriesType = Series.MidwayArcade;
                break;            
            case 9:
                currentSeriesType = Series.Ninjago;
                break;            
            case 10:
                currentSeriesType = Series.Portal;
                break;            
            case 11:
                currentSeriesType = Series.ScoobyDoo;
                break;            
            case 12:
                currentSeriesType = Series.TheSimpsons;
                break;            
            case 13:
                currentSeriesType = Series.WizardOfOz;
                break;            
        }
    }
}
