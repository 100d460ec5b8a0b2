/*
 * Quit button that hands control to the Android plugin's finish screen.
 */
using UnityEngine;

public class ClickQuit : MonoBehaviour {

    void Start () {
    }

    void OnClick () {
		ExchangerPluginAndroid.ShowFinishScreen(false, false);
    }
}
