/*
 * Handles menus, pop-ups and scene changes for the UI it sits on. Menus and pop-ups open and close
 * by setting Menu.IsOpen and toggling their objects; pop-ups switch off after a delay so their
 * closing animation can play. On MainScene, Start may show the rate pop-up, and Update makes
 * Escape close open pop-ups or toggle the exit pop-up. Moving to the next step plays a transition
 * and, after some scenes, an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// The single open menu; ShowMenu closes it before opening another.
    /// </summary>
    public Menu currentMenu;
    /// <summary>
    /// Set by ShowPopUpMenu.
    /// </summary>
    private Menu currentPopUpMenu;

    public bool popupactivated = false;

    /// <summary>
    /// Turned off in Start. Update looks among these for the object named "exitpopup".
    /// </summary>
    public GameObject[] disabledObjects;

    private GameObject ratePopUp;
    private GameObject crossPromotionInterstitial;

    public GameObject topY;

    void Start()
    {
        Constant.instance.openInsert(0);
        if (Application.loadedLevelName == "MainScene")
        {
            crossPromotionInterstitial = GameObject.Find("PopUps/PopUpInterstitial");
            ratePopUp = GameObject.Find("PopUps/PopUpRate");
        }

        // Disable target objects which are grouped in one empty object
        if (disabledObjects != null) { for (int d = 0; d < disabledObjects.Length; d++) disabledObjects[d].SetActive(false); }

        // Show RatePopUp
        if (Application.loadedLevelName == "MainScene")
        {
            // With no saved key, the player counts as not having rated.
            if (PlayerPrefs.HasKey("alreadyRated"))
            {
                Rate.alreadyRated = PlayerPrefs.GetInt("alreadyRated");
            }
            else
            {
                // Because key isn't saved, this is playing first time, set alreadyRated because will be used to enable/disable IntroAnimation etc.
                Rate.alreadyRated = 0;
            }
            // The start count is read from PlayerPrefs, and a missing key reads as 0.
            if (Rate.alreadyRated == 0)
            {
                Rate.appStartedNumber = PlayerPrefs.GetInt("appStartedNumber");
                Debug.Log("appStartedNumber " + Rate.appStartedNumber);
                // At 6 or more starts, the count goes back to 0 and is saved before the pop-up
                // shows, so it reappears only after as many starts again.
                if (Rate.appStartedNumber >= 6)
                {
                    Rate.appStartedNumber = 0;
                    PlayerPrefs.SetInt("appStartedNumber", Rate.appStartedNumber);
                    PlayerPrefs.Save();
                    ShowPopUpMenu(ratePopUp);
                }
            }
        }
    }

    /// <summary>
    /// Null is ignored, and already active objects are left alone.
    /// </summary>
    public void EnableObject(GameObject gameObject)
    {
        if (gameObject != null)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }
    }

    public void DisableObject(GameObject gameObject)
    {
        if (gameObject != null)
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }
    }


    // Load scene
    // Note: Level is not loaded if scene is missing from Build Settings
    public void LoadScene(string levelName)
    {
        // An empty name only logs; load errors are caught and logged instead of thrown.
        if (levelName != "")
        {
            try
            {
                Application.LoadLevel(levelName);
            }
            catch (System.Exception ex)
            {
                Debug.Log("Can't load scene: " + ex.Message);
            }
        }
        else
        {
            Debug.Log("Can't load scene: Level name to set");
        }
    }

    public void LoadNextScene()
    {
        // MainScene leads to MakeDough; every other scene leads to the next build index, so the
        // build order sets the flow.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainScene")
            SceneManager.LoadScene("MakeDough");
        else
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void LoadPrevScene()
    {
        // Does nothing on MainScene and checkOrderAndDeliverPizza; elsewhere it loads the previous
        // build index.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "MainScene" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "checkOrderAndDeliverPizza")
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void ReturnBackToScene()
    {
        
    }

    public void Next()
    {
        Debug.Log("EEEEEEEEEEEEEEEEEEEEEE");
    }

    // Load scene Async
    // Note: Level is not loaded if scene is missing from Build Settings
    public void LoadSceneAsync(string levelName)
    {
        if (levelName != "")
        {
            try
            {
                Application.LoadLevelAsync(levelName);
            }
            catch (System.Exception ex)
            {
                Debug.Log("Can't load scene: " + ex.Message);
            }
        }
        else
        {
            Debug.Log("Can't load scene: Level name to set");
        }
    }

    // Show selected menu
    public void ShowMenu(GameObject menu)
    {
        // The previous menu is closed but left active; only its IsOpen flag changes.
        if (currentMenu != null) currentMenu.IsOpen = false;
        menu.gameObject.SetActive(true);
        currentMenu = menu.GetComponent<Menu>();
        currentMenu.IsOpen = true;
        Constant.instance.openInsert(0);
    }

    // Close selected menu
    public void CloseMenu(GameObject menu)
    {
        if (menu != null)
        {
            menu.GetComponent<Menu>().IsOpen = false;
            menu.SetActive(false);
            Constant.instance.openInsert(0);
        }
    }

    // Show selected PopUp menu
    public void ShowPopUpMenu(GameObject menu)
    {
        // Any Menu pop-up can be open at once with others; only the most recent is kept in
        // currentPopUpMenu.
        menu.gameObject.SetActive(true);
        currentPopUpMenu = menu.GetComponent<Menu>();
        currentPopUpMenu.IsOpen = true;
        Constant.instance.openInsert(0);
    }

    // Close selected PopUp menu
    public void ClosePopUpMenu(GameObject menu)
    {
        // HidePopUp is started by name, so it runs on this component and stops if this object is
        // disabled.
        Constant.instance.openInsert(0);
        StartCoroutine("HidePopUp", menu);
    }

    IEnumerator HidePopUp(GameObject menu)
    {
        //play out animation
        menu.GetComponent<Menu>().IsOpen = false;
        // The object stays active for 1.2 s so the closing animation can finish before it is
        // switched off, unless it was shown again meanwhile.
        yield return new WaitForSeconds((1.2f));
        if (!menu.GetComponent<Menu>().IsOpen) menu.SetActive(false);
    }

    public void ShowMessage(string message)
    {
        Debug.Log(message);
    }

    public void ShowStartInterstitial()
    {
        ShowPopUpMenu(crossPromotionInterstitial);
    }

    public void ShowExitInterstitial()
    {
        ShowPopUpMenu(crossPromotionInterstitial);
    }

    public void ShowPopUpMessage(string messageTitleText, string messageText)
    {
        // Both texts sit on the shared PopUpMessage object, so message and dialog calls overwrite
        // each other.
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = messageTitleText;
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = messageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
    }

    public void ShowPopUpMessageTitleText(string messageTitleText)
    {
        // Changes the title only and does not open the pop-up.
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = messageTitleText;
    }

    public void ShowPopUpMessageCustomMessageText(string messageText)
    {
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = messageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
    }

    public void ShowPopUpDialog(string dialogTitleText, string dialogMessageText)
    {
        // Same object and paths as ShowPopUpMessage.
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = dialogTitleText;
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = dialogMessageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
    }

    public void ShowPopUpDialogTitleText(string dialogTitleText)
    {
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = dialogTitleText;
    }

    public void ShowPopUpDialogCustomMessageText(string dialogMessageText)
    {
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = dialogMessageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
    }

    public void GoToNext()
    {
        // Plays the show transition; the scene itself is not loaded here. mainSceneToBeLoaded is
        // set false here and true in GoToNextWithoutInterstitial.
        SoundManager.Instance.Play_ButtonClick();
        GlobalVariables.mainSceneToBeLoaded = false;
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionShow");
        // Only these two scenes get an interstitial, shown 0.5 s after the transition starts.
        if (SceneManager.GetActiveScene().name == "MakeSauce" || SceneManager.GetActiveScene().name == "CheesesAndToppings")
        {
            StartCoroutine("waitForHalfSecThenInterstitial");
        }
    }

    IEnumerator waitForHalfSecThenInterstitial()
    {

        yield return new WaitForSeconds(0.5f);
        AdsManager.Instance.ShowInterstitial();
    }

    public void GoToNextWithoutInterstitial()
    {
        SoundManager.Instance.Play_ButtonClick();
        // The flag is set true here, unlike in GoToNext, and no ad is shown.
        GlobalVariables.mainSceneToBeLoaded = true;
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionShow");
    }


    public void NextBtnWin() {

    }

    public void RestartLevel()
    {

    }

    /// <summary>
    /// Hides the pop-up with the delayed close but, unlike ClosePopUpMenu, does not call
    /// openInsert.
    /// </summary>
    public void ClosePopUpAndNextLvl(GameObject menu)
    {
        StartCoroutine("HidePopUp", menu);
    }

    public void ExitDialogBtnYes(GameObject popUp)
    {
        ClosePopUpMenu(popUp);
        SoundManager.Instance.Stop_GameplayMusic();
        SoundManager.Instance.Stop_GameplayMusic();
    }

    public void EWatchVideo(GameObject popUp)
    {
        Debug.Log("WATCH");
        Debug.Log("Evo ga video");
        ClosePopUpMenu(popUp);
    }

    private bool pressed = false;
    // Update is called once per frame
    void Update()
    {
        // Works only on MainScene; pressed blocks repeats while the key is held, until waitforsec
        // clears it after 1.5 s.
        if ((Input.GetKey("escape") && SceneManager.GetActiveScene().name == "MainScene")&& !pressed)
        {
            Debug.Log("ESC");

            pressed = true;
            // Active pop-ups other than "exitpopup" are closed first; popupactivated records that
            // one was found.
            GameObject popups = GameObject.Find("Canvas/PopUps").transform.gameObject;
            foreach (Transform popup in popups.transform)
            {
                if (popup.gameObject.active && popup.gameObject.name != "exitpopup")
                {
                    popupactivated = true;
                    GameObject.Find("Canvas").GetComponent<MenuManager>().ClosePopUpMenu(popup.gameObject);
                    Debug.Log("ESC pop");
                }

            }
            // If nothing else was open, Escape toggles the exit pop-up: it opens when hidden and
            // closes when shown.
            if (popupactivated == false && pressed == true)
            {
                foreach (GameObject obj in disabledObjects)
                {
                    if (obj.name == "exitpopup")
                    {
                        if (obj.active)
                        {
                            ClosePopUpMenu(obj);
                        }
                        else
                        {
                            ShowPopUpMenu(obj);
                            Debug.Log("ESC ESC");
                        }
                    }
                }

            }
            StartCoroutine(waitforsec());
        }
    }

    IEnumerator waitforsec()
    {
        yield return new WaitForSeconds((1.5f));
        popupactivated = false;
        pressed = false;
    }
    
    public void QuitApp()
    {
        Application.Quit();
    }

    /// <summary>
    /// Turns the object off at once, with no closing animation and no change to Menu.IsOpen.
    /// </summary>
    public void ClosePopUpA(GameObject g)
    {
        g.SetActive(false);
    }

    public void watchVideoYes()
    {
        AdsManager.Instance.ShowVideoReward();
    }

    public void ShowHomeDialog()
    {
        ShowPopUpMenu(transform.Find("PopUps/PopUpBackToHome").gameObject);
    }
    
    public void OpenPrivacyPolicyLink()
    {
        SoundManager.Instance.Play_ButtonClick();
        Application.OpenURL(AdsManager.Instance.privacyPolicyLink);
    }
}
