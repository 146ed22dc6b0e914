using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of the scene controllers; announces the entered scene to the JobWorker hook.
/// </summary>
public class BaseController : MonoBehaviour
{
    protected virtual void Start()
    {
        if (JobWorker.instance != null && JobWorker.instance.onEnterScene != null)
        {
            JobWorker.instance.onEnterScene(SceneManager.GetActiveScene().name);
        }
    }
}
