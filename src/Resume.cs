using UnityEngine;

public class Resume : MonoBehaviour {
	public  GUITexture resume;
	public Texture2D[]  resume_tex;
	public GameObject pauseMenu;
	public AudioClip click;
	public GameObject hbreak;
	public GameObject Pousebutton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			foreach (Touch touch in Input.touches) {
		if (Input.touchCount > 0) {
			if (touch.phase == TouchPhase.Began) {
				if (resume.HitTest (touch.position))
				{
					
					resume.texture=resume_tex[1];
					if(Sound.is_Sound_On) audio.PlayOneShot(click);
					// Unpausing restores normal time before the menu hides and the hbreak and
					// pause buttons return.
					Time.timeScale=1;
					pauseMenu.active=false;
					hbreak.active=true;
					Pousebutton.active=true;
					// The truck plays through PlayMusic and the camera through MusicMenu; Find throws
					// if either object is absent from the scene.
					GameObject.Find("truck").SendMessage("PlayMusic");
					GameObject.Find("GameCamera").SendMessage("MusicMenu");
					// Cleared last so the pause button sees the game as running.
					PauseButton.ispaues=false;
				}
			}
			if(touch.phase == TouchPhase.Ended)
		{
			resume.texture=resume_tex[0];
		}
		}
		
		}
	}
}
