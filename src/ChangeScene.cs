/*
 * Loads a scene by build index asynchronously through a lazily created shared instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    //单例
    private static ChangeScene _instance;
    public static ChangeScene instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
                _instance = new ChangeScene();
            return _instance;
        }
    }
    public void OnClick(int index)
    {
		// The load runs asynchronously, so the current scene keeps running until the new one is
		// ready.
		SceneManager.LoadSceneAsync(index);
	}
	
}
