/*
 * Reloads the current level when its on-screen button is touched, showing the pressed texture and
 * playing a click if sound is on.
 */
using UnityEngine;

public class Replay : MonoBehaviour {
	public  GUITexture replay;
	public Texture2D[]  replay_tex;
	public  static  bool    is_restart=false;
	public AudioClip click;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			foreach (Touch touch in Input.touches) {
		if (Input.touchCount > 0) {
			if (touch.phase == TouchPhase.Began) {
				if (replay.HitTest (touch.position))
				{
					
					// replay_tex needs at least two entries: index 1 is shown while pressed, and
					// index 0 when the touch ends.
					replay.texture=replay_tex[1];
					if(Sound.is_Sound_On) audio.PlayOneShot(click);
					Application.LoadLevel(Application.loadedLevel);
					// The flag is static, so it is still set when the reloaded scene starts.
					is_restart=true;
					// A steering preference of 1 enables the touch steering component, 0 disables
					// it, and any other value leaves it unchanged.
					if(PlayerPrefs.GetInt("steering")==1)
						(GetComponent(typeof(dumpertuchsteering)) as dumpertuchsteering).enabled=true;
					if(PlayerPrefs.GetInt("steering")==0)
						(GetComponent(typeof(dumpertuchsteering)) as dumpertuchsteering).enabled=false;
				}
			}
			if(touch.phase == TouchPhase.Ended)
		{
			replay.texture=replay_tex[0];
		}
		}
		
		}
	}
}
