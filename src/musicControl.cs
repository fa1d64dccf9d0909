/*
 * Plays a scene's music through child AudioSources and one mixer group: Start takes child 0 as the
 * main track, takes children 1 and 2 as countdown and victory when there are more children, and
 * applies the stored MUSIC setting. Victory stops the main track, plays once, then switches to a
 * looping clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class musicControl : MonoBehaviour
{


    private AudioSource cuentaAtras;
    private AudioSource mainMusic;
    private AudioSource victory;
    public AudioMixerGroup mixer;
    public AudioClip victoriaLoop;
    public AudioClip musicNormal;
    public AudioClip musicCandy;

    // Start is called before the first frame update
    void Start()
    {
        mainMusic = transform.GetChild(0).GetComponent<AudioSource>();
        // With only one child, cuentaAtras and victory stay null.
        if(transform.childCount>1){
            cuentaAtras = transform.GetChild(1).GetComponent<AudioSource>();
            victory = transform.GetChild(2).GetComponent<AudioSource>();
        }
        // PlayerPrefs returns 0 for a missing key, so music starts audible.
        mutar(PlayerPrefs.GetInt("MUSIC"));

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void repCuentaAtras(){
        cuentaAtras.Play();
    }

    public void repMainMusic(){
        mainMusic.Play();
    }

    public void repVictoria(){
        mainMusic.Stop();
        victory.Play();
        StartCoroutine(cambiarMusica());
    }

    IEnumerator cambiarMusica(){
        // After 3.199 s the same source gets victoriaLoop and restarts with looping on.
        yield return new WaitForSeconds(3.199f);
        victory.clip = victoriaLoop;
        victory.Play();
        victory.loop = true;
    }

    // m=0--> musica     m=1 --> silencio
    public void mutar(int m){
        if(m==0){
            // The exposed "volume" parameter is in decibels: 0 keeps full level and -80 is near
            // silence. Any m other than 0 mutes.
            mixer.audioMixer.SetFloat("volume",0);
        }else{
            mixer.audioMixer.SetFloat("volume",-80);
        }
    }

    // c=0 -> Normal
    // c=1 -> Silencio
    // c=2 -> Caramelo
    public void setMusic(int c){
        // Only 2 selects the candy clip; every other value uses the normal clip, which is heard on
        // the next Play.
        if(c == 2){
            mainMusic.clip = musicCandy;
        }else{
            mainMusic.clip = musicNormal;
        }
    }
}
