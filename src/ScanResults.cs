/*
 * Keeps a static instance and two id fields. Its handlers print scanned recipe or ingredient
 * names, and a coroutine waits on a WWW request and logs the response text.
 */
using UnityEngine;
using System.Collections;

public class ScanResults : MonoBehaviour
{
    public static ScanResults SR;

    public int ingredient_id;
    public int recipe_id;

    private void Awake()
    {
        SR = this;
    }

    public void Success(string name)
    {
    }

    void Recipes(string name)
    {
        print("recipe name = " + name);
    }


    void Ingredients(string name)
    {
        print("ingredient name = " + name);

        // A name containing hint stops right after the Found Hint! message.
        if (name.Contains("hint"))
        {
            print("Found Hint!");
            return;
        }
    }

    void SendToServer_Recipe()
    {
        string url = "";

        WWW www = new WWW(url);

        StartCoroutine(WaitForJSON(www));
    }


    void SendToServer_Ingredient()
    {
        string url = "";

        print("url = " + url);

        WWW www = new WWW(url);

        StartCoroutine(WaitForJSON(www));
    }


    IEnumerator WaitForJSON(WWW www)
    {
        // Yielding the WWW suspends the coroutine until the download finishes. Only non-empty text
        // is logged.
        yield return www;

        if (www.text == string.Empty)
        {
        }
        
        if (www.text != string.Empty)
        {
            Debug.Log(www.text);
        }
    }

    void ShowWindow()
    {
    }

}
