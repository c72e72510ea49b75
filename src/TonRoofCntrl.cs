/*
 * Lowers a roof object once the player's head comes within 36 units, playing its sound on first
 * approach. It halts the roof when its local height reaches 18.8, swapping that sound for a beep
 * and setting the "Dust" animation trigger.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class TonRoofCntrl : MonoBehaviour {
    FirstPersonController playerController;
    Transform playerPos;
    Animator anim;

    AudioSource audio;
    public AudioClip beep;

    float playerDist;
    public float speed;

    bool fallen;
    bool stop;


	// Use this for initialization
	void Start () {
        audio = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        playerPos = GameObject.Find("PlayerHead").GetComponent<Transform>();
        playerController = GameObject.Find("Player").GetComponent<FirstPersonController>();

        // Scales the inspector speed by the player's run speed over 10, so a run speed of 10
        // leaves it unchanged and 20 doubles it.
        speed = speed * (playerController.m_RunSpeed / 10);

    }
	
    void Update() {
        playerDist = Vector3.Distance(playerPos.position, transform.position);
        if (playerDist < 36) {
            if (fallen == false) {
                audio.Play();
                fallen = true;
            }
            transform.Translate((Vector3.down) * Time.deltaTime * speed);
            if (transform.localPosition.y <= 18.8) {
                // The stop flag limits the beep to one play, but the trigger and zero speed are
                // set again every frame while the player stays in range.
                if (stop == false) {
                    audio.Stop();
                    audio.PlayOneShot(beep);
                }
                anim.SetTrigger("Dust");
                speed = 0;
                stop = true;
            }
        }
    }
}
