/*
 * Runs an opening scene with the cursor unlocked: Start hides the player and the choice buttons
 * and shows the canvas, and after startAnimTime seconds Update reveals the two buttons. DieButton
 * and FightButton set animator floats and flags that Update checks every frame. The death path
 * hides the interface and quits after deathTimerTime. The fight path waits fightTimerTime, then
 * hides the canvas and startAnimation and activates the player. Holding E before a choice
 * activates the player early.
 */
using UnityEngine;

public class StartIntro : MonoBehaviour
{
    //animation, the player, the canvas, buttons
    public GameObject startAnimation;
    public GameObject player;
    public GameObject canvas;
    public GameObject dButton;
    public GameObject fButton;
    public GameObject dButtonT;
    public GameObject fButtonT;
    public GameObject vStartE;
    public GameObject lE;
    public GameObject dontUse;

    //animator
    public Animator animator;

    /// <summary>
    /// Skip stays true until a choice button is pressed; it gates both the E shortcut and the
    /// button reveal, so clearing it stops the buttons from being shown again.
    /// </summary>
    private bool skip;

    //How long the start animation is
    public float startAnimTime;
    private float startAnimTimer;

    public float deathTimerTime;
    private float deathTimer;
    private bool death;

    public float fightTimerTime;
    public float fightTimer;
    private bool fight;

    void Awake()
    {
        //unlocks and shows the cursor
        UnlockShowCursor();
    }

    private void UnlockShowCursor()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    void Start()
    {
        //sets up buttons, canvas and player for the opening scene
        dButton.SetActive(false);
        fButton.SetActive(false);
        dButtonT.SetActive(true);
        fButtonT.SetActive(false);
        canvas.SetActive(true);
        player.SetActive(false);
        vStartE.SetActive(false);
        lE.SetActive(false);
        skip = true;
        dontUse.SetActive(false);

        death = false;
        deathTimer = 0;

        fight = false; 
        fightTimer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.E) && skip)
        {
            player.SetActive(true);
            fButtonT.SetActive(true);
        }
        // Keeps counting every frame.
        startAnimTimer += Time.deltaTime;

        if (death)
        {
            dButton.SetActive(false);
            fButton.SetActive(false);
            canvas.SetActive(false);
            fButtonT.SetActive(false);
            dontUse.SetActive(false);
            deathTimer += Time.deltaTime;
        }

        // For example, with deathTimerTime at 3, this runs on the first frame at least 3 seconds
        // after DieButton.
        if (death && deathTimer >= deathTimerTime)
        {
            Application.Quit();
            Debug.Log("Quit");
        }

        
        // Start resets fightTimer to zero, so with fightTimerTime at 2 the else branch takes over
        // about 2 seconds after FightButton and then repeats its changes every frame.
        if(fight && fightTimer < fightTimerTime)
        {
            fightTimer += Time.deltaTime;
            dButton.SetActive(false);
            fButton.SetActive(false);
            dButtonT.SetActive(false);
            fButtonT.SetActive(true);
            dontUse.SetActive(false);
            Debug.Log("It Should Be Working");
        }
        else if (fight && fightTimer >= fightTimerTime)
        {
            canvas.SetActive(false);
            player.SetActive(true);
            dButtonT.SetActive(false);
            Debug.Log("fudge");
            startAnimation.SetActive(false);
            fButtonT.SetActive(true);
            dontUse.SetActive(false);
        }

        // Shows the menu buttons after startAnimTime, until one is pressed.
        if (skip && startAnimTimer >= startAnimTime)
        {
            dButton.SetActive(true);
            fButton.SetActive(true);
            dontUse.SetActive(false);
        }
    }

    //button to quit on main menu control
    public void DieButton()
    {
        // The float is set to 1 and nothing here resets it.
        animator.SetFloat("Die", 1);
        death = true;
        skip = false;
        
    }

    //button to continue on main menu control
    public void FightButton()
    {
        animator.SetFloat("Fight", 1);
        fight = true;
        skip = false;
    }
}
