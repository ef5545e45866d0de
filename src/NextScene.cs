/*
 * On click, loads the "Menu" scene while the FirstGender preference is unset or zero, and
 * "MainMenu" otherwise.
 */
using UnityEngine;

public class NextScene : MonoBehaviour {

    void OnClick()
    {
        if (PlayerPrefs.GetInt("FirstGender", 0) == 0)
        {
            Application.LoadLevel("Menu");
        }
        else
        {
            Application.LoadLevel("MainMenu");
        }
    }
}
