/*
 * Fills a two- or three-character chooser from a Product and plays the chosen character's video.
 * SetCharacters2 or SetCharacters3 shows the matching group and writes a name, video name and
 * sprite into each slot; the Choose methods then play the VideoName stored in slot i.
 */
using UnityEngine;
using UnityEngine.UI;


public class VideoChooseCharacter : MonoBehaviour {

    public static VideoChooseCharacter VCC;

    public GameObject goSetOf2, goSetOf3;

    public Character[] characterSetOf2, characterSetOf3;
    public Image[] imageSetOf2, imageSetOf3;


    void Awake()
    {
        VCC = this;
    }

    public void ChooseCharacterSetOf2(int i)
    {
        YoutubeVideo.Instance.PlayVideo(characterSetOf2[i].VideoName);
    }

    public void ChooseCharacterSetOf3(int i)
    {

        YoutubeVideo.Instance.PlayVideo(characterSetOf3[i].VideoName);
    }

    public void SetCharacters2(Product myPack)
    {
        goSetOf2.SetActive(true);
        goSetOf3.SetActive(false);

        // Character entries start at index 1 while video entries start at 0, so slot k pairs
        // characters[k + 1] with videoURL[k]; this needs at least 3 characters and 2 videos.
        characterSetOf2[0].Name = myPack.characters[1];

        characterSetOf2[0].VideoName = myPack.videoURL[0];


        // Sprites are loaded from Resources under Characters/ with the lower-cased character name,
        // so the asset names must be lower case.
        imageSetOf2[0].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[1].ToLower());


        characterSetOf2[1].Name = myPack.characters[2];

        characterSetOf2[1].VideoName = myPack.videoURL[1];

        imageSetOf2[1].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[2].ToLower());
    }

    public void SetCharacters3(Product myPack)
    {
        goSetOf2.SetActive(false);
        goSetOf3.SetActive(true);

        characterSetOf3[0].Name = myPack.characters[1];

        characterSetOf3[0].VideoName = myPack.videoURL[0];

        imageSetOf3[0].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[1].ToLower());


        characterSetOf3[1].Name = myPack.characters[2];

        characterSetOf3[1].VideoName = myPack.videoURL[1];


        imageSetOf3[1].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[2].ToLower());

        // The third slot needs a fourth character entry and a third video entry.
        characterSetOf3[2].Name = myPack.characters[3];

        characterSetOf3[2].VideoName = myPack.videoURL[2];

        imageSetOf3[2].sprite = Resources.Load<Sprite>("Characters/" + myPack.characters[3].ToLower());
    }


}
