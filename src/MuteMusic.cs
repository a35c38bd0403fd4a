/*
 * Flips a static mute flag on click, then on click or enable disables or enables music through
 * SoundManager.obj and shows the matching sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteMusic : MonoBehaviour {
    public Image thisImage;
    public Sprite muteTex;
    public Sprite unMuteTex;
    
    /// <summary>
    /// Static, so every instance shares one state that survives disabling.
    /// </summary>
    public static bool IsMute = false;
    
	public void OnClick()
    {
        IsMute = !IsMute;
        updateMusicStatus();
    }
    
    void OnEnable()
    {
        thisImage = GetComponent<Image>();
        updateMusicStatus();
    }

    void updateMusicStatus()
    {
        if(IsMute)
        {
            SoundManager.obj.DisableMusic();
            thisImage.overrideSprite = muteTex;
        }
        else
        {
            SoundManager.obj.EnableMusic();
            thisImage.overrideSprite = unMuteTex;
        }
    }
}
