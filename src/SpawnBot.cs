/*
 * Turns a scene marker into a timed animal spawner. Awake sets the tuning values, caches the
 * "Player" transform and the PlayerController on "GameManager", and removes the marker's mesh.
 * Markers below height 39.5 become water spawners. Every half second Update rolls a random number:
 * land spawners may create a BotWolf, BotFox, BotStag or BotPolar from Resources, and water
 * spawners a BotFish. A spawn needs the player 70 to 180 units away and fewer than 7 objects in
 * the shared tagged array. It also needs no other object of that tag within 15 units, or 8 for
 * fish.
 */
using UnityEngine;

public class SpawnBot : MonoBehaviour {

    /// <summary>
    /// True for spawners placed below height 39.5; they spawn fish instead of land bots.
    /// </summary>
    bool isFish;

    /// <summary>
    /// Holds the dinos and foods arrays that every spawner reads and overwrites, so counts are
    /// shared across spawners.
    /// </summary>
    PlayerController plc;

    Transform pl;
    float dist;
    float minDist;

	// Use this for initialization
	void Awake () {

        // Spawning stops while the last refreshed array for the relevant tag holds 7 or more
        // objects.
        maxCount = 7;

        // Seconds between random rolls.
        timer = 0.5f;

        // The player must be farther than 70 and closer than 180 units, so bots appear only in a
        // ring around the player.
        distMax = 180;
        distMin = 70;

        // Looked up once by name; both objects must exist when Awake runs.
        pl = GameObject.Find("Player").transform;
        plc = GameObject.Find("GameManager").GetComponent<PlayerController>();

        // Strips the marker's visible mesh so only its transform remains in use.
        Destroy(GetComponent<MeshRenderer>());
        Destroy(GetComponent<MeshFilter>());

        if(transform.position.y<39.5f)
            isFish = true;
    }

    float t;
    float timer;

    int maxCount;

    GameObject g;
    int rnd;

    float distMax;
    float distMin;

    public bool isHuman;

    // Update is called once per frame
    void Update () {

        t += Time.deltaTime;

        if (t > timer)
        {

            // Reset to zero rather than reduced by timer, so at most one roll happens per frame
            // and leftover time is dropped.
            t = 0;

            if (!isFish)
            {

                // Integer Random.Range excludes its upper bound, giving 1 to 59. Values 2, 3 and 4
                // each pick a bot with chance 1/59 per roll, 5 leads to a further roll, and every
                // other value spawns nothing.
                rnd = Random.Range(1, 60);

                if (rnd == 2) //WOLF
                {

                    // The same player-distance ring applies in every branch.
                    dist = Vector3.Distance(pl.position, transform.position);

                    if (dist < distMax && dist > distMin)
                    {
                        // The count check uses the array from the last refresh, so objects
                        // destroyed since then still count toward maxCount until the next refresh.
                        if (plc.dinos.Length >= 0 && plc.dinos.Length < maxCount)
                        {

                            // A sentinel larger than any nearby distance; it stays unchanged when
                            // no tagged object exists.
                            minDist = 99999;

                            // Re-queried here so the spacing check sees current positions.
                            plc.dinos = null;
                            plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                            for (int i = 0; i < plc.dinos.Length; i++)
                            {

                                dist = Vector3.Distance(plc.dinos[i].transform.position, transform.position);

                                // Distances of 0.001 or less are ignored, so an object sitting
                                // exactly on the spawner does not block it.
                                if (dist > 0.001f && dist < minDist)
                                    minDist = dist;

                            }

                            // A new bot appears only if no "dino" is within 15 units; with none
                            // present, minDist stays 99999 and the bot spawns.
                            if (minDist > 15)
                            {
                                // Placed 1.5 units above the spawner with a random yaw of 0 to 358
                                // degrees, since the integer Range excludes 359. It is then
                                // parented under the object named "_PolarBearBots".
                                g = Instantiate(Resources.Load("BotWolf"), transform.position + new Vector3(0, 1.5f, 0), Quaternion.Euler(new Vector3(0, Random.Range(0, 359), 0))) as GameObject;
                                g.transform.parent = GameObject.Find("_PolarBearBots").transform;
                                g.name = "BotWolf";

                                // Refreshed after spawning so the shared count includes the new
                                // bot for the next spawner that checks it.
                                plc.dinos = null;
                                plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                            }

                        }
                    }

                }
                else if (rnd == 3) // FOX
                {

                    dist = Vector3.Distance(pl.position, transform.position);

                    if (dist < distMax && dist > distMin)
                    {
                        if (plc.dinos.Length >= 0 && plc.dinos.Length < maxCount)
                        {

                            minDist = 99999;

                            plc.dinos = null;
                            plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                            for (int i = 0; i < plc.dinos.Length; i++)
                            {

                                dist = Vector3.Distance(plc.dinos[i].transform.position, transform.position);

                                if (dist > 0.001f && dist < minDist)
                                    minDist = dist;

                            }

                            if (minDist > 15)
                            {
                                // Same rules as the wolf branch, using the "BotFox" prefab.
                                g = Instantiate(Resources.Load("BotFox"), transform.position + new Vector3(0, 1.5f, 0), Quaternion.Euler(new Vector3(0, Random.Range(0, 359), 0))) as GameObject;
                                g.transform.parent = GameObject.Find("_PolarBearBots").transform;
                                g.name = "BotFox";

                                plc.dinos = null;
                                plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                            }

                        }
                    }

                }
                else if (rnd == 4) // STAG
                {

                    dist = Vector3.Distance(pl.position, transform.position);

                    if (dist < distMax && dist > distMin)
                    {
                        if (plc.dinos.Length >= 0 && plc.dinos.Length < maxCount)
                        {

                            minDist = 99999;

                            plc.dinos = null;
                            plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                            for (int i = 0; i < plc.dinos.Length; i++)
                            {

                                dist = Vector3.Distance(plc.dinos[i].transform.position, transform.position);

                                if (dist > 0.001f && dist < minDist)
                                    minDist = dist;

                            }

                            if (minDist > 15)
                            {
                                // Raised 2 units rather than 1.5.
                                g = Instantiate(Resources.Load("BotStag"), transform.position + new Vector3(0, 2, 0), Quaternion.Euler(new Vector3(0, Random.Range(0, 359), 0))) as GameObject;
                                g.transform.parent = GameObject.Find("_PolarBearBots").transform;
                                g.name = "BotStag";

                                plc.dinos = null;
                                plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                            }

                        }
                    }

                }
                else if (rnd == 5)
                {

                    // A second roll of 1 to 4 where only 2 passes, so this bot's chance per roll
                    // is 1/59 × 1/4 = 1/236.
                    if (Random.Range(1, 5) == 2)
                    {
                        dist = Vector3.Distance(pl.position, transform.position);

                        if (dist < distMax && dist > distMin)
                        {
                            if (plc.dinos.Length >= 0 && plc.dinos.Length < maxCount)
                            {

                                minDist = 99999;

                                plc.dinos = null;
                                plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                                for (int i = 0; i < plc.dinos.Length; i++)
                                {

                                    dist = Vector3.Distance(plc.dinos[i].transform.position, transform.position);

                                    if (dist > 0.001f && dist < minDist)
                                        minDist = dist;

                                }

                                if (minDist > 15)
                                {
                                    g = Instantiate(Resources.Load("BotPolar"), transform.position + new Vector3(0, 2, 0), Quaternion.Euler(new Vector3(0, Random.Range(0, 359), 0))) as GameObject;
                                    g.transform.parent = GameObject.Find("_PolarBearBots").transform;
                                    g.name = "BotPolar";

                                    plc.dinos = null;
                                    plc.dinos = GameObject.FindGameObjectsWithTag("dino");
                                }

                            }
                        }
                    }

                }
            }// ENDIF NO FISH
            else
            {

                // Range 1 to 33 with only 2 spawning, so each roll spawns a fish with chance 1/33.
                rnd = Random.Range(1, 34);

                if (rnd == 2) //FISH
                {

                    dist = Vector3.Distance(pl.position, transform.position);

                    if (dist < distMax && dist > distMin)
                    {
                        // Fish use the "food" tag and the foods array, so their cap of 7 is
                        // counted separately from land bots.
                        if (plc.foods.Length >= 0 && plc.foods.Length < maxCount)
                        {

                            minDist = 99999;

                            plc.foods = null;
                            plc.foods = GameObject.FindGameObjectsWithTag("food");
                            for (int i = 0; i < plc.foods.Length; i++)
                            {

                                dist = Vector3.Distance(plc.foods[i].transform.position, transform.position);

                                if (dist > 0.001f && dist < minDist)
                                    minDist = dist;

                            }

                            // Fish need only 8 units of spacing instead of 15.
                            if (minDist > 8)
                            {
                                // Float Random.Range includes both ends, so the height offset lies
                                // anywhere from -1.1 to 1.1.
                                g = Instantiate(Resources.Load("BotFish"), transform.position + new Vector3(0, Random.Range(-1.1f, 1.1f), 0), Quaternion.Euler(new Vector3(0, Random.Range(0, 359), 0))) as GameObject;
                                g.transform.parent = GameObject.Find("_PolarBearBots").transform;
                                g.name = "BotFish";

                                plc.foods = null;
                                plc.foods = GameObject.FindGameObjectsWithTag("food");
                            }

                        }
                    }

                }
            } //end else

        }// ENDIF TIMER


    }
}
