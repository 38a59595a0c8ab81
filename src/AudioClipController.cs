/*
 * Plays one of three assigned clips through the AudioSource on this GameObject. Each public method
 * swaps that source's clip and restarts playback, so a new request cuts off any clip still
 * playing.
 */
using UnityEngine;


public class AudioClipController : MonoBehaviour {

	public AudioClip misionFail;
    public AudioClip completeMission;
    public AudioClip buttonAudioClip;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void missionFailAudio()
    {
		// Requires an AudioSource on the same GameObject; without one GetComponent returns null
		// and the assignment throws.
		this.gameObject.GetComponent<AudioSource>().clip = misionFail;
		this.gameObject.GetComponent<AudioSource>().Play();
    }
    
    public void completeAudio()
    {
		this.gameObject.GetComponent<AudioSource>().clip = completeMission;
		this.gameObject.GetComponent<AudioSource>().Play();	
		
	}

    public void buttonAudio()
    {
        this.gameObject.GetComponent<AudioSource>().clip = buttonAudioClip;
        this.gameObject.GetComponent<AudioSource>().Play();
    }

}
