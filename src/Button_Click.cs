/*
 * Button handlers that load scenes asynchronously: the fixed "game" scene, or the scene named in
 * SceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[AddComponentMenu("ButtonClick/Button_Click")]
public class Button_Click : MonoBehaviour
{
    /// <summary>
    /// Empty by default, so ButtonClick_Restart needs it set to a built scene.
    /// </summary>
    public string SceneName = string.Empty;


    public void ButtonClick_EnterGame()
    {
        SceneManager.LoadSceneAsync("game");
    }

    public void ButtonClick_Restart()
    {
        SceneManager.LoadSceneAsync(SceneName);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
