/*
 * Handles popup banners: plays a popup sound on start when sound is on, and has methods that hide
 * the banner or open the completion popup.
 */
using UnityEngine;

public class banner_animation : MonoBehaviour {
	
	void Start () {
        // Objects tagged push make no sound.
        if (game_controller.current.sound && tag!="push")
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.popup[0]);
        }

    }
	

	void Update () {
       
	}

    
    public void hideReadyGo()
    {
        GamePlay.Instance.GameStatus = GameState.Tutorial;
        gameObject.SetActive(false);
    }
    public void hideBaner()
    {
        gameObject.SetActive(false);
    }
    void showmenucomplete()
    {
        GamePlay.Instance.showpopupComplete();
    }

	public void stopanimation(){
		this.GetComponent<Animator>().enabled=false;
	}
}
