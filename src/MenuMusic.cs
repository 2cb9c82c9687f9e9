/*
 * Plays this object's audio at start if sound is on. StopMusic halts it when PauseButton sends
 * that message.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour
{
    public virtual void Start()
    {
        MusicMenu();
    }

    public virtual void Update()
    {
    }

    public virtual void MusicMenu()
    {
        if (Sound.is_Sound_On == true)
        {
            audio.Play();
        }
    }

    public virtual void StopMusic()
    {
        audio.Stop();
    }

    public virtual void Main()
    {
    }
}
