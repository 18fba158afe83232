/*
 * Drives a chaser that follows the player and, on game over, closes in and plays a shooting
 * animation with a camera flash and sound. Each frame Update reads MainScript's gameState and
 * game_over, moves this object's parent toward a point set by the player's position, and sets
 * _AnimState, which ManageAnimations turns into a cross-faded clip. StartShoot and StopClick run
 * through Invoke to switch the flash plane, audio source and flash animation on and off. toggle
 * limits StartShoot to one scheduling per game over and is cleared while the game runs.
 */
using UnityEngine;
using System.Collections;

public class BullBehind : MonoBehaviour {


    public float paparazziXPos;
    public Animation flashAnim;
    private MeshRenderer flashPlain;
    public AudioSource _audioSource;
    public AnimationClip _flashClip;
    public AnimState _AnimState;


    private MainScript mainScript;
    private GameObject player;
    private Vector3 offset;
    private float backDistance;
    private Vector3 oldNormal;
    public bool isZombieVisible;
    public bool hit;
    private MovementScript playerControllerScript;
    private Animation BullAnim;
    private Transform BullTrans;
    private Vector3 velocity;
    public bool ReadyToJump;
    public bool toggle;
    public float backOffset;
    private float JumpHeight = 6f;
   
    private void Awake()
    {

        // Cached in Awake so the transform is ready before Start and Update use it.
        BullTrans = transform;
    }
    void Start()
    {
        // Audio starts muted; only StartShoot can unmute it, following the sound preference.
        _audioSource.mute = true;
        backDistance = 5f;
        isZombieVisible = true;
        player = GameObject.Find("MainPlayer");
        BullAnim = BullTrans.GetComponent<Animation>();
        playerControllerScript = player.GetComponent<MovementScript>();
        mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
        flashPlain = flashAnim.transform.GetComponent<MeshRenderer>();
    }

    void Update()
    {
        if (mainScript.gameState == GameState.BullIncoming)
        {

            flashPlain.enabled = true;
            _audioSource.mute = true;
            flashAnim.Play(_flashClip.name);
            // This runs every frame of BullIncoming, so StopClick calls keep arriving one second
            // behind, and the flash goes off about a second after the state ends.
            Invoke("StopClick", 1f);
            _AnimState = AnimState.Run;
            ManageAnimations();

            // The Lerp factor 0.3 * deltaTime closes that fraction of the z gap per frame; at 60
            // fps that is 0.005 of the gap, while x and y stay put.
            BullTrans.parent.position = Vector3.Lerp(BullTrans.parent.position, new Vector3(BullTrans.parent.position.x, BullTrans.parent.position.y, player.transform.position.z), 0.3f * Time.deltaTime);
        }
        if (mainScript.gameState == GameState.GameRunning && !mainScript.game_over)
        {
            toggle = false;
            if (_AnimState == AnimState.None)
            {
                _AnimState = AnimState.Run;
            }
            if (Vector3.Distance(player.transform.position, BullTrans.position) < 18)
            {
                _AnimState = AnimState.Run;
            }
            ManageAnimations(); 

            // Moves at most 30 units per second toward a point 18 units behind the player on z at
            // height 0; at deltaTime 0.02 a step is at most 0.6 units.
            BullTrans.parent.position = Vector3.MoveTowards(BullTrans.parent.position, new Vector3(player.transform.position.x, 0, player.transform.position.z - 18), 30 * Time.deltaTime);
        }

        if (mainScript.game_over)
        {
            ManageAnimations();
            // Eases toward 5 units behind the player, closing deltaTime of the remaining gap each
            // frame, about a sixtieth at 60 fps.
            BullTrans.parent.position = Vector3.Lerp(BullTrans.parent.position,new Vector3(player.transform.position.x, BullTrans.parent.position.y, player.transform.position.z-5), 1 * Time.deltaTime);
            // The GameRunning branch resets toggle, so each new game over schedules StartShoot
            // once.
            if(toggle == false)
            {
                _AnimState = AnimState.Run;

                Invoke("StartShoot", 1f);

                toggle = true;
            }
		}
	}

    private void StartShoot()
    {
        _audioSource.mute = true;
        // GetInt returns 0 for a missing key, so an unset preference keeps the sound muted; any
        // nonzero value unmutes it.
        if (PlayerPrefs.GetInt("SoundSetting") == 0)
        {
            _audioSource.mute = true;
        }
        else
        {
            _audioSource.mute = false;
        }
        _AnimState = AnimState.Shoot;

        ManageAnimations();

        flashPlain.enabled = true;
        _audioSource.enabled = true;
        flashAnim.enabled = true;

        flashAnim.Play(_flashClip.name);

        // The flash, sound and flash animation are switched off 3 s after the shot starts.
        Invoke("StopClick", 3f);
    }


    void StopClick()
    {
        flashPlain.enabled = false;
        _audioSource.enabled = false;
    flashAnim.enabled = false;
    }




    IEnumerator ChangeVelocity()
    {
        yield return new WaitForSeconds(3f);
        hit = false;
    }
    public void MoveBull()
    {
        hit = true;
    }
    IEnumerator ResetAnimation(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        _AnimState = AnimState.None;

    }
    /// <summary>
    /// AnimState.None falls to the default case, leaving whichever clip is playing untouched.
    /// </summary>
    void ManageAnimations()
    {
        switch (_AnimState)
        {

            case AnimState.Run:
                PlayRunAnim();
                break;
            case AnimState.Shoot:
                PlayShootAnim();
                break;
            default:
                break;
        }

    }
    void PlayShootAnim()
    {
        BullAnim.CrossFade("Shoot");
    }
    void PlayRunAnim()
    {
        BullAnim.CrossFade("Run");
    }

}
