/*
 * Plays clips on this GameObject's AudioSource after set delays and shows icon only while it
 * plays. Start queues three opening clips at 1, 5 and 10 seconds, while greatStrike and newEnemies
 * each queue one after half a second.
 */
using UnityEngine;
using System.Collections;

public class RadioManager : MonoBehaviour {
	
	public AudioClip[] startingClip;
	public AudioClip baseHitClip;
	public AudioClip bravoClip;
	public AudioClip[] alertClip;
	public AudioClip[] randomClip;
	AudioSource radio;
	public GameObject icon;
	
	// Use this for initialization
	void Start () {
		icon.SetActive(false);
		radio = this.GetComponent<AudioSource>();
		StartCoroutine(startingSequence(startingClip[0], 1));
		StartCoroutine(startingSequence(startingClip[1], 5));
		StartCoroutine(startingSequence(startingClip[2], 10));
	}
	
	IEnumerator startingSequence(AudioClip ac, float f){
		yield return new WaitForSeconds(f);
		// All clips share one source, so a clip that starts cuts off any clip still playing.
		radio.clip = ac;
		radio.Play();
	}	
	
	public void greatStrike(){
		StartCoroutine(startingSequence(bravoClip, 0.5f));
	}
	
	public void newEnemies(){
		int i = Random.Range(0,alertClip.Length);
		StartCoroutine(startingSequence(alertClip[i], 0.5f));
	}
	
	void FixedUpdate(){
		if(radio.isPlaying){
			icon.SetActive(true);
		}else{
			icon.SetActive(false);		
		}
	}
}
