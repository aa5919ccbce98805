/*
 * Loads GlobalGame.LoadingLevel in the background with scene activation held back, and sets the
 * Animator's end flag at once. The scene switches only after endLoad is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoadingObject : MonoBehaviour
{
    public Animator anim;
    public AsyncOperation asyncLoad;
    private bool LoadingDone;

    void LoadingEnd()
    {
        anim.SetBool("end", true);
    }

    public void LoadGo()
    {
        asyncLoad = SceneManager.LoadSceneAsync(GlobalGame.LoadingLevel);
        LoadingEnd();
        asyncLoad.allowSceneActivation = false;
    }

    public void endLoad()
    {
        asyncLoad.allowSceneActivation = true;
    }
}
