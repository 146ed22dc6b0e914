/*
 * Routes home-screen button indices: 0 loads scene 1, and 1 shows the settings dialog in place of
 * the current one.
 */
using UnityEngine;

public class HomeController : BaseController {

    private const int PLAY = 0;
    private const int SETTINGS = 1;

    public void OnClick(int index) {
        switch (index) {
            case PLAY: CUtils.LoadScene(1, false); break;
            case SETTINGS: DialogController.instance.ShowDialog(DialogType.Settings, DialogShow.REPLACE_CURRENT); break;
        }
        // The click sound plays for every index, including ones that match no case.
        Sound.instance.PlayButton(Sound.Button.Default);
    }
}
