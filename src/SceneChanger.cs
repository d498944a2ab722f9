/*
 * Loads whichever scene name the caller passes, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public void ChangeSceneTo(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }//end ChangeSceneTo
}//end SceneChanger
