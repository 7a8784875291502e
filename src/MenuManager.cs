/*
 * UI controller reached through the static instance. The game-over calls swap the game canvases
 * for the win or lose ones, DoPause and UnPause toggle the popup, pause button and sceneObjects
 * and forward to GameManager.instance, and GoIn and GoOut animate a panel's scale through one
 * shared coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class MenuManager : MonoBehaviour
{
    public static MenuManager instance;
    public GameObject gameCanvas;
    public GameObject gameBgCanvas;
    public GameObject winCanvas;
    public GameObject winBgCanvas;
    public GameObject loseCanvas;
    public GameObject loseBgCanvas;
    public GameObject[] sceneObjects;
    public GameObject pausePopUp;
    public GameObject pauseButton;
    public GameObject GameManagerObject;
    public GameObject gameUI;

    /// <summary>
    /// The first MenuManager to wake becomes the instance; a later one destroys only this
    /// component, not its GameObject.
    /// </summary>
    void Awake()
    {

        if (instance == null)

            instance = this;

        else

            Destroy(this);
    }

    public void WinGameOver()
    {
        gameCanvas.SetActive(false);
        gameBgCanvas.SetActive(false);
        winCanvas.SetActive(true);
        winBgCanvas.SetActive(true);
    }

    public void LoseGameOver()
    {
        gameCanvas.SetActive(false);
        gameBgCanvas.SetActive(false);
        loseCanvas.SetActive(true);
        loseBgCanvas.SetActive(true);
    }

    public void DoPause()
    {
        pauseButton.GetComponent<Button>().interactable = false;
        pausePopUp.SetActive(true);
        foreach (var item in sceneObjects)
        {
            item.SetActive(true);
        }
        GameManager.instance.DoPause();
        // Writes PlayerPrefs to disk on pause, so values set so far persist if the app is closed
        // from the pause screen.
        PlayerPrefs.Save();
    }
    public void UnPause()
    {
        pauseButton.GetComponent<Button>().interactable = true;
        pausePopUp.SetActive(false);
        foreach (var item in sceneObjects)
        {
            item.SetActive(false);
        }
        GameManager.instance.UnPause();
    }

    /// <summary>
    /// Shrinks obj from scale one to zero over time seconds after delay, then hides it; forcing
    /// scale one first makes the tween span the full range.
    /// </summary>
    public void GoOut(GameObject obj, float time, float delay)
    {
        obj.transform.localScale = Vector3.one;
        StartCoroutine(GoInOrOutCorout(obj, 0, time, delay, () =>
        {
            obj.transform.localScale = Vector3.zero;
            obj.SetActive(false);
        }));
    }

    public void GoIn(GameObject obj, float time, float delay)
    {
        obj.transform.localScale = Vector3.zero;
        StartCoroutine(GoInOrOutCorout(obj, 1, time, delay, () =>
        {
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
        }));
    }

    /// <summary>
    /// t = time / originalTime falls from 1 to 0, so Lerp(to, original, t) moves from the starting
    /// scale toward to, and Lerp clamps t, so a final negative time lands on to. The object is
    /// activated before the delay, so a GoIn target sits at zero scale while waiting; the callback
    /// then sets the final scale and active state.
    /// </summary>
    IEnumerator GoInOrOutCorout(GameObject obj, float scale, float time, float delay, Action callback)
    {
        obj.SetActive(true);
        yield return new WaitForSeconds(delay);
        var original = obj.transform.localScale;
        var to = Vector3.one * scale;
        var originalTime = time;
        while (time > 0)
        {
            time -= Time.deltaTime;
            obj.transform.localScale = Vector3.Lerp(to, original, time / originalTime);
            yield return 0;
        }
        if (callback != null)
        {
            callback.Invoke();
        }
    }

}
