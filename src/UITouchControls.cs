/*
 * Handles the main-menu buttons. StartPress loads scene index 1, while GameState reloads scene 0
 * after a win or loss. Each screen button hides the menu controls, shows one screen with its
 * controls and records both. MenuExitPress then hides them and brings the menu back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UITouchControls : MonoBehaviour {
    public GameObject statsScreen, optionsScreen, tutorialScreen, aboutUsScreen;
    public GameObject mainMenuControls, statsScreenControls, optionsScreenControls, tutorialScreenControls, aboutUsScreenControls;
    GameObject currentActiveScreen, currentActiveControls;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void StartPress()
    {
		SceneManager.LoadScene(1);
    }

    public void StatsPress()
    {
        mainMenuControls.SetActive(false);
        statsScreen.SetActive(true);
        statsScreenControls.SetActive(true);
        // Remembered so MenuExitPress knows which screen and controls to hide.
        currentActiveScreen = statsScreen;
        currentActiveControls = statsScreenControls;
    }

    public void OptionsPress()
    {
        mainMenuControls.SetActive(false);
        optionsScreen.SetActive(true);
        optionsScreenControls.SetActive(true);
        currentActiveScreen = optionsScreen;
        currentActiveControls = optionsScreenControls;
    }

    public void TutorialPress()
    {
        mainMenuControls.SetActive(false);
        tutorialScreen.SetActive(true);
        tutorialScreenControls.SetActive(true);
        currentActiveScreen = tutorialScreen;
        currentActiveControls = tutorialScreenControls;
    }

    public void AboutUsPress()
    {
        mainMenuControls.SetActive(false);
        aboutUsScreen.SetActive(true);
        aboutUsScreenControls.SetActive(true);
        currentActiveScreen = aboutUsScreen;
        currentActiveControls = aboutUsScreenControls;
    }

    public void ExitPress()
    {
        Application.Quit();
    }

    public void MenuExitPress()
    {
        // Needs one of the screen buttons to have run first, or these fields are unset.
        currentActiveScreen.SetActive(false);
        currentActiveControls.SetActive(false);
        mainMenuControls.SetActive(true);
    }
}
