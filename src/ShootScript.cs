/*
 * Runs one kick at a time. Start reads the chosen character, game mode and shot power from
 * ObscuredPrefs. Shoot only starts the player's kick animation. RealShoot turns swipe, distance
 * and power into a launch speed and angle for projectileTargeter, then starts camera follow and
 * the ball trail. StartNewBall puts the ball, player, goalkeeper, defenders, camera and swipe
 * input back for the next attempt. While StartTimerBool is set, Update slows time near the target
 * and calls StartNewBall once Ball_Max_Timer is exceeded.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;


public class ShootScript : MonoBehaviour 
{
	public StartScript StartScript_Script;
	public GameObject[] TargetPos;
	public float Speed;
	public GameObject Ball;
	public Vector3 StartPos;
	private int GameMode;
	public projectileTargeter ProjecTileTarget;
    public MouseSwipe MouseSwipeScript;
	private Animator PlayerAnimC;
	/// <summary>
	/// Shot power is the TotalPOWER pref times 0.013, set in Start. For example, 100 gives 1.3,
	/// which adds to both launch speed and animation speed.
	/// </summary>
	private float PowerOfShoot;
	public bool TutorialBool;

	private bool SlowMotionBool;

	private GameObject TargetedGO;

	public GameObject PlayerGO;
	public bool LeftBool;
	public float SpeedBonus;

	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	public GameObject VisualBallGO;
	public GameObject WindGO;

	private float SpeedF;
	public GameObject CamGO;

	public float SwipeBonusSpeed;
	public float SwipeBonusHeight;

	public AllDefenders AllDefendersS;
	public List<GameObject> AllDefendersList = new List<GameObject>();

	
	public GameObject SphereInstantiateGO;


	public bool startTimer;
	public float timer;

	public GameObject BallGO;

	public GameObject TargetGO2;
	public bool ChallangeRandomizeBool;

	public GameObject GoalTriggerGO;

	public GameObject RandomSpawnGO;

	public GameObject GoalKeeperGO;

	public GameObject PlayerBallGO;

    public GameObject AreasGO;
	public bool ActivateMovableTargetBool;
    public bool PowerShotBool;
	public GameObject GlowGameObject;

	public GameObject MainTargetGO;
	public GameObject MovableGO;

	public GameObject[] DefenderAttacker;

    public DetectHit HitScriptPlayer;

    private bool NoDistanceCheckBool;

    public float Ball_Max_Timer;
	
	void Start () 
	{	
		// Stored values above 1 fall back to index 0.
		int PlayerChoosenInt = ObscuredPrefs.GetInt("YourPlayer");
		if(PlayerChoosenInt <= 1)
		{
			PlayerGO = AllAvaibleChars[PlayerChoosenInt];
		}
		else
		{
			PlayerGO = AllAvaibleChars[0];
		}

		GameMode = ObscuredPrefs.GetInt("GameMode");
		StartPos = Ball.transform.position;


		PlayerAnimC = PlayerGO.GetComponent<Animator>();
		PowerOfShoot = ObscuredPrefs.GetInt("TotalPOWER");
		PowerOfShoot = (0.013f * PowerOfShoot);
    }

    public void RematchFunc()
    {

	}

	public void Shoot()
	{
		PlayerGO.GetComponent<PlayerScript>().StartShootAnimation();
	}

	public void RealShoot()
	{
	    AllDefendersS.DefendersJump();
        MouseSwipeScript.ShootStartedBool = true;
		
		StartScript_Script.Shoots_Started ++;
		StartScript_Script.TotalShootsStarted ++;
		SlowMotionBool = true;

		var DistanceFloat = Vector3.Distance(BallGO.transform.position, GoalKeeperGO.transform.position);

		// Launch speed grows with the ball-to-goalkeeper distance. Example: distance 20,
		// SwipeBonusSpeed 0 and PowerOfShoot 1.3 give 8 + 7 + 0 + 1.3 = 16.3. A SwipeHeight of 0.7
		// then scales this by 0.8 to 13.04, so swipes higher than 0.5 give slower shots.
		SpeedF = 8.0f + (DistanceFloat * 0.35f) + ( 1 * SwipeBonusSpeed ) + PowerOfShoot; 
		if(MouseSwipeScript.SwipeHeight > 0.5f)
		{
			SpeedF = SpeedF * (1.5f - MouseSwipeScript.SwipeHeight);
		}

		// Higher swipes raise the angle through SwipeBonusHeight, while SwipeBonusSpeed lowers it.
		// With both bonuses at 0 the angle stays 5.5.
		var ShootAngle = 5.5f + MouseSwipeScript.SwipeHeight * SwipeBonusHeight  - ( 1 * SwipeBonusSpeed * 0.8f);

		// The kick animation plays faster with power: PowerOfShoot 1.3 gives 1 + 0.0455 = 1.0455.
		var animationPowerfl = 0.035f * PowerOfShoot;
		PlayerAnimC.SetFloat("Speed", 1 + (animationPowerfl));
		
		if(PowerShotBool)
		{
		    PlayerAnimC.SetFloat("Speed", 1.25f + animationPowerfl);
            SpeedF = SpeedF * 1.5f;
		    ShootAngle = ShootAngle / 1.5f;
		    PowerShotBool = false;
		}
		
		ProjecTileTarget.initialVelocity = SpeedF;
        ProjecTileTarget.AngleSwipeHeight = ShootAngle;

		VisualBallGO.GetComponent<Animator>().Play("BallAnimation");

		ProjecTileTarget.getBearing2();

		CamGO.GetComponent<ReplayCams>().FollowBool = true;

		Ball.GetComponent<TrailRenderer>().time = 0.5f;
		Ball.GetComponent<TrailRenderer>().enabled = true;
	}

	public void ResetGame2()
    {
        Time.timeScale = 1.0f;

        // Before the ball is moved back, the body is made kinematic with zero velocity and the
        // trail is switched off with zero length. This stops leftover motion from carrying on and
        // stops a trail streak being drawn across the jump. Both are restored afterwards.
        Ball.transform.eulerAngles = Vector3.zero;
        Ball.GetComponent<Rigidbody>().isKinematic = true;
        Ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Ball.GetComponent<TrailRenderer>().enabled = false;
        Ball.GetComponent<TrailRenderer>().time = 0;

        Ball.transform.position = StartPos;
        Ball.GetComponent<TrailRenderer>().enabled = true;
        Ball.GetComponent<TrailRenderer>().time = 0.6f;
        Ball.GetComponent<Rigidbody>().isKinematic = false;

        startTimer = false;
        StartTimerBool = false;
        timer = 0.0f;
        CamGO.GetComponent<ReplayCams>().ResetCam();
        CamGO.GetComponent<ReplayCams>().FollowBool = false;

        Time.timeScale = 1.0f;
        VisualBallGO.GetComponent<Animator>().Play("NoAnimation");
    }

	public void StartNewBall()
	{     
	    // Resets the targeter's CalcOnce flag and hides FinalTargetP, so the last kick's target is
	    // not shown.
	    ProjecTileTarget.CalcOnce = false;
	    ProjecTileTarget.FinalTargetP.SetActive(false);

	    BallGO.GetComponent<HitScript>().HitCounterInt = 0;

		MouseSwipeScript.ShootStartedBool = false;
        // If PowerShotBool was set before this call, the glow, the power-shot sound flag and the
        // targeter's PowerShotBool2 are turned on. RealShoot clears PowerShotBool later.
        if(PowerShotBool)
        {
            PlayerGO.GetComponent<ShootSoundScript>().PowerShotBool = true;
            ProjecTileTarget.PowerShotBool2 = true;
            GlowGameObject.SetActive(true);
        }
        else
        {
            PlayerGO.GetComponent<ShootSoundScript>().PowerShotBool = false;
            GlowGameObject.SetActive(false);
            ProjecTileTarget.PowerShotBool2 = false;
        }

		if(ActivateMovableTargetBool)
		{
			MovableGO.GetComponent<MultiplierScript>().CreateRandomMultiplier();
			ActivateMovableTargetBool = false;
		}
		else
		{
			MainTargetGO.SetActive(false);
		}
		
		
        StartScript_Script.ExtraPoint = 1;

        StartTimerBool = false;

        StartScript_Script.ResetGoal();

	    // IK is turned off and the goalkeeper returned to Idle, so the previous attempt's pose
	    // does not carry over.
	    GoalKeeperGO.GetComponent<RootMotion.FinalIK.BipedIK>().enabled = false;

        GoalKeeperGO.GetComponent<Animator>().Play("Idle");
        AreasGO.SetActive(true);

        BallGO.transform.localPosition = new Vector3(0.497f, 0.124f, 0.77f);

        PlayerGO.transform.localPosition = new Vector3( 0.1921369f, 0.0f, -1.618881f );
        PlayerGO.transform.LookAt(TargetGO2.transform.position);

        // Each attacker is reset before it starts attacking again.
        for(int Count = 0; Count < DefenderAttacker.Length; Count++)
        {
            DefenderAttacker[Count].GetComponent<DefendersScript>().ResetAttacking();
            DefenderAttacker[Count].GetComponent<DefendersScript>().StartAttacking();
        }

        GoalTriggerGO.SetActive(true);
        StartScript_Script.CalcShootHitted();
	    Time.timeScale = 1.0f;
	    startTimer = false;
	    StartTimerBool = false;
	    timer = 0.0f;

        CamGO.GetComponent<ReplayCams>().ResetCam();
        CamGO.GetComponent<ReplayCams>().FollowBool = false;

	    VisualBallGO.GetComponent<Animator>().Play("NoAnimation");

	    NoDistanceCheckBool = false;

        // Challenge positions are randomized only once per request, and then the flag is cleared.
        if(ChallangeRandomizeBool)
	    {
            GetComponent<RandomPositions>().RandomizePositions2();
            ChallangeRandomizeBool = false;
	    }

        RandomSpawnGO.GetComponent<RandomSpawnPosition>().CalcRandomSpawnPos();

        GoalKeeperGO.GetComponent<Animator>().enabled = false;
        GoalKeeperGO.transform.eulerAngles = Vector3.zero;
        GoalKeeperGO.GetComponent<Animator>().enabled = true;

        // Because dir is normalized, the goalkeeper stands one unit from a fixed spot, toward the
        // ball. A ball straight ahead along +z puts it at (-1.05, 0.022, -9.0).
        var dir = ( BallGO.transform.position - GoalKeeperGO.transform.position );
        dir = dir.normalized;

        GoalKeeperGO.transform.position = new Vector3(-1.05f, 0.022f, -10.0f) + dir;

        GoalKeeperGO.transform.LookAt(PlayerGO.transform.position);

        // The ball's local position is set a second time, after the randomizing and spawn steps
        // above.
        BallGO.transform.localPosition = new Vector3(0.497f, 0.124f, 0.77f);


        GetComponent<ObsticlesScript>().CreateObsticle2();
        

        HitScriptPlayer.Once = false;

        MouseSwipeScript.ResetMouseSwipe();
        MouseSwipeScript.enabled = true;

	    // The pass state is played and ShootBool cleared both before and after the controller is
	    // swapped for the one loaded from Resources. This way the new controller also starts in
	    // soccer_pass.
	    PlayerAnimC.Play ("soccer_pass");
        PlayerAnimC.SetBool("ShootBool", false);
        PlayerAnimC.runtimeAnimatorController = Resources.Load("New Animator Controller 1") as RuntimeAnimatorController;

        PlayerAnimC.Play("soccer_pass");
        PlayerAnimC.SetBool("ShootBool", false);

        AllDefendersS.RecalcDefenders();

	    for(int Count = 0; Count < AllDefendersList.Count; Count++)
	    {
	        AllDefendersList[Count].GetComponent<LookAtScript>().LookAtFunction();
	    }
    }

    /// <summary>
    /// Calls CalcShootHitted and sets NoDistanceCheckBool. StartNewBall clears that flag again.
    /// </summary>
    public void StartNewBallDelay()
    {
        StartScript_Script.CalcShootHitted();
        NoDistanceCheckBool = true;
    }

    public bool StartTimerBool;

    void Update () 
	{
	    // The timed phase runs only while StartTimerBool is set. StartNewBall and ResetGame2 clear
	    // it and zero the timer.
	    if(StartTimerBool)
	    {
	        timer += Time.deltaTime;

	        // Slow motion: while the ball's z lies between 1.5 below and 5 above the target's z,
	        // time runs at 5/8 speed. For example, a target z of -10 gives the window -11.5 to -5.
	        if(BallGO.transform.position.z < (TargetGO2.transform.position.z + 5))
	        {
	            if((TargetGO2.transform.position.z - 1.5f) < BallGO.transform.position.z)
	            {
                    Time.timeScale = 5.0f / 8.0f;
	            }
	        }
	        

	        // Once the timer passes Ball_Max_Timer, the attempt ends with StartNewBall. That call
	        // also stops this phase by clearing StartTimerBool.
	        if(timer > Ball_Max_Timer)
	        {
	            StartNewBall();
	            
	        }
	    }
		
		
	}


	private int numOfTrajectoryPoints = 30;
	public List<GameObject> trajectoryPoints = new List<GameObject>();

    
}
