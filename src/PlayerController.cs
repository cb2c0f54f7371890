/*
 * Runs the player for one level. Awake loads the saved stats through GameManager, restores a save
 * whose health is 0 or less, writes the mission text and picks the spawn point. Start then pauses
 * level 1 for a tutorial. During Play, Update drains food, refreshes the bars, advances the jump,
 * eat and attack timers, handles food contact, steering, swimming and air, and then checks for
 * death and for the level's win condition. PlayerAttack, PlayerFood, PlayerJump and SwimSet only
 * start timers or set flags that Update acts on. While any of jumpf, eatf or attackf is above
 * zero, new actions are refused.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    public GameObject swimBtn;
    public GameObject goBarOO,player;
	public GameObject[] foods;
	public GameObject[] dinos;
    public GameObject FadeRed;
    public GameObject FadeRedOO;
    public float runSpeed;
    public float turnSpeed;
    public float attackSpeed;
    public float jumpSpeed;
    public Transform trJump;
    public Transform trForward;
    public Transform trCenter;
    public int healthMax, healthCurrent;
    public int energyMax, energyCurrent;
    public int foodMax, foodCurrent;
    public int airCurrent;
    private GameManager gm;
    public Bar barHealth;
    public Bar barEnergy;
    public Bar barFood;
    public Bar barOO;
    public Bar barHealthE;
    public Bar barEnergyE;
    public Bar barFoodE;
    public UnityEngine.UI.Text counterXP,counterLEVEL;
    public UnityEngine.UI.Text winXP;
    public UnityEngine.UI.Text evolveXP;
    private float foodTimer;
    private Animation anim;
    public int animstate;
    private int levelUps;
    public int PPL;
    public float jumptimer,jumpf;
    public bool inair;
    public float eattimer,eatf;
    public float attacktimer,attackf;
    public PlayerTriggerCollider PTC;
    public GameObject btnFood;
    private float tbtn;
    private float trForwardTimer;

    public int counter1Velociraptor;
    public int counter2Ankylosaurus;
    public int counter3Brontosaurus;
    public int counter4Carnosaurus;
    public int counter5Parasaurolophuses;
    public int counter6Stegosaurus;
    public int counter7Triceraptors;

    public int counterStag;
    public int counterFox;
    public int counterPolarmen;
    public int counterWolf;
    public int counterFish;
    public int counterRat;
    public int counterRatEat;
    public int counterCat;
    public int counterDog;
    public int counterBird;
    public int counterCop;    
    public UnityEngine.UI.Text TEXTMISS;
    public Sprite[] SPRITEMISS;
    public GameObject textmission;
    public GameObject[] tutorials;
    public Transform L1TR,L2TR;



    /// <summary>
    /// Looks the sound object up by name on every call and plays its AudioSource, so each name
    /// passed here must match an active scene object.
    /// </summary>
    public void SoundPlay(string s)
    {
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Runs after Awake, which has already loaded playerInfo. On level 1 it switches the game to
    /// the "Pause" state and shows the tutorial panel at index 8.
    /// </summary>
    void Start()
    {
        if (gm.playerInfo.LevelCurrent == 1)
        {
            gm.ChangeState("Pause");
            tutorials[8].SetActive(true);
        }
        Debug.Log("<color=green><b>Level " + gm.playerInfo.LevelCurrent + " was loaded...</b></color>");
    }


    /// <summary>
    /// Spends XP to raise a stored evolve stat by 5: health costs 50, energy 20 and food 100. A
    /// purchase is refused when XP is short or the bar already sits at its maximum, and the saved
    /// value is read back from the bar afterwards. Example: with XP 60, buying health leaves 10 XP
    /// and asks barHealthE to go from 40 to 45. The XP label is refreshed even when nothing was
    /// bought.
    /// </summary>
    public void BuyXP(string s)
    {
        if (s == "health")
        {
            if (gm.playerInfo.XP >= 50 && barHealthE.pcur != barHealthE.pmax)
            {
                gm.playerInfo.XP -= 50;
                barHealthE.SetCurrent(barHealthE.pcur + 5);
                gm.playerInfo.PHEALTH = barHealthE.pcur;
            }
        }
        else if (s == "energy")
        {
            if (gm.playerInfo.XP >= 20 && barEnergyE.pcur != barEnergyE.pmax)
            {
                gm.playerInfo.XP -= 20;
                barEnergyE.SetCurrent(barEnergyE.pcur + 5);
                gm.playerInfo.PENERGY = barEnergyE.pcur;
            }
        }
        else if (s == "food")
        {
            if (gm.playerInfo.XP >= 100 && barFoodE.pcur != barFoodE.pmax)
            {
                gm.playerInfo.XP -= 100;
                barFoodE.SetCurrent(barFoodE.pcur + 5);
                gm.playerInfo.PFOOD = barFoodE.pcur;
            }
        }
        evolveXP.text = "XP " + gm.playerInfo.XP.ToString();
    }

    void Awake()
    {
        goBarOO = GameObject.Find("BarOO");
        barOO = goBarOO.GetComponent<Bar>();

        dinos = GameObject.FindGameObjectsWithTag("dino");
        foods = GameObject.FindGameObjectsWithTag("food");
        FadeRed = GameObject.Find("FadeRed");


        FadeRedOO = GameObject.Find("FadeRedOO");

        // GameManager sits on this same GameObject, and every later line that touches playerInfo
        // depends on this lookup and on LoadPlayerData filling it.
        gm = GetComponent<GameManager>();
        anim = GameObject.Find("BearPlayer").GetComponent<Animation>();
        animstate = 0;

        jumptimer = 0.8f;
        eattimer = 1f;
        attacktimer = 0.8f;

        // Maximums are set before the saved values are applied further down, and the air bar runs
        // from 0 to 100.
        barHealth.SetMax(healthMax);
        barEnergy.SetMax(energyMax);
        barFood.SetMax(foodMax);
        barOO.SetMax(100);

        // The save is loaded before it is read. XP is then zeroed, so XP counts only what this
        // level earns.
        gm.LoadPlayerData();
        healthCurrent = gm.playerInfo.PHEALTH;
        energyCurrent = gm.playerInfo.PENERGY;
        foodCurrent = gm.playerInfo.PFOOD;
        airCurrent = 100;
        gm.playerInfo.XP = 0;

        // PPL keeps the raw saved level, captured before the clamp to a minimum of 1 below.
        PPL = gm.playerInfo.PLEVEL;

        if (gm.playerInfo.PLEVEL <= 1)
        {
            gm.playerInfo.PLEVEL = 1;
        }

        // A save with no health left is restored to 25 health, energy and food and loses one
        // level, never going below 1. Example: saved level 3 becomes 2, and saved level 1 stays 1.
        if (healthCurrent <= 0)
        {

            gm.playerInfo.PHEALTH = 25;
            gm.playerInfo.PENERGY = 25;
            gm.playerInfo.PFOOD = 25;
            healthCurrent = gm.playerInfo.PHEALTH;
            energyCurrent = gm.playerInfo.PENERGY;
            foodCurrent = gm.playerInfo.PFOOD;

            gm.playerInfo.PLEVEL--;
            if (gm.playerInfo.PLEVEL <= 1)
            {
                gm.playerInfo.PLEVEL = 1;
            }
        }

        barHealth.SetCurrent(healthCurrent);
        barEnergy.SetCurrent(energyCurrent);
        barFood.SetCurrent(foodCurrent);
        barOO.SetCurrent(airCurrent);
        gm.playerInfo.XP = 0;

        // Mission text per level; these goals must match the win checks at the end of Update.
        // Levels outside 1 to 8 keep whatever text the object already had.
        if (gm.playerInfo.LevelCurrent == 1)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "Find and kill wolf";
        }
        else if (gm.playerInfo.LevelCurrent == 2)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "Find and kill 3 fox";
        }
        else if (gm.playerInfo.LevelCurrent == 3)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "Eat 5 fish";
        }
        else if (gm.playerInfo.LevelCurrent == 4)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "Kill 7 fox";
        }
        else if (gm.playerInfo.LevelCurrent == 5)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "Kill 5 wolf and 5 fox";
        }
        else if (gm.playerInfo.LevelCurrent == 6)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "Kill 4 stag and 5 wolf";
        }
        else if (gm.playerInfo.LevelCurrent == 7)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "Kill 5 stag and 13 fox";
        }
        else if (gm.playerInfo.LevelCurrent == 8)
        {
            textmission.GetComponent<UnityEngine.UI.Text>().text = "YOU MUST SURVIVE!";
            GameObject.Find("btnMis").SetActive(false);
        }

        // The mission panel copies the HUD mission label.
        TEXTMISS.text = textmission.GetComponent<UnityEngine.UI.Text>().text;

        // Odd levels spawn at L1TR and even ones at L2TR. For level 3, 3 % 2 == 1, so the player
        // starts at L1TR.
        if (gm.playerInfo.LevelCurrent % 2 == 1)
        {
            player.transform.position = L1TR.transform.position;
        }
        else
        {
            player.transform.position = L2TR.transform.position;
        }
    }

    public int GetXP()
    {
        return gm.playerInfo.XP;
    }

    public void SetXP(int x)
    {
        gm.playerInfo.XP = x;
    }

    public int GetPLEVEL()
    {
        return gm.playerInfo.PLEVEL;
    }

    public void SetPLEVEL(int x)
    {
        gm.playerInfo.PLEVEL = x;
    }

    /// <summary>
    /// Derives the level from XP by integer division: 57 XP gives level 5, and 9 XP gives 0.
    /// </summary>
    public void UpdateXP()
    {
        SetPLEVEL(GetXP() / 10);
    }

    /// <summary>
    /// Picks the idle or walk animation only when no action timer runs and stick y is near center
    /// (below 0.1). An x below 0.6 in size gives idle, otherwise walk. Turning scales with stick x
    /// and doubles above y = 35, the height this code treats as the water surface.
    /// </summary>
    public void RotatePlayer()
    {
        if (jumpf == 0 && eatf == 0 && attackf == 0 && Mathf.Abs(gm.JoyPos.y) < 0.1f)
        {
            if (Mathf.Abs(gm.JoyPos.x) < 0.6f)
            {
                animstate = 0;
            }                
            else
            {
                animstate = 5;
            }
        }

        if (player.transform.position.y > 35f)
        {
            player.transform.Rotate(new Vector3(0, gm.JoyPos.x * turnSpeed*2, 0));
        }
        else
        {
            player.transform.Rotate(new Vector3(0, gm.JoyPos.x * turnSpeed, 0));
        }
    }

    bool swimOn;
    private GameObject testObj;

    public void SwimSet(bool b)
    {
        swimOn = b;
    }

    float airTimer = 0f;

    /// <summary>
    /// Called every frame: the air ticks happen when airTimer wraps to zero, about every 0.75 s plus
    /// one frame.
    /// </summary>
    public void Swim()
    {
        airTimer+= Time.deltaTime;
        if (airTimer > 0.75f) airTimer = 0f;
        // At or below y = 35 the player is underwater. Each tick takes 2 air, and once air is
        // under 20 both red overlays restart on every tick. When air would go negative it is held
        // at 0 and each tick takes 2 health instead. From 100 air, tick 41 reaches 18 and starts
        // the fades, and tick 51 is the first to cost health.
        if (player.transform.position.y <= 35f)
        {
            if (airTimer == 0)
            {
                airCurrent-= 2;
                if (airCurrent < 20)
                {
                    FadeRedOO.GetComponent<FadeRed>().StartFade();
                    FadeRed.GetComponent<FadeRed>().StartFade();
                }
                if (airCurrent < 0)
                {
                    airCurrent = 0;
                    healthCurrent-= 2;
                }
            }

            // The swim button sets swimOn; while it is set the player moves forward at the current
            // runSpeed.
            if (swimOn)
            {
                if (player.transform.position.y <= 35f)
                {
                    player.transform.Translate(transform.forward * runSpeed * Time.deltaTime);
                }
            }
            else swimOn = false;

            if (jumpf == 0 && eatf == 0 && attackf == 0)
            {
                animstate = 1;
            }

            // The button and fog change only on the frame the player crosses the surface, guarded
            // by the button's own active state: fog ends at 100 underwater and at 140 above.
            if (!swimBtn.activeSelf)
            {
                swimBtn.SetActive(true);
                RenderSettings.fogEndDistance = 100;
            }
        }
        else
        {
            // Above the surface each tick refills 10 air, capped at 100.
            if (airTimer == 0)
            {
                airCurrent+= 10;
                if (airCurrent > 100)
                {
                    airCurrent = 100;
                }
            }

            if (swimBtn.activeSelf)
            {
                swimBtn.SetActive(false);
                RenderSettings.fogEndDistance = 140;
            }
        }
    }

    public float twt;

    /// <summary>
    /// twt is reset to 0.5 on every frame spent above the surface. After diving, the stick
    /// therefore cannot raise or lower the player until half a second has passed underwater.
    /// </summary>
    public void MovePlayer()
    {
        twt-=Time.deltaTime;
        if (twt < 0) twt = 0;
        if (jumpf == 0 && eatf == 0 && attackf == 0)
        {
            // On land, gravity is on and forward speed scales with stick y. Pulling back walks
            // backward at half speed with the walk animation.
            if (player.transform.position.y > 35f)
            {
                twt = 0.5f;
                player.GetComponent<Rigidbody>().useGravity = true;
                if (gm.JoyPos.y > 0.2f)
                {
                    animstate = 1;
                }
                
                if (gm.JoyPos.y > 0)
                {
                    player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y);
                }
                else if (gm.JoyPos.y < 0)
                {
                    animstate = 5;
                    player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y/2);
                }
            }
            else
            {                
                // Underwater, gravity is off and the player drifts forward at 5 times the size of
                // y, whichever way the stick points. It rises or dives with y once twt is 0 and
                // always sinks 2 units per second. Example: y = -0.5 with runSpeed 11 gives 2.5
                // forward and 5.5 + 2 = 7.5 down per second.
                player.transform.Translate(transform.forward * Mathf.Abs(gm.JoyPos.y) * Time.deltaTime*5);
                if (twt == 0)
                {
                    player.transform.Translate(Vector3.up * runSpeed * gm.JoyPos.y * Time.deltaTime*1);
                }
                player.transform.Translate(Vector3.down * Time.deltaTime*2);
                player.GetComponent<Rigidbody>().useGravity = false;
            }
            
        }
    }

    /// <summary>
    /// Starts an attack only when no action timer runs. Random.Range(1, 5) returns 1 to 4, so
    /// energy drops by one on one attack in four, floored at 0. attackf is set just before the
    /// damage test, so with attacktimer 0.8 the test passes on the press itself.
    /// </summary>
    public void PlayerAttack()
    {
        if (jumpf == 0 && eatf == 0 && attackf == 0)
        {
            SoundPlay("soundPunch1");
            if (UnityEngine.Random.Range(1, 5) == 2)
            {
                energyCurrent--;
            }
            if (energyCurrent < 0)
            {
                energyCurrent = 0;
            }
            attackf = attacktimer;


            Debug.Log(PTC.coltag + attackf);
            // A touched object tagged "dino" loses 5 health on its BotController. Range(1, 4)
            // gives 1 to 3, so soundDamage3 plays one time in three; afterwards the player is
            // pushed along its forward axis at attackSpeed.
            if (attackf > 0.2 && PTC.coltag == "dino")
            {
                if (PTC.colobj != null)
                {
                    PTC.colobj.GetComponent<BotController>().healthCurrent -= 5;
                }

                if (UnityEngine.Random.Range(1, 4) == 2) { SoundPlay("soundDamage3"); }
                else { SoundPlay("soundDamage2"); }
            }
            animstate = 4;
            player.GetComponent<Rigidbody>().velocity = player.transform.forward * attackSpeed;
        }
    }

    /// <summary>
    /// Works only while DinoEvents shows the food button, which is while the trigger holds food. It
    /// just starts the eat timer, and DinoEvents does the eating.
    /// </summary>
    public void PlayerFood()
    {
        if (btnFood.activeSelf && jumpf == 0 && eatf == 0 && attackf == 0)
        {
            animstate = 3;
            eatf = eattimer;
            Debug.Log("FOOD+");
        }
    }


    /// <summary>
    /// Only sets the jump timer; AnimUpdate applies the jump velocity on its next run.
    /// </summary>
    public void PlayerJump()
    {
        if (jumpf == 0 && eatf == 0 && attackf == 0)
        {
            animstate = 1;
            SoundPlay("soundJump");
            jumpf = jumptimer;
        }
    }

	/// <summary>
	/// The food button is shown while the trigger holds a food object. AnimUpdate runs just before
	/// this and takes one frame off eatf, so eatf is still near 1, above the 0.2 needed. Eating
	/// therefore happens on the first Play frame after the eat press: +5 health, +5 energy, +10
	/// food, and a "BotFish" counts toward the fish mission before the object is destroyed.
	/// </summary>
	public void DinoEvents() {
        if (PTC.coltag == "food" && PTC.colobj != null)
        {
            btnFood.SetActive(true);

            if (eatf > 0.2f)
            {
                healthCurrent += 5;
                energyCurrent += 5;
                foodCurrent += 10;

                if (PTC.colobj.name == "BotFish") { counterFish++; Debug.Log("Fish eat"); }

                Destroy(PTC.colobj);
                btnFood.SetActive(false);
                SoundPlay("soundEat");
            }
        }
        else btnFood.SetActive(false);
    }

    /// <summary>
    /// Counts the three action timers down to 0. inair makes the jump impulse fire once: the first
    /// frame with jumpf above 0 sets a velocity toward trJump scaled by jumpSpeed * 0.7, and inair
    /// clears only when jumpf runs out. While attackf is running the claw attack animation is
    /// forced. Any animstate without a branch leaves the current clip playing.
    /// </summary>
    public void AnimUpdate()
    {
        jumpf-= Time.deltaTime;
        if (jumpf < 0)
        {
            inair = false;
            jumpf = 0;
        }

        if (!inair)
        {
            if (jumpf > 0)
            {
                inair = true;
                player.GetComponent<Rigidbody>().velocity = (trJump.position - player.transform.position) * jumpSpeed*0.7f;
            }
        }

        eatf-= Time.deltaTime;
        if (eatf < 0)
        {
            eatf = 0;
        }

        attackf -= Time.deltaTime;
        if (attackf < 0)
        {
            attackf = 0f;
        }
        else
        {
            animstate = 4;
        }

        //Generate anim
        if (animstate == 0)
        {
            anim.CrossFade("idle4Legs");
        }
        else if (animstate == 1)
        {
            anim.CrossFade("run");
        }
        else if (animstate == 2)
        {
            anim.CrossFade("2LegsBiteAttack");
        }
        else if (animstate == 3)
        {
            anim.CrossFade("4LegsBiteAttack");
        }
        else if (animstate == 10)
        {
            anim.CrossFade("NONE");
        }
        else if (animstate == 4)
        {
            anim.CrossFade("4LegsClawsAttackL");
        }
        else if (animstate == 5)
        {
            anim.CrossFade("walk");
        }
    }

    /// <summary>
    /// Finishes the level. The current bar values become the evolve bars and the saved health,
    /// energy and food, the in-game menu is hidden, and both XP labels show the earned XP before
    /// gm.Win takes over.
    /// </summary>
    public void WINWIN()
    {
        barHealthE.SetCurrent(barHealth.pcur);
        barEnergyE.SetCurrent(barEnergy.pcur);
        barFoodE.SetCurrent(barFood.pcur);
        gm.playerInfo.PHEALTH = barHealth.pcur;
        gm.playerInfo.PENERGY = barEnergy.pcur;
        gm.playerInfo.PFOOD = barFood.pcur;
        gm.playerInfo.XP = GetXP();
        SoundPlay("soundWin");
        GameObject.Find("GameMenu").SetActive(false);

        winXP.text = "XP " + gm.playerInfo.XP.ToString();
        evolveXP.text = "XP " + gm.playerInfo.XP.ToString();
        gm.playerInfo.XP = GetXP();

        gm.Win();
    }

    void Update () {
        // trForward gets depth 0.4 every frame except the frame where its one-second timer wraps,
        // when the depth is 0.01 for that frame only.
        trForward.localScale = new Vector3(0.35f, 2.28f, 0.4f);
        trForwardTimer += Time.deltaTime;
        if (trForwardTimer > 1)
        {
            trForwardTimer = 0;
            trForward.localScale = new Vector3(0.35f, 2.28f, 0.01f);
        }

        tbtn += Time.deltaTime;
        if (tbtn > 1)
        {
            tbtn = 0;
        }

        

        if (gm.gameState == GameManager.GameState.Play)
        {
            
            // XP thresholds 300, 600, 1000, 1500 and 2000 each add one level once; levelUps tracks
            // how many were given, and only one can be given per frame.
            if (levelUps == 0 && gm.playerInfo.XP > 300)
            {
                levelUps++;
                gm.playerInfo.PLEVEL+=1;
                SoundPlay("soundCoin");
            }
            else if (levelUps == 1 && gm.playerInfo.XP > 600)
            {
                levelUps++;
                gm.playerInfo.PLEVEL+=1;
                SoundPlay("soundCoin");
            }
            else if (levelUps == 2 && gm.playerInfo.XP > 1000)
            {
                levelUps++;
                gm.playerInfo.PLEVEL+=1;
                SoundPlay("soundCoin");
            }
            else if (levelUps == 3 && gm.playerInfo.XP > 1500)
            {
                levelUps++;
                gm.playerInfo.PLEVEL+=1;
                SoundPlay("soundCoin");
            }
            else if (levelUps == 4 && gm.playerInfo.XP > 2000)
            {
                levelUps++;
                gm.playerInfo.PLEVEL+=1;
                SoundPlay("soundCoin");
            }

            //Decrease Food every 6 sec
            foodTimer += Time.deltaTime;
            if (foodTimer > 6f)
            {
                foodTimer = 0;
                foodCurrent--;
                // Once food is at 0, each 6-second step costs 1 health instead and food stays at
                // 0.
                if (foodCurrent <= 0)
                {
                    healthCurrent--;
                    foodCurrent = 0;
                }
            }
            
            // The bars are drawn before this frame's eating, swimming and death handling, so those
            // changes appear on the next frame.
            barHealth.SetCurrent(healthCurrent);
            barEnergy.SetCurrent(energyCurrent);
            barFood.SetCurrent(foodCurrent);
            barOO.SetCurrent(airCurrent);            
            counterXP.text = gm.playerInfo.XP.ToString();
            counterLEVEL.text = gm.playerInfo.PLEVEL.ToString();

            AnimUpdate();
            DinoEvents();

            //create controller
            if (gm.JoyPos.x < 0) { RotatePlayer(); }
            else if (gm.JoyPos.x > 0) { RotatePlayer(); }
            
            // The joystick backdrop is transparent while the stick is centered and faintly visible
            // (alpha 0.1) otherwise. It is looked up by name every frame.
            if (gm.JoyPos.x == 0 && gm.JoyPos.y == 0)
            {
                GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1f, 1f, 1f, 0f);
            }
            else
            {
                GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1f, 1f, 1f, 0.1f);
            }

            if (gm.JoyPos.y > 0.1f || gm.JoyPos.y < 0.2f)
            {
                MovePlayer();
            }

            // With the stick centered and no eat or jump running, idle is chosen. AnimUpdate has
            // already run this frame, so idle shows on the next one.
            if (gm.JoyPos.y == 0 && gm.JoyPos.x == 0 && eatf == 0 && jumpf == 0)
            {
                animstate = 0;
            }

            // Idle energy regain: Range(1, 300) gives 1 to 299, so about one idle frame in 299
            // adds 1 energy, capped at 100.
            if (gm.JoyPos.y == 0 && gm.JoyPos.x == 0)
            {
                if (UnityEngine.Random.Range(1, 300) == 7)
                {
                    energyCurrent++;
                }
                if (energyCurrent >= 100)
                {
                    energyCurrent = 100;
                }
            }
            // Speed follows energy: 25 energy gives 2.5 + 8.5 = 11, and 100 gives 18.5.
            runSpeed = (energyCurrent / 10f)+8.5f;            

            // On death, both the save and the live values reset to 25 so the next load starts
            // there, and then gm.Lose runs. The win checks below still run this frame.
            if (healthCurrent <= 0)
            {
                gm.playerInfo.PHEALTH = 25;
                gm.playerInfo.PENERGY = 25;
                gm.playerInfo.PFOOD = 25;
                healthCurrent = 25;
                foodCurrent = 25;
                energyCurrent = 25;
                
                SoundPlay("soundDie");
                                                
                gm.Lose();
            }


            //Check Win
            if (gm.playerInfo.LevelCurrent == 1 && counterWolf >= 1)
            {
                WINWIN();
            }
            else if (gm.playerInfo.LevelCurrent == 2 && counterFox >=3)
            {
                WINWIN();
            }
            else if (gm.playerInfo.LevelCurrent == 3 && counterFish >= 5)
            {
                WINWIN();                
            }
            else if (gm.playerInfo.LevelCurrent == 4 && counterFox >= 7)
            {
                WINWIN();
            }
            else if (gm.playerInfo.LevelCurrent == 5 && counterWolf >= 5 && counterFox >= 5)
            {
                WINWIN();
            }
            else if (gm.playerInfo.LevelCurrent == 6 && counterStag >= 4 && counterWolf >= 5)
            {
                WINWIN();
            }
            else if (gm.playerInfo.LevelCurrent == 7 && counterStag >= 5 && counterFox >= 13)
            {
                WINWIN();
            }
            else if (gm.playerInfo.LevelCurrent == 8 && counter1Velociraptor >= 1000)
            {
                WINWIN();                
            }
            
            // Swim runs last, so the air and health changes it makes are drawn on the next frame.
            Swim();

        }
    }
}
