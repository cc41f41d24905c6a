/*
 * Handles the three sport buttons on the menu. Each button checks its ServerConfig flag and shows
 * a "Comming Soon" toast if that flag is off. Otherwise it records an ad action named after the
 * sport and loads the scene with the same name.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using MaterialUI;
using AdsGame;

public class Menu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    public void ClickNBA()
    {
        // When the flag is off, the method returns after the toast, so no ad action is recorded
        // and no scene loads.
        if (!ServerConfig.IsEnableNBA())
        {

            ToastManager.Show(
                       "Comming Soon",
                       2,
                       Color.blue,
                       Color.white,
                       20);
            return;
        }
        // The ad label and the scene name are the same string, and the action is recorded before
        // the scene switch.
        AdsManager.Instance.Action("NBA");
        SceneManager.LoadScene("NBA");
    }

    public void ClickNFL()
    {
        if (!ServerConfig.IsEnableNFL())
        {

            ToastManager.Show(
                       "Comming Soon",
                       2,
                       Color.blue,
                       Color.white,
                       20);
            return;
        }
        AdsManager.Instance.Action("NFL");
        SceneManager.LoadScene("NFL");
    }

    public void ClickNCAAF()
    {
        if (!ServerConfig.IsEnableNCAAF())
        {

            ToastManager.Show(
                       "Comming Soon",
                       2,
                       Color.blue,
                       Color.white,
                       20);
            return;
        }

        AdsManager.Instance.Action("NCAAF");
        SceneManager.LoadScene("NCAAF");
    }
}
