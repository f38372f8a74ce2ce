/*
 * Holds progress that lasts across scene loads (level, lives, scores and the two power-up flags)
 * and runs the lose and win sequences. Board, reward and power-up code reads and writes these
 * public fields directly. GameOver and gameWin turn off touch input, start the fade coroutines and
 * reload scene 0. The fade coroutines only set flags and a start alpha, and OnGUI draws the fade
 * from them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameState : MonoBehaviour {
    public int level = 1;
    public int lives = 3;
    public int globalScore = 0;
    public int levelScore = 0;
    GameObject[] gameStates;
    Text globalScoreText;
    Text livesText;
    public bool snakeCheckPowerUp = false;
    public bool scoreMultiplierPowerUp = false;
    public int tilesClicked = 0;
    TouchControls touchControls;
    public Texture screenFadeTexture;
    bool fadeOut = false;
    bool showScreen = false;
    float alphaFadeValue = 0;
    float fadeTime = 1.5f;



    void Awake()
    {
        Screen.SetResolution(500, 800, false);
        // When a scene load brings a second tagged object in beside the persisted one, the new
        // copy destroys itself, so only one instance holds the state.
        gameStates = GameObject.FindGameObjectsWithTag ("Game State");
		if (gameStates.Length == 2) {
			Destroy (this.gameObject);
		} else {
			DontDestroyOnLoad (this.gameObject);
		}
    }

	void Start()
	{
        
    }

    // Update is called once per frame
    void Update () {
	}
    
    
    public IEnumerator GameOver()
    {
        touchControls = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchControls>();
        touchControls.touchControlsEnabled = false;
        yield return new WaitForSeconds(0.8f);
        StartCoroutine(fadeToWhite());
        yield return new WaitForSeconds(0.8f);
        StartCoroutine(fadeToScreen());
        // resetVariables runs before the lives check, so the power-up flags and level score clear
        // whether or not the run restarts.
        resetVariables();
        lives -= 1;
        // Starting from 3 lives, the fourth loss takes lives to −1, which resets level, score and
        // lives.
        if(lives < 0)
        {
            level = 1;
            globalScore = 0;
            lives = 3;
        }
		SceneManager.LoadScene(0);
    }

    public IEnumerator gameWin()
    {
        touchControls = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchControls>();
        touchControls.touchControlsEnabled = false;
        StartCoroutine(fadeToWhite());
        yield return new WaitForSeconds(0.8f);
        globalScoreText = GameObject.FindGameObjectWithTag("Global Score").GetComponent<Text>();
        // The level score is added before resetVariables sets it to zero.
        globalScore += levelScore;
        resetVariables();
        globalScoreText.text = "Total: " + globalScore;
        lives++;
        level++;
		SceneManager.LoadScene(0);
        // This runs after LoadScene. The object persists across loads, so the coroutine carries on
        // in the new scene.
        StartCoroutine(fadeToScreen());
    }
    
    void resetVariables()
    {
        levelScore = 0;
        scoreMultiplierPowerUp = false;
        snakeCheckPowerUp = false;
    }

    IEnumerator fadeToWhite()
    {
        float t = 0.0f;
        fadeOut = true;
        // fadeToWhite starts from transparent, while fadeToScreen starts from 0.8; both fades
        // share this alpha field.
        alphaFadeValue = 0.0f;
        while (t < 0.9f)
        {
            t += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        fadeOut = false;
        
    }

    IEnumerator fadeToScreen()
    {
        float t = 0.0f;
        showScreen = true;
        alphaFadeValue = 0.8f;
        while (t < 1.1f)
        {
            t += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        showScreen = false;
    }
    
    void OnGUI()
    {
        if (fadeOut)
        {
            // Alpha rises by deltaTime / fadeTime on each OnGUI call and is clamped to the 0–1
            // range.
            alphaFadeValue = Mathf.Clamp01(alphaFadeValue + Time.deltaTime / fadeTime);
            GUI.color = new Color(alphaFadeValue, alphaFadeValue, alphaFadeValue, alphaFadeValue);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screenFadeTexture);
        }
        if (showScreen)
        {
            alphaFadeValue = Mathf.Clamp01(alphaFadeValue - Time.deltaTime / fadeTime);
            GUI.color = new Color(alphaFadeValue, alphaFadeValue, alphaFadeValue, alphaFadeValue);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screenFadeTexture);
        }
    }
}
