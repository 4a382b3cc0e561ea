/*
 * Handlers for the main menu buttons: new game, continue and quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManageMain : MonoBehaviour
{
    public void OnNewGame()
    {
        SceneManager.LoadScene("VidPrelude");
    }

    public void OnContinueGame()
    {
        CrossScenes cs = FindObjectOfType<CrossScenes>();
        // Prefix Level_ with index 2 loads Level_2.
        SceneManager.LoadScene(cs.sceneNamePrefix + cs.curSceneIdx);
    }

    public void OnQuitGame()
    {
        Application.Quit();
    }
}
