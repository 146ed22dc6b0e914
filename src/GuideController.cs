/*
 * Finds guides in the scene by type and shows them or marks them done; Show and Done refresh the
 * list with a scene search on each call.
 */
using UnityEngine;

public class GuideController : MonoBehaviour
{
    public static GuideController instance;
    Guide[] guides;

    void Awake()
    {
        instance = this;
    }

    void UpdateList()
    {
        guides = FindObjectsOfType<Guide>();
    }

	public void Show(Guide.Type type)
	{
        UpdateList();

        foreach (Guide guide in guides)
        {
            if (type == guide.type)
            {
                guide.Show();
            }
        }
	}

    public bool IsShowing( Guide.Type type )
    {
        // Uses the list from the last Show or Done, so it reports false before either runs and
        // checks only the first guide of that type.
        if (guides == null)
        {
            return false;
        }
        foreach (Guide guide in guides)
        {
            if (type == guide.type)
            {
                return guide.content.activeSelf;
            }
        }
        return false;
    }

    public void Done(Guide.Type type)
    {
        UpdateList();

        foreach (Guide guide in guides)
        {
            if (type == guide.type)
            {
                guide.Done();
            }
        }
    }
}
