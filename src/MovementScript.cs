/*
 * Drives the runner character: it reads swipes from the game manager's SwipeScript to change
 * between three lanes, jump and roll, moves a CharacterController forward under its own gravity,
 * and plays the animation clip matching the playerAnimation state. While MainScript reports the
 * game as running, Update does lane movement, slope and jetpack handling, distance scoring,
 * controller motion and animation, in that order. Collision callbacks turn obstacles into triggers
 * so the player passes through them, take away health, start game over, and apply coins and
 * power-ups. State shared with MainScript and counters on ScoreManager connect this component to
 * the rest of the game, and many timed effects are scheduled with Invoke by method name.
 */
using UnityEngine;
using System.Collections;
using System;

public class MovementScript : MonoBehaviour
{

    public static event EventManager.PlayerHitEvent OnPlayerHit;

    public static event EventManager.DeactivateObj OnObjectDeactive;

    public GameObject TopArrow;
    public GameObject BottomArrow;
    public GameObject LeftArrow;
    public GameObject RightArrow;
    public GameObject CompleteLabel;

    /// <summary>
    /// X positions of the three lanes, indexed by playerLane: 0 is left at -5, 1 is the middle at
    /// 0.6 and 2 is right at 5.
    /// </summary>
    private float[] _changePlayerPosX = new float[] { -5, 0.6f, 5 };

    public GameObject PFXCoin;
    public Common_Script CommonScriptRef;
    public GameObject GamePlay_HUD;
    public bool ObstacleHit = false;
    public GameObject Shadow;
    public Material DefaultMat;
    public Material TransparentMat;
    public Material DefaultOrnamentMat;
    public Renderer[] OrnamentMat;
    public bool IsSuperSneaker = false;
    /// <summary>
    /// Speed to return to when a power-up ends; ResetPlayer copies it back into speed.
    /// NonSerialized keeps a saved inspector value from replacing it, and Start sets it from speed.
    /// </summary>
    [System.NonSerialized]
    public float TempSpeed = 0;
    public bool isMagnet = false;
    public GameObject Game_Over_HUD;
    public GameObject Game_Play_HUD;
    public bool isHillStart = false;
    public bool isDownHillStart = false;
    public Vector3 offsetUphill = Vector3.zero;

    /// <summary>
    /// Set from controller.isGrounded on each UseCharacterController call and exposed read-only
    /// through IsGrounded.
    /// </summary>
    private bool _IsGrounded;
    /// <summary>
    /// Set by a down swipe that starts a roll and cleared by Update once the animation returns to
    /// None, which makes the random turn-back check run once per roll.
    /// </summary>
    private bool _PlayerRolled;
    public bool IsGrounded { get { return _IsGrounded; } }

    //bool
    private bool IsPlayerVisible = false;
    /// <summary>
    /// Gates rolling and the step animations. In tutorial runs it starts false and the tutorial
    /// trigger tags switch it on and off.
    /// </summary>
    private bool allowRoll = false;
    private bool riding = false;
    private bool waving = false;
    private bool isOpenArms = false;

    // public variables
    public float jumpHeight = 8.0f;
	public float gravity = 10.0f;
	public Vector3 moveDirection = Vector3.zero;

    public AnimationClip[] _animationClip = new AnimationClip[10];
    public float runAnimSpeed = 1.25f;
    public float jumpAnimSpeed = 0.9f;
    public float hitAnimSpeed = 1.3f;
    public float rollAnimSpeed = 0.5f;
    public float stepAnimSpeed = 1.0f;
    public float deathAnimSpeedOne = 1.0f;
    public float deathAnimSpeedTwo = 1.0f;

    private Vector3 camRefVelocity = Vector3.zero;

    public LayerMask layerMask;

    private SmoothFollow2CS smoothFollow2CS;

    private Vector3 laneChangeVelocity = Vector3.zero;
    private ScoreManager scoreManager;
    /// <summary>
    /// Used as the SmoothDamp time factor for lane changes. The smooth time is SwipeSpeed *
    /// deltaTime, about 0.083 s at 60 fps.
    /// </summary>
    private float SwipeSpeed = 5;
    private PurchaseStoreScript purchaseStoreScriptRef;
    private GameObject playerMesh;
    private SwipeScript swipeScript;
    private CreateScript createScript;

	public Material [] playerMaterial;
	
	/// <summary>
	/// Current lane index, kept within 0..2 by the swipe checks; the player starts in lane 1, the
	/// middle.
	/// </summary>
	public int playerLane = 1;
    public float speed = 6.0f;
    /// <summary>
    /// Multiplier on forward speed while grounded. Obstacle hits in the tutorial race set it to
    /// -0.8, which pushes the player backwards until Resetdirection sets it back to 1.
    /// </summary>
    public float direction = 1.0f;


    private CharacterController controller;
    public bool isRoll = false;
    public bool isJumping = false;

    private GameObject gameMngr;
    public PlayerAnimation playerAnimation = PlayerAnimation.None;
    private Transform _character;
    /// <summary>
    /// Index of the jump clip in _animationClip, chosen at random from 1 to 3 on each jump and
    /// forced to 3 on a tunnel roof hit.
    /// </summary>
    private int jumpAnimIdx = 0;

    public bool useSwipe = false;

    private Transform _camFocusPoint;
    public bool tunnelEnter = false;
    private Vector3 pointPos;
    public RaycastHit raycastHit;
    private bool shiftPlayerPoint;
    private MainScript mainScript;
    private Transform dummyBullTranform = null;
    private Transform myTransform;
    private Transform bullObjTransform;
    private Transform cameraGO;
    private Audiomanager audiomanager;
    /// <summary>
    /// Inspector jump height, saved in Start; slope handling and DeactivePogoStick compute
    /// jumpHeight from this base.
    /// </summary>
    private float _TempHeight = 0;

    //DAILY QUEST OBJECTS
    private int indexforDailyCharArray = 0;
    private GameObject DailyChallenge;
    private UILabel DailyChallengeLabel;
    private ManageDailyMissions ManageDailyMissionRef;
    private GameObject TempCollider;
    public static string RewardItem;

    private MissionManager MissionManagerRef;
    private string SelectedPlayerName;
    public GameObject Character;
    public GameObject Goggles;
    private FBDataInitializeScript fbinitObj;
    public UILabel InGameMissionCounter;

    private bool IsLeftSwipeDone = false;
    private bool IsRightSwipeDone = false;
    private bool IsDownSwipeDone = false;
    private bool IsJumpSwipeDone = false;
    private bool JumpAllow ;
    /// <summary>
    /// Lane changes in each direction are allowed only while these are true. Tutorial trigger tags
    /// set them to force a given swipe.
    /// </summary>
    private bool canChangeTo_LeftLane;
    private bool canChangeTo_RightLane;

    /// <summary>
    /// Caches component references, sets the starting speed, lane and materials, and locks lane
    /// changes during the tutorial. Everything Update needs is looked up here, so Update assumes
    /// Start has run.
    /// </summary>
    void Start()
    {
        _character = Character.transform;
        fbinitObj = GameObject.Find("fbInitializeGO").GetComponent<FBDataInitializeScript>();
        myTransform = transform;
        // Started by name, so it can also be stopped by name. After 0.75 s it enables roll and
        // jump only if the tutorial is already finished.
        StartCoroutine("CheckForTutorial", 0.75f);
        TempSpeed = speed;
        // Inverts the inspector mask, so the slope raycast hits every layer except the ones
        // selected in the inspector.
        layerMask = ~layerMask;
        SwipeSpeed = 5;
        playerLane = 1;
        controller = this.GetComponent<CharacterController>();
        gameMngr = GameObject.Find("GameManager");
        scoreManager = gameMngr.GetComponent<ScoreManager>();
        swipeScript = gameMngr.GetComponent<SwipeScript>();
        createScript = gameMngr.GetComponent<CreateScript>();
        purchaseStoreScriptRef = gameMngr.GetComponent<PurchaseStoreScript>();
        MissionManagerRef = gameMngr.GetComponent<MissionManager>();
        mainScript = gameMngr.GetComponent<MainScript>();
        cameraGO = GameObject.Find("CameraGO").transform ;
        smoothFollow2CS = cameraGO.gameObject.GetComponent<SmoothFollow2CS>();
        audiomanager = cameraGO.FindChild("AudioManager").GetComponent<Audiomanager>();
        ManageDailyMissionRef = gameMngr.GetComponent<ManageDailyMissions>();
        SelectedCharacter(mainScript.GetSelectedCharacter);
        playerAnimation = PlayerAnimation.None;
        isJumping = false;
        tunnelEnter = false;
        _camFocusPoint = myTransform.FindChild("Point");
        pointPos = _camFocusPoint.localPosition;
        shiftPlayerPoint = false;
        PlayerPrefs.SetInt("Session1",1);
        _TempHeight = jumpHeight;
        DefaultMat = playerMesh.GetComponent<Renderer>().material;

        // A value of 0 means the tutorial is still running, so lane changes stay locked until a
        // tutorial trigger opens them. Cash play always unlocks both directions, whatever the
        // tutorial flag says.
        if (mainScript.EnableTutoruial==0)
        {
            canChangeTo_LeftLane = false;
            canChangeTo_RightLane = false;
        }
        else
        {
            canChangeTo_LeftLane =true;
            canChangeTo_RightLane =true;
        }
        if (mainScript.gameType == GameType.CashPlay)
        {
            canChangeTo_LeftLane = true;
            canChangeTo_RightLane = true;
        }


    }

    /// <summary>
    /// Delayed check that enables rolling and jumping for players who have already finished the
    /// tutorial. Tutorial players get them only from the trigger tags in OnTriggerEnter.
    /// </summary>
    IEnumerator CheckForTutorial(float waitTime)
    {
          yield return new WaitForSeconds(waitTime);
          if (mainScript.EnableTutoruial == 1)
          {
              allowRoll = true;
              JumpAllow = true;
          }
    }

    /// <summary>
    /// Assigns the second child of Character as the body mesh and gives it the character's
    /// material; index 0, 1 and 2 map to TYAGA, T_RAWW and LK_JR, as in GetMat. For any other name
    /// playerMesh stays unset.
    /// </summary>
    public void SelectedCharacter(CharactersName CharName)
    {
		switch (CharName) 
		{
			case CharactersName.TYAGA:
				playerMesh = Character.transform.GetChild(1).gameObject;
				playerMesh.GetComponent<Renderer>().material = playerMaterial[0];
                Goggles.SetActive(false);
				break;
			case CharactersName.T_RAWW:
                    playerMesh = Character.transform.GetChild(1).gameObject;
                    playerMesh.GetComponent<Renderer>().material = playerMaterial[1];
                    Goggles.SetActive(true);
				break;
			case CharactersName.LK_JR:
                    playerMesh = Character.transform.GetChild(1).gameObject;
                    playerMesh.GetComponent<Renderer>().material = playerMaterial[2];
                    Goggles.SetActive(true);
				break;
		}
    }

    private void DeactiveGamePlayHUD()
    {
        GamePlay_HUD.SetActive(false);
    }
    private void AllowContols()
    {
        IsPlayerVisible = true ;
    }

    /// <summary>
    /// Unity calls this when any camera starts rendering the object. Input is flagged as allowed
    /// 0.8 s later, and the string passed to Invoke must match the method name exactly.
    /// </summary>
    private void OnBecameVisible()
    {
        Invoke("AllowContols", 0.8f);
    }

    /// <summary>
    /// Per-frame driver. It plays the dance while the bull is incoming, runs the whole movement
    /// pipeline while the game is running, and when game over comes while the player is airborne it
    /// plays a scripted fall with the camera following.
    /// </summary>
    void Update()
    {
       
       
        if (mainScript.gameState == GameState.BullIncoming)
        {
            playerAnimation = PlayerAnimation.Dance;
            ManageAnimations();
 
        }

        if (mainScript.gameState == GameState.GameRunning && mainScript.game_over == false)
        {

            MovementBySwipe();
            VaryPlayerSpeedOnPlatforms();

            // Distance counting starts 230 units down the track; at z = 250 the score manager
            // receives 20.
            if (transform.position.z > 230)
            {
                scoreManager.CalculateDistance((transform.position.z - 230));
            }
            UseCharacterController();
            
            // Idle or dance becomes Run again, so once ResetAnimation sets None, running resumes
            // on the next frame.
            if (playerAnimation == PlayerAnimation.None || playerAnimation == PlayerAnimation.Dance)
            {
                playerAnimation = PlayerAnimation.Run;
                bool randomFlag = false;
                // Random.value lies in [0, 1], so the turn-back check below passes about one time
                // in ten after a roll.
                float index = UnityEngine.Random.value;
                if (index < .1f && playerAnimation != PlayerAnimation.TurnBack)
                {
                    randomFlag = true;
                }
                if (_PlayerRolled && randomFlag && allowRoll && playerAnimation!=PlayerAnimation.Roll && playerAnimation!= PlayerAnimation.Jump)
                {
                    randomFlag = false;
                    CallStartTurnAnimation();
                }
                // Cleared whether or not the turn started, so only the first idle frame after a
                // roll gets the chance.
                _PlayerRolled = false;
            }
            ManageAnimations();
            PlayerPositionChange();
        }

        //@@ Change x and y position of character on game over, if simply changed
        if (shiftPlayerPoint)
        {
            if (controller.isGrounded)
            {
                _character.localPosition = new Vector3(0.4f, 0.45f, -1.5f);
            }
            else
            {
                _character.localPosition = new Vector3(0.4f, -3.5f, -1.5f);
            }
        }
        //@@player falling with no animation
        if (mainScript.gameState ==GameState.GameOver && !shiftPlayerPoint && !controller.isGrounded)
        {
            moveDirection = new Vector3(moveDirection.x, moveDirection.y, (2f * speed));
            gravity = 50f;
        
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _character.transform.position + new Vector3(0f, 14f, 2f), 2f * Time.deltaTime);
            Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(55, 0f, 0f), 1f * Time.deltaTime);
        }

    }

    /// <summary>
    /// Runs every frame the game is running, after ManageAnimations. It resets the character's
    /// local position, adding a 0.1 lift only while dummyBullTranform exists and has a parent.
    /// </summary>
    private void PlayerPositionChange()
    { //To change the player point position for when bull id on obstacle
        if (dummyBullTranform != null && dummyBullTranform.parent != null)
        {
            _character.transform.localPosition = new Vector3(0f, 0.1f, 0f);
        }
        else
        {
            _character.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Casts a ray straight down from one unit above the player, up to 100 units, and on a Platform
    /// adjusts jumpHeight by slope and tilts the player to match the surface normal. During a
    /// jetpack state it also holds the player at a fixed height above the hit point.
    /// </summary>
    private void VaryPlayerSpeedOnPlatforms()
    {
        if (Physics.Raycast(myTransform.position + new Vector3(0, 1, 0), -Vector3.up, out raycastHit, 100, layerMask))
        {
            if (raycastHit.collider.gameObject.tag.Equals("Platform"))
            {
                // On flat ground the normal points up and the angle is 90. A surface tilted so its
                // normal leans backwards gives more than 90; for example 95 sets jumpHeight to the
                // base + 7, which is 15 with the default 8.
                float angle = Vector3.Angle(Vector3.forward, raycastHit.normal);
                if (angle > 92)
                {
                    jumpHeight = _TempHeight + 7;
                }
                else if (angle < 79)
                {
                    jumpHeight = _TempHeight - 14;
                }
                else if (IsSuperSneaker)
                {
                    jumpHeight = _TempHeight + 1;
                }
                else
                {
                    jumpHeight = _TempHeight;
                }
                // Aligns the player's up axis with the ground normal, so the character leans with
                // the slope.
                myTransform.up = raycastHit.normal.normalized;
            }

            if (mainScript.playerState == PlayerState.JetPack || mainScript.playerStateTwo == PlayerState.JetPack)
            {
                // Jetpack hover height is 3 units inside tunnels and 19 elsewhere. On hills the
                // player moves toward it at 20 units per second, and on flat ground Lerp closes
                // 1.5 * deltaTime of the gap each frame.
                if (tunnelEnter)
                {
                    myTransform.position = Vector3.MoveTowards(myTransform.position, raycastHit.point + new Vector3(0, 3.0f, 0), 10*Time.deltaTime);
                }
                else if (isHillStart || isDownHillStart)
                {
                    myTransform.position = Vector3.MoveTowards(myTransform.position, raycastHit.point + new Vector3(0, 19, 0), 20 * Time.deltaTime);

                }
                else
                {
                    myTransform.position = Vector3.Lerp(myTransform.position, raycastHit.point + new Vector3(0, 19, 0), 1.5f * Time.deltaTime);
                }

                // Zeroing gravity and vertical velocity keeps UseCharacterController from pulling
                // the player down while hovering.
                gravity = 0.0f;
                moveDirection.y = 0.0f;
            }
        }
    }

    /// <summary>
    /// Consumes one pending swipe per frame and applies it. The swipe is reset to NO_SWIPE before
    /// anything else, so each swipe acts once. Left and right shift playerLane, and down starts a
    /// roll. The player's x position then eases toward the current lane every frame.
    /// </summary>
    private void MovementBySwipe()
    {
        if (swipeScript.swipeDirection == SwipeDirection.RIGHT && canChangeTo_RightLane==true)
        {
            swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
            TempLaneDist = 0;
            // In the right lane (2) a right swipe is consumed but does nothing else.
            if (playerLane < 2)
            {
                if (playerLane == 1)
                {
                    // Records the distance at the moment the player leaves the middle lane. Every
                    // lane change attempt first clears it to 0.
                    TempLaneDist = scoreManager.distance;
                }
                scoreManager.TotalDodgeCount = 1;
                audiomanager.PlaySwipe();
                if ( mainScript.EnableTutoruial == 0 && !IsRightSwipeDone )
                {
                    AddFlurryLog("Tutorial - Right");
                    IsRightSwipeDone = true;
                }
                playerLane = playerLane + 1;
                if ( isJumping == false && allowRoll )
                {
                    if ( (dummyBullTranform == null || dummyBullTranform.parent == null) )
                    {
                        playerAnimation = PlayerAnimation.RightStep;
                        // Step animation returns to idle 0.4 s before the right-step clip ends, so
                        // running blends back in before the clip finishes.
                        StartCoroutine(ResetAnimation(_character.GetComponent<Animation>()[_animationClip[8].name].clip.length - 0.4f));
                    }

                }

            }
        }
        if (swipeScript.swipeDirection == SwipeDirection.LEFT && canChangeTo_LeftLane == true)
        {
            swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
            TempLaneDist = 0;
            // In the left lane (0) a left swipe is consumed and ignored.
            if (playerLane > 0)
            {
                if (playerLane == 1)
                {
                    TempLaneDist = scoreManager.distance;
                }
                scoreManager.TotalDodgeCount = 1;
                audiomanager.PlaySwipe();
                if (mainScript.EnableTutoruial == 0 && !IsLeftSwipeDone)
                {
                    AddFlurryLog("Tutorial - Left");
                    IsLeftSwipeDone = true;
                }
                playerLane = playerLane - 1;
                if (isJumping == false && allowRoll)
                {
                    if ((dummyBullTranform == null || dummyBullTranform.parent == null))
                    {
                        playerAnimation = PlayerAnimation.LeftStep;
                        StartCoroutine(ResetAnimation(_character.GetComponent<Animation>()[_animationClip[9].name].clip.length - 0.4f));
                    }
                }


            }
        }
        if (swipeScript.swipeDirection == SwipeDirection.DOWN )
        {
            swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
            // Roll counters go up on every down swipe, including ones ignored because rolling is
            // not allowed.
            scoreManager.RollsInSingleRun = scoreManager.RollsInSingleRun + 1;
            scoreManager.TotalPlayerRolls = 1;
            if (allowRoll)
            {
                // An airborne down swipe raises gravity to 500, pulling the player to the ground
                // quickly. Landing restores 90 in UseCharacterController.
                if (controller.isGrounded == false)
                {
                    gravity = 500f;
                }
                
                    if (!IsPlayerRidingBull)
                    {
                        audiomanager.PlaySwipe();
                        _PlayerRolled = true;
                        playerAnimation = PlayerAnimation.Roll;
                        // Roll ends 0.3 s after the roll clip finishes.
                        float waitTime = _character.GetComponent<Animation>()[_animationClip[4].name].clip.length+0.3f;
                        StartCoroutine(ResetAnimation(waitTime));
                    }
            }
        }

        // Only x changes. y and z keep their current values, so forward motion and jumps are not
        // affected by the lane change.
        myTransform.position = Vector3.SmoothDamp(myTransform.position, new Vector3(_changePlayerPosX[playerLane], myTransform.position.y, myTransform.position.z), ref laneChangeVelocity, SwipeSpeed * Time.deltaTime);
    }
   
    /// <summary>
    /// Builds the velocity for this frame and moves the controller. When grounded it sets forward
    /// speed, resets gravity and jump height, and starts a jump on an up swipe or the Jump button.
    /// Gravity is then subtracted from vertical velocity and the controller moves by velocity times
    /// deltaTime.
    /// </summary>
    private void UseCharacterController()
    {
        if (controller.isGrounded)
        {
            _IsGrounded = true;
            gravity = 90f;
            // Forward velocity is twice speed times direction; speed 6 gives 12 units per second,
            // and during knockback (direction -0.8) it gives -9.6.
            moveDirection = new Vector3(moveDirection.x, moveDirection.y, (2f * speed * direction));
            // Runs on every grounded frame, so the jump height from slope handling and
            // DeactivePogoStick is replaced here: 25 normally, 35 with the pogo stick.
            if (!IsSuperSneaker)
            {
                jumpHeight = 25f;
            }
            else
            {
                jumpHeight = 35f;
            }
            if (useSwipe)
            {
                if (swipeScript.swipeDirection == SwipeDirection.UP )
                {
                    swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
                    // Jump counters go up on every up swipe, even when JumpAllow blocks the jump
                    // itself.
                    scoreManager.TotalPlayerJumps = 1;
                    scoreManager.JumpsInSingleRun=scoreManager.JumpsInSingleRun+1;
                    if (JumpAllow)
                    {
                        moveDirection.y = jumpHeight;
                        playerAnimation = PlayerAnimation.Jump;
                        // Integer Range excludes the upper bound, so this picks clip 1, 2 or 3.
                        jumpAnimIdx = UnityEngine.Random.Range(1, 4);
                        UnityEngine.Debug.Log("Animation name : " + _character.GetComponent<Animation>()[_animationClip[jumpAnimIdx].name].clip);
                        float waitTime = _character.GetComponent<Animation>()[_animationClip[jumpAnimIdx].name].clip.length;
                        StartCoroutine(ResetAnimation(waitTime));
                        isJumping = true;
                        audiomanager.PlaySwipe();
                    }
                }
            }
            else
            {
                // Keyboard path: it ignores JumpAllow and starts no ResetAnimation, so the jump
                // state ends only when a collision clears it.
                if (UnityEngine.Input.GetButton("Jump"))
                {
                    moveDirection.y = jumpHeight;
                    playerAnimation = PlayerAnimation.Jump;
                    jumpAnimIdx = UnityEngine.Random.Range(1, 4);
                    isJumping = true;
                }
            }
        }
        else
        {
            _IsGrounded = false;
            // Airborne forward speed ignores direction, so knockback only applies while the player
            // is on the ground.
            moveDirection = new Vector3(moveDirection.x, moveDirection.y, (2f * speed));
        }
        // controller.isGrounded reflects this Move call, so the next frame's grounded check
        // depends on the motion applied here.
        moveDirection.y -= this.gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    /// <summary>
    /// Returns to idle after a clip's length has passed. It sets None when rolling is allowed, or
    /// Bounce during the pogo stick, so the pogo bounce loop resumes after each jump or roll. When
    /// rolling is not allowed the old state stays until something else changes it.
    /// </summary>
    IEnumerator ResetAnimation(float waitTime = 0)
    {
        yield return new WaitForSeconds(waitTime);
        if (isOpenArms)      {          isOpenArms = false;            }
        if (allowRoll  && !waving)        {            playerAnimation = PlayerAnimation.None;        }

        if (mainScript.playerState != PlayerState.PogoStick )
        {
            if (allowRoll)
                playerAnimation = PlayerAnimation.None;
        }
        else if (mainScript.playerState == PlayerState.PogoStick)
        {
            playerAnimation = PlayerAnimation.Bounce;
        }
    }

    /// <summary>
    /// Called for each collider the CharacterController touches while moving. It ends jumps,
    /// bounces off tunnel roofs, and decides whether obstacles become pass-through triggers or end
    /// the game.
    /// </summary>
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (playerAnimation == PlayerAnimation.Jump)
        {
            if(hit.collider.tag!= "TunnelRoof")
            playerAnimation = PlayerAnimation.None;
        }
        // Any contact, ground included, clears isJumping, so the coin and lane-step checks treat
        // the player as landed.
        if( isJumping )
        {
            isJumping = false;
        }

        // A roof contact sets vertical velocity to 30 and forces jump clip 3.
        if (hit.collider.tag == "TunnelRoof")
        {
            moveDirection.y = 30;
            jumpAnimIdx = 3;
            playerAnimation = PlayerAnimation.Jump;
        }
        if (hit.collider.gameObject.tag == "Obstacles" && IsBlink || mainScript.playerState == PlayerState.Invincible && hit.collider.gameObject.tag == "Obstacles")
        {
            hit.collider.isTrigger = true;
        }
        // Turning the collider into a trigger lets the player pass through on the next move and
        // sends the hit to OnTriggerEnter, which applies damage; OnTriggerExit makes it solid
        // again.
        if (hit.collider.gameObject.tag == "Obstacle")
        {
            hit.collider.isTrigger = true;
            if (mainScript.IsSaveMe)
            {
                hit.collider.isTrigger = true;
                mainScript.IsSaveMe = false;
            }
            if ((mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible) || IsBlink)
            {
                hit.collider.isTrigger = true;
            }
            else
            {
                // Health is checked only once the tutorial is finished or in cash play. With
                // health 50 the player passes through; at 25 or less the run ends.
                if (mainScript.EnableTutoruial == 1 || mainScript.gameType == GameType.CashPlay)
                {
                    if (scoreManager.playerHealth > 25)
                    {
                        hit.collider.isTrigger = true;
                    }
                    else
                    {
                        mainScript.game_over = true;
                        Audiomanager.Instance.PlayLevelLooseSound();
                        playerAnimation = PlayerAnimation.Fall_GetUp;
                        // Drops the player to y = 0 and moves them back 4 units, clear of the
                        // obstacle.
                        transform.position = new Vector3(transform.position.x, 0, transform.position.z - 4);
                        // Outside cash play, the Save Me panel opens after 3 s; in cash play the
                        // game-over log runs after 1 s.
                        if (!Menu_Click_Manager.isCashPlayStarted)
                        {
                            Invoke("ShowSaveMeHUD", 3f);
                        }
                        else
                        {
                            Invoke("ShowGameOverHUD", 1f);
                        }
                        if (mainScript.IsSaveMe == false)
                        {
                            scoreManager.SaveScores(scoreManager.distance);
                        }
                        // Stops every coroutine running on the CreateScript component.
                        createScript.StopAllCoroutines();
                    }
                }
            }
        }

        if (hit.collider.gameObject.tag == "SlideOb")
        {
            hit.collider.isTrigger = true;
            if (mainScript.IsSaveMe)
            {
                hit.collider.isTrigger = true;
                mainScript.IsSaveMe = false;
            }
            // Sliding obstacles pass harmlessly while invincible, blinking or rolling.
            if ((mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible) || IsBlink)
            {
                hit.collider.isTrigger = true;
            }
            else if (playerAnimation == PlayerAnimation.Roll)
            {
                hit.collider.isTrigger = true;
            }
            else if (playerAnimation != PlayerAnimation.Roll && mainScript.EnableTutoruial == 1 || mainScript.gameType == GameType.CashPlay)
            {
                if (scoreManager.playerHealth > 25)
                {
                    hit.collider.isTrigger = true;
                }
                else
                {
                    mainScript.game_over = true;
                    Audiomanager.Instance.PlayLevelLooseSound();
                    playerAnimation = PlayerAnimation.Fall_GetUp;
                    transform.position = new Vector3(transform.position.x, 0, transform.position.z - 4);
                    NGUIDebug.Log("isCashPlayStarted" + Menu_Click_Manager.isCashPlayStarted);
                    if (!Menu_Click_Manager.isCashPlayStarted)
                    {
                        Invoke("ShowSaveMeHUD", 3f);
                    }
                    else
                    {
                        Invoke("ShowGameOverHUD", 2f);
                    }
                    if (mainScript.IsSaveMe == false)
                    {
                        scoreManager.SaveScores(scoreManager.distance);
                    }
                    createScript.StopAllCoroutines();
                }
            }
        }
        // Layers 15 and 16 always become triggers, so OnTriggerEnter can count jump-overs and
        // roll-unders on them.
        if (hit.collider.gameObject.layer == 15 || hit.collider.gameObject.layer == 16)
        {
            hit.collider.isTrigger = true;
        }
    }
    /// <summary>
    /// Only records an analytics event, and only for cash play.
    /// </summary>
    private void ShowGameOverHUD()
    {
        if (Menu_Click_Manager.isCashPlayStarted)
        {
            AddFlurryLog("PWC - End Screen");
        }
    }

    /// <summary>
    /// Shows the Save Me panel and hides the gameplay HUD 0.01 s later.
    /// </summary>
    void ShowSaveMeHUD()
    {
        HUD_Script.HUD_Instance.SaveMe_Hud.SetActive(true);
        Invoke("DeactiveGamePlayHUD", 0.01f);
    }

	void DeactiveDailyText()
	{
		TempCollider.SetActive (false);
	}

    /// <summary>
    /// Sends an analytics log through AdandIAPManager, skipping it when the manager is null or
    /// destroyed.
    /// </summary>
    public void AddFlurryLog(string log)
    {
        if (AdandIAPManager.manager)
        {
            AdandIAPManager.manager.AddFlurryLog(log);
        }
    }

    /// <summary>
    /// Distance at the last coin pickup, cleared on any trigger exit.
    /// </summary>
    public int TempDist=0;
    public int TempLaneDist=0;
    public bool IsPlayerRidingBull;
    public GameObject powerUpParticle;
    /// <summary>
    /// True while the post-hit blink is running; obstacles then become pass-through, like under
    /// invincibility.
    /// </summary>
    public bool IsBlink = false;

    /// <summary>
    /// Handles every trigger the player enters. Tutorial tags enable or limit the allowed moves,
    /// hill tags set slope flags, obstacles and karts take health, and pickups, power-ups and daily
    /// tokens update the score and player state. Several tags can match one collider, and an
    /// obstacle hit in the tutorial race returns early, skipping the checks below it.
    /// </summary>
    void OnTriggerEnter(Collider _collider)
    {
        //@@TRANSPARENT COLLIDERS FOR TUTORIAL SESSION

        if (_collider.CompareTag("DisableTopArrowFirstTime"))
        {
            TopArrow.SetActive(false);
        }

        if (_collider.CompareTag("DisableTopArrowSecondTime"))
        {
            TopArrow.SetActive(false);
            allowRoll = true;
        }

        if (_collider.gameObject.layer == 16)
        {
            BottomArrow.SetActive(false);
        }

        // Each tutorial tag allows only the move it teaches. Up enables jumping and blocks
        // rolling; down does the opposite; left and right open one lane direction and block both
        // jump and roll.
        if (_collider.CompareTag("TUT-COL-UP"))
        {
            allowRoll = false;
            JumpAllow = true;
            TopArrow.SetActive(true);
        }

        if (_collider.CompareTag("TUT-COL-DOWN"))
        {
            JumpAllow = false;
            allowRoll = true;
            BottomArrow.SetActive(true);
        }

        if (_collider.CompareTag("TUT-COL-LEFT"))
        {
            LeftArrow.SetActive(true);
            canChangeTo_RightLane = false;
            canChangeTo_LeftLane =true;
            JumpAllow = false;
            allowRoll = false;
        }

        if (_collider.CompareTag("TUT-COL-RIGHT"))
        {
            RightArrow.SetActive(true);
            canChangeTo_RightLane = true;
            canChangeTo_LeftLane =false;
            JumpAllow = false;
            allowRoll = false;
        }

        if (_collider.CompareTag("FreeToSwipeLeftRight"))
        {
            canChangeTo_RightLane = true;
            canChangeTo_LeftLane = true;
            JumpAllow = true;
            allowRoll = true;
        }

        // Marks the tutorial finished and destroys the parent of every object tagged TutEnv. A
        // TutEnv object without a parent would make this throw.
        if (_collider.CompareTag("TutComplete"))
        {
            allowRoll = true;
            NGUIDebug.Log("__________________TUTORIAL COMPLETED__________________");
            mainScript.EnableTutoruial = 1;
            CompleteLabel.SetActive(true);

            InGameMissionCounter.text  = "x"+(MissionManagerRef.CurrentLevelNumber + 1).ToString();
            GameObject[] Environments = GameObject.FindGameObjectsWithTag("TutEnv");
            InGameMissionCounter.text   = "x" + (MissionManagerRef.CurrentLevelNumber+1).ToString();
            foreach (GameObject _Environment in Environments)
            {
                Destroy(_Environment.transform.parent.gameObject);
            }
    
        }
        //@@COLLECTIBLE
       
        if (_collider.gameObject.layer == 12)
        {
            scoreManager.TotalPowerCollected++;
        }
        if (_collider.gameObject.tag == "HillStart")
        {
            isHillStart = true;
            offsetUphill = new Vector3(0,-2,0);
        }
        else if (_collider.gameObject.tag == "HillEnd")
        {
            isHillStart = false;
            offsetUphill = new Vector3(0, 0, 0);
        }
        else if (_collider.gameObject.tag == "DownHillStart")
        {
            isDownHillStart = true;
        }
        else if (_collider.gameObject.tag == "DownHillEnd")
        {
            isDownHillStart = false;
        }

        if (_collider.gameObject.tag == "Obstacle" && IsBlink == false && mainScript.playerState !=  PlayerState.Invincible && mainScript.playerStateTwo != PlayerState.Invincible)
        {
            if (PlayerPrefs.GetInt("vibrate")==1)
            {
                Handheld.Vibrate();
            }
            Audiomanager.Instance.PlayObstacleHit();
            
            // In the tutorial race an obstacle pushes the player back for 0.8 s instead of costing
            // health, and returns before the later checks run.
            if (    mainScript.EnableTutoruial == 0 &&  mainScript.gameType == GameType.Raceaa)
            {
                direction = -0.8f;
                playerAnimation = PlayerAnimation.Run;
                Invoke("Resetdirection", 0.8f);
                return;
            }

            // Costs 25 health. OnControllerColliderHit compares health with 25 to decide whether
            // the next hit ends the run.
            ObstacleHit = true;
            scoreManager.DecreaseHealth(25);
        }

        if (_collider.gameObject.tag == "SlideOb" || _collider.gameObject.tag == "Tree")
        {
            if (IsBlink == false && mainScript.playerState != PlayerState.Invincible && mainScript.playerStateTwo != PlayerState.Invincible && playerAnimation != PlayerAnimation.Roll)
            {
                if (PlayerPrefs.GetInt("vibrate")==1)
                {
                    Handheld.Vibrate();
                }
                Audiomanager.Instance.PlayObstacleHit();
               
                if (  mainScript.EnableTutoruial == 0 &&  mainScript.gameType == GameType.Raceaa)
                {
                    direction = -0.8f;
                    playerAnimation = PlayerAnimation.Run;
                    Invoke("Resetdirection", 0.8f);
                    return;
                }

                ObstacleHit = true;
                scoreManager.DecreaseHealth(25);
            }
        }

        // Karts always cost health, even while invincible, and then start a 3 s blink.
        if (_collider.gameObject.tag == "Kart")
        {
            scoreManager.DecreaseHealth(25);
            StartBlink();
        }

        // Power-ups are taken only in the Primary state, so a second one cannot stack on an active
        // one.
        if (_collider.gameObject.tag == "Multiplier" && mainScript.playerState == PlayerState.Primary)
        {
            powerUpParticle.SetActive(true);
            Invoke("DeactivatePowerPaticle",.7f);
            _collider.gameObject.SetActive(false);
            scoreManager.CoinsCollected(10);
            scoreManager.TotalLetterCount = 1;
            Audiomanager.Instance.PlayPowerCollect();
        }
        if (_collider.gameObject.tag == "PogoStick" && mainScript.playerState == PlayerState.Primary)
        {
            // Pogo adds 4 to speed; ResetPlayer later sets speed back to TempSpeed, so with speed
            // 6 and TempSpeed 6 the player runs at 10 and then 6 again.
            speed =speed+4;
            Invoke("ResetPlayer", mainScript.PogostickTime);
            scoreManager.TotalShoeCount = 1;
            powerUpParticle.SetActive(true);
            Invoke("DeactivatePowerPaticle",.7f);
            _collider.gameObject.SetActive(false);
            playerAnimation = PlayerAnimation.Bounce;
            mainScript.playerState = PlayerState.PogoStick;
            mainScript.ChangeStateOne();
            mainScript.ChangeState(mainScript.PogostickTime);
            IsSuperSneaker = true;
            Invoke("DeactivePogoStick" ,mainScript.PogostickTime);
            Audiomanager.Instance.PlayShoeCollect();
          
        }
        if (_collider.gameObject.tag == "Magnet" && mainScript.playerState == PlayerState.Primary)
        {
            speed = speed + 4;
            Invoke("ResetPlayer", mainScript.MagnetTime);
            scoreManager.TotalMagnetCount = 1;
            powerUpParticle.SetActive(true);
            Invoke("DeactivatePowerPaticle",.7f);
            _collider.gameObject.SetActive(false);
            mainScript.playerState = PlayerState.Magnetron;
            mainScript.ChangeStateOne();
            mainScript.ChangeState(mainScript.MagnetTime);
            Audiomanager.Instance.PlayChainCollect();
        }
        // Invincibility saves the current speed, adds 20 (6 becomes 26), and starts the
        // transparency blink. ResetPlayer and StopBlink both run when InvincibleTime ends.
        if (_collider.gameObject.tag == "Sprinter" && mainScript.playerState == PlayerState.Primary)
        {
            playerAnimation = PlayerAnimation.Run;
            powerUpParticle.SetActive(true);
            Invoke("DeactivatePowerPaticle",.7f);
            _collider.gameObject.SetActive(false);
            mainScript.playerState = PlayerState.Invincible;
            scoreManager.TotalTshirtCount = 1;
            mainScript.ChangeStateOne();
            mainScript.ChangeState(mainScript.InvincibleTime);
            TempSpeed = speed;
            speed = speed + 20;
            SetTransparent();
            Invoke("ResetPlayer", mainScript.InvincibleTime);
            allowRoll = false;
            Audiomanager.Instance.PlayHoodieCollect();
            Invoke("StopBlink", mainScript.InvincibleTime);
        }
      
        // isMagnet stays true until the player leaves the coin's trigger. A coin picked up while
        // jumping resets the no-jump coin streak to 0 after the increment.
        if (_collider.gameObject.tag == "Coins" )
        {
            isMagnet = true;
            TempDist = scoreManager.distance;
            _collider.gameObject.SetActive(false);
            scoreManager.CoinsWithoutJump++;
            if (isJumping)
            {
                scoreManager.CoinsWithoutJump = 0;
            }
            scoreManager.CoinsCollectedInSingleRun = scoreManager.CoinsCollectedInSingleRun + 1;
            scoreManager.CoinsCollected(1);
            MissionManagerRef.ManageMission();
            PFXCoin.SetActive(true);
            Invoke("DeactivateCoinPaticle", 0.5f);
            Audiomanager.Instance.PlayCoinCollect();
        }

        if (_collider.gameObject.tag == "CoinPat"  )
        {
            _collider.gameObject.SetActive(false);
            scoreManager.CoinsCollected(1);             
        }

        if (_collider.gameObject.tag == "DailyChallenge")
        {
            // Daily challenge progress is kept in PlayerPrefs. When the stored index reaches the
            // length of checkArray, for example the 5th token with 5 entries, the challenge is
            // marked complete and a reward is chosen.
            indexforDailyCharArray = PlayerPrefs.GetInt("IndexVal") + 1;
            PlayerPrefs.SetInt("IndexVal", indexforDailyCharArray);
            if (indexforDailyCharArray == ManageDailyMissionRef.checkArray.Length)
            {
                PlayerPrefs.SetInt("DailyChallangeCompletValue", 1);
                RewardItem = mainScript.DailyChallengeReward();
            }
            CommonScriptRef.DailyChallengeToken();
            // The token is deactivated 0.01 s later through TempCollider, which holds only the
            // most recent token.
            TempCollider = _collider.gameObject;
            Invoke("DeactiveDailyText", 0.01f);
        }



        //@@ ACHIEVEMENTS
        if (_collider.gameObject.layer == 16 && mainScript.playerState == PlayerState.Primary && playerAnimation == PlayerAnimation.Roll)
        {
            scoreManager.TotalRollDowns = 1;
            if (mainScript.EnableTutoruial == 0 && !IsDownSwipeDone)
            {
                AddFlurryLog("Tutorial - Slide Down");
                IsDownSwipeDone = true;
            }
          
        }
        if (_collider.gameObject.layer == 15 && mainScript.playerState == PlayerState.Primary && playerAnimation == PlayerAnimation.Jump)
        {
            scoreManager.TotalJumpOvers = 1;
            if (mainScript.EnableTutoruial == 0 && !IsJumpSwipeDone)
            {
                AddFlurryLog("Tutorial - Jump");
                IsJumpSwipeDone = true;
            }
        }
    }

    /// <summary>
    /// Ends the tutorial knockback by restoring forward direction and running.
    /// </summary>
    void Resetdirection()
    {
        direction = 1;
        playerAnimation = PlayerAnimation.Run;
    }
    /// <summary>
    /// Ends the pogo stick: restores the base jump height, clears IsSuperSneaker and schedules a
    /// return to idle after 1 s.
    /// </summary>
    private void DeactivePogoStick()
    {
        jumpHeight = _TempHeight;
        IsSuperSneaker = false;
  
        StartCoroutine(ResetAnimation(1f));
    }

    /// <summary>
    /// Called after pogo, magnet and invincibility. It restores speed from TempSpeed and allows
    /// rolling again.
    /// </summary>
    private void ResetPlayer()
    {
        speed = TempSpeed;
        allowRoll = true;
        playerAnimation = PlayerAnimation.Run;
    }

    private void DeactivatePowerPaticle()
    {
        powerUpParticle.SetActive(false);
    }
    private void DeactivateCoinPaticle()
    {
        PFXCoin.SetActive(false);
    }

    /// <summary>
    /// Makes obstacles solid again after the player leaves them, undoing the trigger switch done in
    /// OnControllerColliderHit.
    /// </summary>
    void OnTriggerExit(Collider _collider)
    {
        if (_collider.gameObject.tag == "Obstacle")
        {
            _collider.GetComponent<Collider>().isTrigger = false;
        }
       
        if (_collider.gameObject.tag == "SlideOb" || _collider.gameObject.tag == "Tree")
        {
            _collider.GetComponent<Collider>().isTrigger = false;
        }

        if (_collider.CompareTag("Coins"))
        {
            isMagnet = false;
        }
        // Cleared on leaving any trigger, not only coins.
        TempDist = 0;

    }

    /// <summary>
    /// Plays the clip for the current state each frame it is called. None and any state without a
    /// branch here play nothing new, so the last clip keeps playing.
    /// </summary>
    private void ManageAnimations()
    {
        if (playerAnimation == PlayerAnimation.Run)
        {
            PlayRunAnimation();
        }
        else if (playerAnimation == PlayerAnimation.Jump)
        {
            PlayJumpAnimation();
        }
        else if (playerAnimation == PlayerAnimation.Roll)
        {
            PlayRollAnimation();
        }
        else if (playerAnimation == PlayerAnimation.DeadOne)
        {
            PlayDeathAnimationOne();
        }
        else if (playerAnimation == PlayerAnimation.Hit)
        {
            PlayHitAnimation();
        }
        else if (playerAnimation == PlayerAnimation.LeftStep)
        {
            PlayStepLeftAnimation();
        }
        else if (playerAnimation == PlayerAnimation.RightStep)
        {
            PlayStepRightAnimation();
        }
        else if (playerAnimation == PlayerAnimation.Dance)
        {
            PlayDanceAnimation();
        }
        else if (playerAnimation == PlayerAnimation.Fall_GetUp)
        {
            PlayFall_GetUpAnim();
        }
        else if (playerAnimation == PlayerAnimation.TurnBack)
        {
            PlayTurnBackAnimation();
        }
        else if (playerAnimation == PlayerAnimation.Bounce)
        {
            PlayBounceAnimation();
        }
    }

	/// <summary>
	/// Uses clip index 20, so _animationClip must be large enough for that index when this runs.
	/// </summary>
	private void PlayTutorialAnimation() 
	{
		_character.GetComponent<Animation> ()[_animationClip [20].name].speed = hitAnimSpeed;
		_character.GetComponent<Animation> ()[_animationClip [20].name].wrapMode = WrapMode.Loop;
		_character.GetComponent<Animation> ().CrossFade (_animationClip [20].name);
	}

	private void PlayBounceAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[13].name].speed = hitAnimSpeed;
		_character.GetComponent<Animation>()[_animationClip[13].name].wrapMode = WrapMode.Loop;
		_character.GetComponent<Animation>().Play( _animationClip[13].name);
	}
	
	//===================== Play Jump Animation ====================//
	private void PlayJumpAnimation() 
	{
		// ClampForever holds the last jump frame until a landing or ResetAnimation changes the
		// state.
		_character.GetComponent<Animation>()[_animationClip[jumpAnimIdx].name].speed = jumpAnimSpeed;
		_character.GetComponent<Animation>()[_animationClip[jumpAnimIdx].name].wrapMode = WrapMode.ClampForever;
		_character.GetComponent<Animation>().Play( _animationClip[jumpAnimIdx].name);
	}
	
	//===================== Play Roll Animation ====================//
	private void PlayRollAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[4].name].speed = rollAnimSpeed;
		_character.GetComponent<Animation>()[_animationClip[4].name].wrapMode = WrapMode.Loop;
		// CrossFade blends from the current clip; the Play calls elsewhere switch at once.
		_character.GetComponent<Animation>().CrossFade(_animationClip[4].name);
	}
	
	//===================== Play Run Animation ====================//
	private void PlayRunAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[0].name].speed = runAnimSpeed;
		_character.GetComponent<Animation>().CrossFade(_animationClip[0].name);
	}
	
	//===================== Play Death Animation One ====================//
	private void PlayDeathAnimationOne() 
	{
		_character.GetComponent<Animation>()[_animationClip[6].name].speed = runAnimSpeed;
		_character.GetComponent<Animation>()[_animationClip[6].name].wrapMode = WrapMode.ClampForever;
		// StopAll stops every other clip so only the death clip stays active.
		_character.GetComponent<Animation>().Play(_animationClip[6].name, PlayMode.StopAll);
	}
	
	//===================== Play Death Animation Two ====================//
	private void PlayDeathAnimationTwo() 
	{
		_character.GetComponent<Animation>()[_animationClip[7].name].speed = runAnimSpeed;
		_character.GetComponent<Animation>()[_animationClip[7].name].wrapMode = WrapMode.ClampForever;
		_character.GetComponent<Animation>().Play(_animationClip[7].name, PlayMode.StopAll);
	}
	
	//===================== Play Hit Animation ====================//
	private void PlayHitAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[5].name].speed = hitAnimSpeed;
		_character.GetComponent<Animation>()[_animationClip[5].name].wrapMode = WrapMode.Clamp;
		_character.GetComponent<Animation>().Play(_animationClip[5].name);
		
	}
	
	//===================== Play Step Right Animation ====================//
	private void PlayStepRightAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[8].name].speed = 1.2f;
		_character.GetComponent<Animation>()[_animationClip[8].name].wrapMode = WrapMode.ClampForever;
		_character.GetComponent<Animation>().Play(_animationClip[8].name);
	}
	
	//===================== Play Step Left Animation ====================//
	private void PlayStepLeftAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[9].name].speed = 1.2f;
		_character.GetComponent<Animation>()[_animationClip[9].name].wrapMode = WrapMode.ClampForever;
		_character.GetComponent<Animation>().Play(_animationClip[9].name);
	}
	
	//===================== Play Dance Animation ====================//
	private void PlayDanceAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[10].name].speed = 1f;
		_character.GetComponent<Animation>()[_animationClip[10].name].wrapMode = WrapMode.ClampForever;
		_character.GetComponent<Animation>().CrossFade(_animationClip[10].name);
	}
	
	//===================== Play Fall_GetUp Animation ====================//
	private void PlayFall_GetUpAnim() 
	{
		_character.GetComponent<Animation>()[_animationClip[14].name].speed = 1f;
		_character.GetComponent<Animation>()[_animationClip[14].name].wrapMode = WrapMode.ClampForever;
		_character.GetComponent<Animation>().Play(_animationClip[14].name);
	}
	
	//===================== Play Air Drop Animation ====================//
	private void PlayAirDropAnimation() 
	{
		
	}
	
	//===================== Play Jet Pack Animation ====================//
	private void PlayJetPackAnimation() 
	{
		
	}
	
	//===================== Play Open Arms Animation ====================//
	private void PlayOpenArmsAnimation() 
	{
		
	}
	
	//===================== Play Waving Hands Animation ====================//
	private void PlayWavingHandsAnimation() 
	{
		
	}
	
	//===================== Play Turn Back Animation ====================//
	private void PlayTurnBackAnimation() 
	{
		_character.GetComponent<Animation>()[_animationClip[15].name].speed = 0.9f;
		_character.GetComponent<Animation>()[_animationClip[15].name].wrapMode = WrapMode.Clamp;
		_character.GetComponent<Animation>().Play(_animationClip[15].name);
	}
	
	//===================== Play Slip Back Animation ====================//
	public void PlaySlipBackAnimation() 
	{
		
	}
	
	//===================== Play Death Fall Animation ====================//
	public void PlayDeathFallAnimation() 
	{
		
	}

	private void ResetGravity()
	{
		allowRoll = true;
		gravity = 50f;
	}

	/// <summary>
	/// Stopping by name first keeps only one turn coroutine pending. StopCoroutine with a string
	/// only stops coroutines that were also started with a string.
	/// </summary>
	private void CallStartTurnAnimation()
	{
		StopCoroutine("StartTurnAnimation");
		StartCoroutine("StartTurnAnimation");
	}
	
	/// <summary>
	/// Starts the turn-back clip after 0.25 s unless it is already playing, and schedules a return
	/// to idle after one clip length.
	/// </summary>
	IEnumerator StartTurnAnimation()
	{
		
		yield return new WaitForSeconds(0.25f);   
		if(playerAnimation!=PlayerAnimation.TurnBack)
		{
			playerAnimation = PlayerAnimation.TurnBack;
			StartCoroutine(ResetAnimation(_character.GetComponent<Animation>()[_animationClip[15].name].length));
		}
		
		
	}

	public float PlayerSpeed
	{
		get
		{
			return speed;
		}
	}

    /// <summary>
    /// Ends blinking: cancels both pending halves of the SetTransparent and SetDefault loop, then
    /// restores the character and ornament materials.
    /// </summary>
    public void StopBlink()
    {
        IsBlink = false;
        CancelInvoke("SetTransparent");
        CancelInvoke("SetDefault");
        playerMesh.GetComponent<Renderer>().material = GetMat(mainScript.GetSelectedCharacter);
        OrnamentMat[0].material = DefaultOrnamentMat;
        OrnamentMat[2].material = DefaultOrnamentMat;
        OrnamentMat[1].material = DefaultOrnamentMat;
    }

    /// <summary>
    /// Starts the blink: the first transparent frame comes after 0.1 s and StopBlink runs after 3
    /// s.
    /// </summary>
    public void StartBlink()
    {
        IsBlink = true;
        Invoke("SetTransparent",0.1f);
        Invoke("StopBlink",3f);
    }

    /// <summary>
    /// SetTransparent and SetDefault each schedule the other 0.1 s later, so the materials
    /// alternate every 0.1 s, a full cycle every 0.2 s, until StopBlink cancels both.
    /// </summary>
    void SetTransparent()
    {
        OrnamentMat[0].material = TransparentMat;
        OrnamentMat[2].material = TransparentMat;
        OrnamentMat[1].material = TransparentMat;
        playerMesh.GetComponent<Renderer>().material = TransparentMat;
        Invoke("SetDefault", 0.1f);
    }

    void SetDefault()
    {
        OrnamentMat[0].material = DefaultOrnamentMat;
        OrnamentMat[2].material = DefaultOrnamentMat;
        OrnamentMat[1].material = DefaultOrnamentMat;
        playerMesh.GetComponent<Renderer>().material = GetMat(mainScript.GetSelectedCharacter);
        Invoke("SetTransparent", 0.1f);
    }


    /// <summary>
    /// Same index mapping as SelectedCharacter; any other name returns null.
    /// </summary>
    private Material GetMat(CharactersName charName)
    {
        switch (charName)
        {
            case CharactersName.LK_JR:
                return playerMaterial[2];
            case CharactersName.TYAGA:
                return playerMaterial[0];
            case CharactersName.T_RAWW:
                return playerMaterial[1];
        }
        return null;
    }

    /// <summary>
    /// Resets forward direction to 1, the same as Resetdirection but without touching the
    /// animation.
    /// </summary>
    void DeactivePuffon()
    {
        direction = 1;
    }
}
