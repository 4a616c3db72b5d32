/*
 * Moves a rider forward along its local z axis each frame once a run has started. Outside VR it
 * steers by setting the yaw from a drag button's offset from screen centre, and a follow camera is
 * kept on its x and 25 units ahead in z. While alive it drops pooled ripples every 0.2 s and shows
 * distance (z / 10) and the coin count. Hitting the wave runs hitWave, which stops the back wave
 * and offers a paid continue. Buying it runs resurect, which puts the wave behind the rider and
 * restarts movement; skipping it, or waiting, leads to game over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
[System.Serializable]
public class Player : MonoBehaviour
{

    // settings
    public float gridWidth = 5;
    public float gridHeight = 5;
    // data        
    public float zSpeed = 1.0f; // value = speed
    public float xSpeed = 1.0f; // value = speed
    public GameObject followCam;
    public Vector3 targetPos;
    public Transform followTarget;
    public bool alive = true;
    bool dead;

    // links
    public BackWave backWave;
    int rippleWait;

    public bool inverseControls;
    public Text distanceTx;
    public Text coinsTx;
    public float dist;
    public int coins;
    public bool started;
    public GameObject avatar;
    public GameObject avatarHolder;
    public GameObject board;
    public Text speedTx;
    public GameObject[] rippleStack;
    int rippleMarker;
    float rippleTime;
    //swipe
    public Vector2 touchStart;
    public Vector2 touchEnd;
    public int flickTime = 5;
    public int flickLength;

    public float ballVelocity;

    public int ballSpeed;
    public Vector3 worldAngle;
    public GameObject ballPrefab;
    bool GetVelocity;

    public GameObject[] whoosh;

    // settings
    public float comfortZone;
    public bool couldbeswipe;

    public float startCountdownLength;
    public bool startTheTimer;

    /// <summary>
    /// Static, so these two flags are shared by every Player and reachable without a reference to
    /// one.
    /// </summary>
    static public bool globalGameStart = false;
    static public bool shootEnable = false;
    float startGameTimer;

    //sound
    SoundManager soundManager;
    UiManager uiManager;
    PlayerData playerData;
    LevelManager levelManager;
    // settings
    public bool vrMode;
    public GameObject startBtn;
    public Transform worldHolder;

    public bool hasBuddy = true;
    public GameObject buddy;
    public AudioClip dolphinSnd;

    //resurect 
    public int RESURECT_COST;
    bool resurected;
    bool skippedContinue;

    /// <summary>
    /// Awake runs before any Start, so the manager lookups are in place before setComponents and
    /// before other objects call into this Player.
    /// </summary>
    public virtual void Awake() => this.findComponents();

    public virtual void Start() => this.setComponents();

    public virtual void findComponents()
    {
        // GameObject.Find returns null when no object has that name, and the chained GetComponent
        // then throws. All four manager objects must therefore be present when this loads.
        soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();
        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
        levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
    }

    public virtual void setComponents()
    {
    }

    public virtual void hideBuddy()
    {
    }

    public virtual void showBuddy() => this.buddy.SetActive(true);

    public virtual void Update()
    {
        // random test
        int r = UnityEngine.Random.Range(0, 6);
        // Movement and ripples wait until startLevel sets started. The UI refresh runs every
        // frame, even on the menu, so the text fields must be assigned from the start.
        if (this.started)
        {
            this.updateMove();
            this.updateRipples();

        }
        this.updateUi();
    }

    public virtual void onInput()
    {
        // Input after death matters only once hitWave has set dead. In VR it reloads the current
        // scene to respawn.
        if (!this.alive && this.dead)
        {
            // respawn
            if (this.vrMode)
            {
                // only in vr
                Application.LoadLevel(Application.loadedLevel);
            }
            // else for mobile ignore all

        }
    }

    public virtual void updateInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (!this.started)
            {
            }

        }
    }

    public virtual void startLevel()
    {
        // run when start pressed
        if (this.uiManager.ready)
        {
            this.backWave.speed = 50;
            this.uiManager.hideMainMenu();

            if (!(this.vrMode))
            {
                this.uiManager.fadeTutLine();
                this.uiManager.setStartButton();

            }
            this.started = true;
            this.alive = true;
            playerData.lastAvatarId = playerData.avatarId;
            playerData.lastBoardId = playerData.boardId;
        }
    }

    public virtual void onStartBtnPressed()
    {
        // startLevel is reached only on the first press. The 0.1 scale here and the 0.12 on
        // release give the button a pressed look.
        if (!this.started)
        {
            startLevel();
        }
        this.startBtn.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    public virtual void onStartBtnReleased() => this.startBtn.transform.localScale = new Vector3(0.12f, 0.12f, 0.12f);

    public virtual void updateUi()
    {
        // The distance text stops updating after death, so it keeps the final value; for example
        // dist 12.7 shows "12m". The coin text reads playerData.coins, not the local coins field.
        if (this.alive)
        {
            string mStr = Mathf.Floor(this.dist).ToString();
            this.distanceTx.text = mStr + "m";
        }
        this.coinsTx.text = this.playerData.coins.ToString();
    }

    public virtual void updateRipples()
    {
        if (this.alive)
        {
            // The timer collects frame time, and once it passes 0.2 s it drops to zero rather than
            // carrying the remainder. The next pooled ripple is then moved to the rider and reset.
            // The marker wraps by modulo, so with 8 ripples the ninth drop reuses index 0;
            // rippleStack needs at least one element.
            this.rippleTime += Time.deltaTime;
            if (!(this.rippleTime <= 0.2f))
            {
                this.rippleTime = 0;
                GameObject ripGo = this.rippleStack[this.rippleMarker];
                ripGo.transform.position = this.transform.position;
                ripGo.GetComponent<Ripple>().reset();
                this.rippleMarker += 1;
                this.rippleMarker = this.rippleMarker % this.rippleStack.Length;
            }
        }
    }

    public virtual void updateMove()
    {
        if (this.alive)
        {
            // vr only move


            if (this.vrMode)
            {
                this.transform.Translate(Vector3.forward * this.zSpeed * Time.deltaTime);

            }
            else
            {
                // Outside VR the yaw is set by updateControls first, so the forward step below
                // follows the new heading.
                this.updateControls();
            }
            // Translate works in local space, so forward here is the rider's current facing set by
            // its y rotation.
            this.transform.Translate(Vector3.forward * this.zSpeed * Time.deltaTime);
            // cam relation
            Vector3 camPos = this.followCam.transform.position;
            camPos.x = this.transform.position.x;
            this.followCam.transform.position = camPos;
            camPos = this.followCam.transform.position;
            camPos.z = this.transform.position.z + 25;
            this.followCam.transform.position = camPos;

        }
        else
        {
            // After death the rider model sinks by zSpeed per frame without deltaTime, so the sink
            // rate depends on frame rate.
            this.transform.FindChild("PlayerAvatar").Translate(Vector3.down * this.zSpeed);
        }
        // Distance comes straight from z, so it is also updated while dead; z = 250 gives dist 25
        // and the text "25m".
        this.dist = this.transform.position.z / 10;
    }

    public virtual IEnumerator hitWave()
    {
        // This must be started with StartCoroutine. The rider stops at once and the wave is
        // halted. The continue button stays on offer for 2 s, then for 1.5 s more unless the
        // player has resurrected or skipped; after that game over is shown.
        this.alive = false;
        this.resurected = false;
        backWave.waveIsActive = false;
        backWave.speed = 0;
        uiManager.showResurectBtn();
        levelManager.clearPath();
        yield return new WaitForSeconds(2);
        if (!this.resurected)
        {
            if (!this.skippedContinue)
            {
                uiManager.showResurectBtn();
                yield return new WaitForSeconds(1.5f);

            }
            // This is checked again because the player may buy or skip the continue during the wait
            // above; a skip has shown game over already.
            if (!this.resurected && !this.skippedContinue)
            {
                this.uiManager.gameOver();
                this.uiManager.hideResurectBtn();
                this.dead = true;
                if (this.vrMode) this.uiManager.showVrRestartMsg();
            }
        }

    }

    public virtual void attemptResurect()
    {
        // resurect sets the flag at once but hides the button only 0.5 s later, so a second tap
        // in between pays nothing.
        if (this.resurected) return;
        // Coins are taken and saved before the resurrect sequence starts, so the charge is stored
        // even if the sequence is interrupted.
        if (this.playerData.coins >= this.RESURECT_COST)
        {
            this.playerData.coins = this.playerData.coins - this.RESURECT_COST;
            this.playerData.saveAll();
            StartCoroutine(this.resurect());
        }
        else
        {
            this.uiManager.notEnoughCoinsForResurect();
        }
    }

    public virtual void onSkipContinueBtn()
    {
        // Game over is shown here straight away; setting skippedContinue keeps hitWave from
        // showing it a second time.
        this.skippedContinue = true;
        this.uiManager.gameOver();
        this.uiManager.hideResurectBtn();
    }

    public virtual IEnumerator resurect()
    {
        // Set first so that hitWave and attemptResurect see the continue right away.
        this.resurected = true;
        this.resetControls();
        soundManager.playDolphin();
        Vector3 wavePos = this.backWave.transform.position;
        // The wave is put 60 units behind the rider and held still; a rider at z 500 puts it at z
        // 440.
        wavePos.z = this.transform.position.z - 60;
        this.backWave.transform.position = wavePos;
        this.backWave.speed = 0;
        yield return new WaitForSeconds(0.5f);
        this.uiManager.hideResurectBtn();
        // Before the activate message is sent, the buddy is lined up on the rider's x and turned
        // to face it. SendMessage logs an error if no component takes activate.
        this.hasBuddy = false;
        Vector3 buddyPos = this.buddy.transform.position;
        buddyPos.x = this.transform.position.x;
        this.buddy.transform.position = buddyPos;
        this.buddy.transform.LookAt(this.transform);

        this.buddy.SendMessage("activate");
        yield return new WaitForSeconds(1.2f);

        // After 1.2 s the run resumes with zSpeed forced to 60, replacing the inspector value, and
        // the wave back at speed 50. The avatar and its model's first child are moved back to
        // local origin, which undoes the sinking after death.
        this.alive = true;
        this.startBtn.GetComponent<DragBtn>().reset();
        this.uiManager.showControls();
        this.zSpeed = 60;
        this.backWave.speed = 50;
        this.transform.FindChild("PlayerAvatar").localPosition = new Vector3(0, 0, 0);
        this.transform.FindChild("PlayerAvatar/AvatarModel").GetChild(0).localPosition = new Vector3(0, 0, 0);
        this.buddy.SendMessage("blast");
        this.levelManager.clearPath();
    }

    public virtual void pickUp()
    {
        // Each pickup adds one coin and saves at once.
        playerData.coins += 1;
        playerData.saveAll();
    }

    public virtual void updateSwipe()
    {
        // add delta between each point against time - speed
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                // The horizontal finger movement is scaled by frame time times 40 and applied as a
                // turn around y; a 10 px move at 0.02 s turns 8 degrees. The value is also shown
                // in speedTx.
                float deltaX = touch.deltaPosition.x * (Time.deltaTime * 40);
                this.transform.Rotate(0, deltaX, 0);
                this.speedTx.text = deltaX.ToString();
            }
        }

    }

    public virtual void updateControls()
    {
        // set pos to drag btn x
        Vector3 btnPos = this.startBtn.transform.position;
        // The button eases 20% of the gap toward the mouse x each frame; with the button at 400
        // and the mouse at 600, it moves to 440.
        btnPos.x = this.startBtn.transform.position.x + (Input.mousePosition.x - this.startBtn.transform.position.x) * 0.2f;
        this.startBtn.transform.position = btnPos;
        float posX = this.startBtn.transform.position.x;
        // Screen.width / 2 is integer division before the float conversion, so a 1001 px wide
        // screen gives 500.
        float midX = Screen.width / 2;
        float bandX = midX * 0.75f;
        float angleTarget;
        float limitX;
        // Left of centre aims for -180 and right for +180. posX is clamped to the band so xDist
        // cannot pass 1.
        if (!(posX >= midX))
        {
            limitX = midX - bandX;
            angleTarget = -180;
            posX = Mathf.Max(posX, limitX);
        }
        else
        {
            limitX = midX + bandX;
            angleTarget = 180;
            posX = Mathf.Min(posX, limitX);
        }
        // On a 1000 px screen, mid is 500 and band is 375. A button at 687.5 gives pDist 187.5,
        // xDist 0.5 and 90 degrees; at 312.5 it gives -90.
        float pDist = Mathf.Abs(midX - posX);
        // xDist is 1 at 75% of the half-width and the clamp above keeps it there beyond; for
        // example, on a 1000 px screen the button at 875 px or more gives 180 degrees.
        float xDist = pDist / bandX;
        float finAng = angleTarget * xDist;
        Vector3 angles = this.transform.eulerAngles;
        // Only the yaw is replaced; the x and z rotations stay as they were.
        angles.y = finAng;
        this.transform.eulerAngles = angles;

    }

    public virtual void saveData()
    {

    }

    public virtual void hide()
    {
        // FindChild returns null when a child is missing, and SetActive then throws. Both children
        // must exist under this object.
        this.transform.FindChild("PlayerAvatar").gameObject.SetActive(false);
        this.transform.FindChild("PlayerBoard").gameObject.SetActive(false);
    }

    public virtual void show()
    {
        this.transform.FindChild("PlayerAvatar").gameObject.SetActive(true);
        this.transform.FindChild("PlayerBoard").gameObject.SetActive(true);
    }

    public virtual void resetControls()
    {
    }

    public virtual void Main()
    {
    }
}
