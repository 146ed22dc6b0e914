/*
 * Picks a scroll position once: top for current levels 0–8, bottom for 9–15. Other levels leave
 * the scrollbar where it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScrollbar : MonoBehaviour
{
    public Scrollbar levelScrollbar;
    int level;

    bool isScrollbarTop;
    bool isScorllbarbottom;

    void Start()
    {
        level = Prefs.currentLevel;
        if (level >= 0 && level <= 8)
        {
            isScrollbarTop = true;
        }
        if (level >= 9 && level <= 15)
        {
            isScorllbarbottom = true;
        }
    }

    void Update()
    {
        // Each flag is cleared after use, so the value is forced on one frame only and later user
        // scrolling is kept.
        if (isScrollbarTop)
        {
            levelScrollbar.value = 1.0f;
            isScrollbarTop = false;
        }
        if (isScorllbarbottom)
        {
            levelScrollbar.value = 0.0f;
            isScorllbarbottom = false;
        }
    }

}
