/*
 * Holds one music source that outlives scene loads and starts it only when idle.
 */
using UnityEngine;

public class Musicplayer : MonoBehaviour
{
    public AudioSource mainmusic;

    

    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        mainmusic =GetComponent<AudioSource>();
    }
    

    public void Playmusic()
    {
        // Keeps a scene reload from restarting the track.
        if(mainmusic.isPlaying) {return;}
        mainmusic.Play();
    }

    void stopmusic()
    {
        mainmusic.Stop();
    }
}
