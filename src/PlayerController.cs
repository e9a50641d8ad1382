using UnityEngine;

/// <summary>
/// The rider, on the object named and tagged "Player". Holding the screen throttles the bike and,
/// with no wheel on the ground, flips it; gems, the finish and enemies end here.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Counted by the two wheels' GroundDetection.
    /// </summary>
    public static int groundedWheels;
    public static bool isDead;

    [Header("Motor Values")]
    public float Motote_Max_Speed;
    public float Speed;
    /// <summary>
    /// Forward velocity per unit of Speed while a wheel is grounded.
    /// </summary>
    public float SpeedToVelocity = 0.002f;
    /// <summary>
    /// Share of the gap to the target speed closed each physics step.
    /// </summary>
    public float Acceleration = 0.05f;

    [Header("Flip Values")]
    public float FlipDegreesPerStep = 10f;

    [Header("Managers")]
    public ParticleSystemManager PSM;

    Rigidbody2D rb;
    SoundsManager SM;
    float flipAngle;
    bool wasGrounded;
    int gemsThisRide;

    /// <summary>
    /// Star limits per level, as TimeManager checks them: the first for 2 stars, the second for 3.
    /// </summary>
    static readonly float[,] StarLimits = { { 18, 15 }, { 40, 35 }, { 50, 45 }, { 37, 35 }, { 27, 25 }, { 28, 25 }, { 18, 17 }, { 36, 25 }, { 26, 25 }, { 21, 20 } };

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        SM = GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundsManager>();
        groundedWheels = 0;
    }

    /// <summary>
    /// The rider is activated again for each new ride.
    /// </summary>
    void OnEnable()
    {
        isDead = false;
    }

    bool CanRide()
    {
        return !isDead && (GameController.gameState == GameController.GameState.GAME || GameController.gameState == GameController.GameState.TUTORIAL);
    }

    void Update()
    {
        if (CanRide() && Input.GetMouseButtonDown(0))
        {
            SM.PlayThrottleSound();
        }
    }

    void FixedUpdate()
    {
        bool grounded = groundedWheels > 0;
        if (CanRide() && Input.GetMouseButton(0))
        {
            Speed = Mathf.Lerp(Speed, Motote_Max_Speed, Acceleration);
            if (!grounded)
            {
                Flip();
            }
        }
        else
        {
            Speed = Mathf.Lerp(Speed, 0, Acceleration);
            SM.StopThrottleSound();
        }

        if (grounded)
        {
            rb.velocity = new Vector2(Speed * SpeedToVelocity, rb.velocity.y);
            // A landing clears the part of a turn that was not completed.
            flipAngle = 0;
        }
        else if (wasGrounded && GameController.gameState == GameController.GameState.TUTORIAL && TutorialManager.tutorialPhase == TutorialManager.tutoPhase.THROTTLE)
        {
            // First take-off of the tutorial; TutorialManager's tap resumes time.
            TutorialManager.tutorialPhase = TutorialManager.tutoPhase.FLIP;
            Time.timeScale = 0;
        }
        wasGrounded = grounded;
    }

    /// <summary>
    /// Each whole turn counts as a flip, and takes 0.5 s off the clock through TimeManager.time.
    /// </summary>
    void Flip()
    {
        transform.Rotate(new Vector3(0, 0, FlipDegreesPerStep));
        flipAngle += FlipDegreesPerStep;
        if (flipAngle < 360f)
        {
            return;
        }
        flipAngle -= 360f;
        SM.PlayFlipSound();
        PlayerPrefsManager.instance.SaveTotalFlips(PlayerPrefsManager.instance.LoadTotalFlips() + 1);
        TimeManager.instance.time = 1;
        if (GameController.gameState == GameController.GameState.TUTORIAL && TutorialManager.tutorialPhase == TutorialManager.tutoPhase.FLIP)
        {
            TutorialManager.tutorialPhase = TutorialManager.tutoPhase.END;
            Time.timeScale = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        GemBehavior gem = other.GetComponent<GemBehavior>();
        if (gem != null)
        {
            gemsThisRide++;
            gem.ActivateParticles();
        }
        else if (other.tag == "Finish" && GameController.gameState == GameController.GameState.GAME)
        {
            LevelClear();
        }
    }

    /// <summary>
    /// Saves the level as completed with its best time and best star count, keys numbered from 0.
    /// </summary>
    void LevelClear()
    {
        GameController.gameState = GameController.GameState.LEVELCLEAR;
        GameController.instance.CM.SetLevel_ClearCG();

        int n = (int)LevelManager.gameLevel;
        float time = TimeManager.instance.TotalTime;
        if (PlayerPrefs.GetInt("IsLevel" + n + "Completed") != 1 || time < PlayerPrefs.GetFloat("Level" + n + "CompletedTime"))
        {
            PlayerPrefs.SetFloat("Level" + n + "CompletedTime", time);
        }
        PlayerPrefs.SetInt("IsLevel" + n + "Completed", 1);

        int stars = time <= StarLimits[n, 1] ? 3 : time <= StarLimits[n, 0] ? 2 : 1;
        if (stars > PlayerPrefs.GetInt("Level" + n + "CompletedStar"))
        {
            PlayerPrefs.SetInt("Level" + n + "CompletedStar", stars);
        }
        Debug.Log("Level " + (n + 1) + " cleared in " + time + " with " + stars + " stars");
        EndRace();
    }

    /// <summary>
    /// Once a ride. The menu comes back 2 s later from the GameController, as the rider is off.
    /// </summary>
    public void Die()
    {
        if (isDead)
        {
            return;
        }
        isDead = true;
        // Dying ends the tutorial; ChunkManager builds the endless road from the next start.
        if (GameController.gameState == GameController.GameState.TUTORIAL)
        {
            PlayerPrefs.SetInt("FIRSTLAUNCH", 1);
        }
        GameController.gameState = GameController.GameState.DEAD;
        SM.PlayExplodeSound();
        PSM.PlayDieParticleSystems();
        AdManager.gameoverCounter++;
        EndRace();
        GameController.instance.Invoke("SetMenuFromPause", 2f);
        gameObject.SetActive(false);
    }

    void EndRace()
    {
        StatsManager.racesPlayed++;
        StatsManager.totalScore += GameController.SCORE;
        StatsManager.averageScore = StatsManager.totalScore / StatsManager.racesPlayed;
        StatsManager.totalGems += gemsThisRide;
        gemsThisRide = 0;
        StatsManager.instance.SaveStats();
    }
}
