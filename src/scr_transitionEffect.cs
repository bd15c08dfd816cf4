using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene change: once sceneEnd is set, the next frame loads nextLevel.
/// </summary>
public class scr_transitionEffect : MonoBehaviour {
    public string nextLevel;
    public bool sceneEnd;

    void Update () {
        if (sceneEnd)
        {
            sceneEnd = false;
            SceneManager.LoadScene(nextLevel);
        }
    }
}
