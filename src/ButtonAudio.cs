/*
 * Plays the shared click sound when this object's Button is clicked or its Toggle is switched on.
 * Start hooks up whichever of the two it finds, preferring the Button.
 */
using UnityEngine;
using ClientLogic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonAudio : MonoBehaviour {
    private Button myButton;
    private Toggle myToggle;

    void Start () {
        myButton = GetComponent<Button>();

        if (myButton != null)
        {
            // When a Button is present, the Toggle is never looked up, so an object with both
            // plays only on clicks.
            myButton.onClick.AddListener(OnBtnClick);
        }
        else
        {
            myToggle = GetComponent<Toggle>();
            // With neither component present, no listener is added and this script does nothing.
            if (myToggle != null)
            {
                myToggle.onValueChanged.AddListener(OnToggleValueChanged);
            }
        }
    }

    void OnDestroy() {
        
    }

    void OnDisable() {

    }

    private void OnBtnClick()
    {
        PlayAudio();
    }

    private void OnToggleValueChanged(bool toggleOn)
    {
        // Switching the toggle off stays silent; only switching it on plays the click sound.
        if(toggleOn == false)
        {
            return;
        }

        PlayAudio();
    }

    private void PlayAudio()
    {
        Singleton<AudioManager>.getInstance().PlayClickAudio();
    }

}
