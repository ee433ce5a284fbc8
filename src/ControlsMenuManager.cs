/*
 * Toggles a controls menu on each SwitchVisibility call and plays a player speech phrase when the
 * menu opens. The first opening always speaks; later openings speak only if the previous phrase
 * has ended, so quick toggling does not stack phrases.
 */
using UnityEngine;

public class ControlsMenuManager : MonoBehaviour
{
    [SerializeField] private GameObject controlsMenu;

    private bool isFirstPlay = true;
    private bool isMenuShowed;
    
    public void SwitchVisibility()
    {
        if (!isMenuShowed)
        {
            controlsMenu.SetActive(true);
            isMenuShowed = true;

            PlaySpeechSound();
        }
        else
        {
            controlsMenu.SetActive(false);
            isMenuShowed = false;
        }
    }

    void PlaySpeechSound()
    {
        if (isFirstPlay)
        {
            AudioManager.Instance.PlayPlayerPhrase();
            isFirstPlay = false;
        }
        else
        {
            if (AudioManager.Instance.IsPhrasePlayingEnded) AudioManager.Instance.PlayPlayerPhrase();
        }
    }
}
