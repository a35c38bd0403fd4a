/*
 * Click flips a static mute flag; on click or enable, sounds are disabled or enabled through
 * SoundManager.obj and the image shows the mute or unmute sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteSounds : MonoBehaviour {

	public Image thisImage;
    public Sprite muteTex;
    public Sprite unMuteTex;
    
    public static bool IsMute = false;
    
    public void OnClick()
    {
        IsMute = !IsMute;
        updateSoundsStatus();
    }
    
    void OnEnable()
    {
        // Overwrites any Inspector-assigned image with this object's own Image before updating.
        thisImage = GetComponent<Image>();
        updateSoundsStatus();
    }

    void updateSoundsStatus()
    {
        if(IsMute)
        {
            SoundManager.obj.DisableSounds();
            thisImage.overrideSprite = muteTex;
        }
        else
        {
            SoundManager.obj.EnableSounds();
            thisImage.overrideSprite = unMuteTex;
        }
    }
}
