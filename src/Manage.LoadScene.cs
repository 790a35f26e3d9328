/*
 * Replaces the current scene with the one named by sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public void LoadScn(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
