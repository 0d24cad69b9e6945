/*
 * Flips a UI gear between drive and reverse on each OnMouseDownEvent call, keeping forward equal
 * to isGearD and swapping the Image sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearChange : MonoBehaviour {

    public Sprite GearD;
    public Sprite GearR;
    public bool forward = true;
    public bool isGearD = true;
 
    public void OnMouseDownEvent()
    {
        print("change");
        if (isGearD)
        {
            print("R");
            isGearD = false;
            forward = false;
            gameObject.GetComponent<Image>().sprite = GearR;
        }
        else
        {
            isGearD = true;
            forward = true;
            gameObject.GetComponent<Image>().sprite = GearD;
        
        }
    }
    public void ButtonSound(AudioClip audio)
    {
        // Needs a camera tagged MainCamera that carries an audio source.
        Camera.main.audio.PlayOneShot(audio);
    }
}
