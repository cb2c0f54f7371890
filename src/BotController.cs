/*
 * Runs wild animal bots each frame and picks animation clips by the GameObject's name. In Play a
 * living bot wanders in run or walk states. A dino-tagged bot that is agressive and within
 * distToFollow turns toward the player and, when its heddog object is near the player, randomly
 * bites the PlayerController found on GameManager. Health at or below zero awards XP and a kill
 * counter and retags the bot as food. Bots too far from the player are destroyed.
 */
using UnityEngine;

public class BotController : MonoBehaviour {
	public float distToFollow;
	public float distToAttack;
	public float speedDino;
	public int healthCurrent;
	public int healthMax;
	public bool agressive;

	/// <summary>
	/// Update moves the bot only in state 1 (five times runSpeed) and state 2 (three times); states
	/// 0 and 7 leave it standing.
	/// </summary>
	public int state;
	public GameObject heddog;
	/// <summary>
	/// When set, movement runs backward and chasing turns the bot 180 degrees away from the player.
	/// </summary>
	public bool moveback;

	float runSpeed, turnSpeed;
	bool isDead;
	Animation anim;
	float deadTimer;
	bool rt;
	GameManager gm;

	Vector3 tv;
	Quaternion tq;
	bool fly;

	void Awake() {
		deadTimer = 30f;
		// Health starts full on every instance and overrides any serialized healthCurrent.
		healthCurrent = healthMax;
		if (this.name != "BotFish" && this.name != "BotFish(Clone)") {
			anim = GetComponent<Animation> ();
			if (this.name == "BotPolar" || this.name == "BotPolar(Clone)") {
				anim.Play("walk1");
			} else {
				anim.Play("walk");
			}
		} else {
			// Fish keep their Animation on a child named Fish, so it is searched there, and Awake
			// plays no clip for them.
			anim = transform.FindChild ("Fish").gameObject.GetComponentInChildren<Animation> ();
		}
		// GameManager is found by name once, and Update reads gm every frame.
		gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();

	}

	/// <summary>
	/// Each enable resets the bot to walking (state 2) and restarts the walk clip, so a reactivated
	/// bot resumes wandering.
	/// </summary>
	void OnEnable() {
		state = 2;
		if (this.name != "BotFish" && this.name != "BotFish(Clone)") {
			if (this.name == "BotPolar" || this.name == "BotPolar(Clone)") {
				anim.Play("walk1");
			} else {
				anim.Play("walk");
			}
		} 
	}

	/// <summary>
	/// Sets state and plays the clip for this bot's exact name; turnSpeed is re-rolled only for
	/// state 1, and state 2 keeps the last roll.
	/// </summary>
	void ChangeState(int a) {
		state = a;
		if (a == 0) {
			if (this.name == "BotStag") {
				anim.Play("idle");
			}
			else if (this.name == "BotFox") {
				anim.Play("idle1");
			}
			else if (this.name == "BotWolf") {
				anim.Play("idleNormal");
			}
			else if (this.name == "BotFish") {
				anim.Play("swim");
			} else if (this.name == "BotPolar") {
				anim.Play("idle");
			}
		}
		else if (a == 1) {
			turnSpeed = Random.Range (-65f, 65f);
			if (this.name == "BotStag") {
				anim.Play ("run");
			}
			else if (this.name == "BotFox") {
				anim.Play("run");
			}
			else if (this.name == "BotWolf") {
				anim.Play("run");
			}
			else if (this.name == "BotFish") {
				anim.Play("swim");
			} else if (this.name == "BotPolar") {
				anim.Play("run");
			}
		}
		else if (a == 2) {
			if (this.name == "BotStag") {
				anim.Play ("walk");
			}
			else if (this.name == "BotFox") {
				anim.Play("walk");
			}
			else if (this.name == "BotWolf") {
				anim.Play("walk");
			}
			else if (this.name == "BotFish") {
				anim.Play("swim");
			} else if (this.name == "BotPolar") {
				anim.Play("walk1");
			}
		}
		else if (a == 7) {
			if (this.name == "BotStag") {
				anim.Play ("hornAttack1");
			}
			else if (this.name == "BotFox") {
				anim.Play("bite");
			}
			else if (this.name == "BotWolf") {
				anim.Play("standBite");
			}
			else if (this.name == "BotFish") {
				anim.Play("swim");
			} else if (this.name == "BotPolar") {
				anim.Play("punch");
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Outside Play nothing moves, and the corpse timer is paused.
		if (gm.gameState == GameManager.GameState.Play) {
			if (!isDead) {
				if (healthCurrent > 0) {
					// Any damage makes the bot agressive, and nothing here turns it back.
					if (healthCurrent < healthMax) {
						agressive = true;
					}
					if (state == 1) {
						// Yaw advances by turnSpeed degrees per second, with pitch and roll held
						// at zero so the bot stays upright.
						transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0));
						if (!moveback) {
							transform.position += transform.forward * runSpeed * 5 * Time.deltaTime;
						} else {
							transform.position -= transform.forward * runSpeed * 5 * Time.deltaTime;
						}
					} else if (state == 2) {
						transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0));
						if (!moveback) {
							transform.position += transform.forward * runSpeed * 3 * Time.deltaTime;
						} else {
							transform.position -= transform.forward * runSpeed * 3 * Time.deltaTime;
						}
					}

                    // Every 12th frame a value from 1 to 79 is drawn; 1 switches to running, 2 to
                    // walking, and other values keep the state.
                    if (Time.frameCount % 12 == 0)
                    {
                        int rn = Random.Range(1, 80);
                        if (rn == 0)
                        {
                            ChangeState(0);
                        }
                        if (rn == 1)
                        {
                            ChangeState(1);
                        }
                        if (rn == 2)
                        {
                            ChangeState(2);
                        }
                    }

                    if (this.gameObject.tag == "dino") {
						float distToPlayer = Vector3.Distance (gm.PL.transform.position, transform.position);
						// Destroy takes effect at the end of the frame, so the rest of this Update
						// still runs.
						if (distToPlayer > 200f) {
							Destroy (this.gameObject);
						}
						if (distToPlayer < distToFollow && agressive) {
							runSpeed = 5;
							transform.rotation = Quaternion.Euler(new Vector3(0, tq.eulerAngles.y, 0));
							// The look rotation is stored in tq and only its yaw is kept, so the
							// bot does not tilt when the player is above or below it.
							transform.rotation = Quaternion.LookRotation(gm.PL.transform.position - transform.position, Vector3.up);
							tq = transform.rotation;
							if (!moveback) {
								transform.rotation = Quaternion.Euler(new Vector3(0, tq.eulerAngles.y, 0));
							}
							else {
								transform.rotation = Quaternion.Euler(new Vector3(0, tq.eulerAngles.y + 180, 0));
							}
							// Every 10th frame one of eight values is rolled: 0 bites if the
							// player is within 7 units of heddog, costing 2 health, and 1 drops to
							// walking near the player.
							if (Time.frameCount % 10 == 0) {
								int rn = Random.Range(0, 8);
								if (rn == 0 && Vector3.Distance(gm.PL.transform.position, heddog.transform.position) < 7) {
									GameObject.Find ("GameManager").GetComponent<PlayerController> ().healthCurrent -= 2;
									GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundDamage");
									if (this.name == "BotStag") {
										GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundAttackStag");
									}
									else if (this.name == "BotWolf") {
										GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundAttackWolf");
									}
									else if (this.name == "BotFox") {
										GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundAttackFox");
									}
									ChangeState(7);
								}
								else if (rn == 1 && distToPlayer < distToAttack * 2) {
									ChangeState(2);
								}
								// Beyond twice distToAttack the bot switches to running whatever
								// was rolled.
								if (distToPlayer > distToAttack * 2) {
									ChangeState(1);
								}
								
							}
							// This always replaces the 5 set above: with speedDino 8 and
							// distToAttack 4, under 3 units the chaser moves at runSpeed 2.
							if (distToPlayer < distToAttack * 0.75f) {
								runSpeed = speedDino / 4;
							}
							else {
								runSpeed = speedDino;
							}
						}
						else {
							// Out of range, or not agressive, the bot wanders at speedDino.
							runSpeed = speedDino;
						}
					}
					// Fish despawn at 180 units and move at a fixed runSpeed of 1.
					if (this.name == "BotFish") {
						float distToPlayer = Vector3.Distance (gm.PL.transform.position, transform.position);
						if (distToPlayer > 180f) {
							Destroy (this.gameObject);
						}
						runSpeed = 1;
					}
				}
				else {
					// isDead latches, so XP, counters and the food tag are granted once per death.
					isDead = true;
					// Stag gives 120 XP, fox 80, and wolf and polar 100; any other name dies with
					// no reward, clip or tag change.
					if (this.name == "BotStag") {
						gm.playerInfo.XP += 120;
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().counterStag++;
						anim.Play ("death");
						this.gameObject.tag = "food";
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundDieStag");
					}
					else if (this.name == "BotFox") {
						this.gameObject.tag = "food";
						gm.playerInfo.XP += 80;
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().counterFox++;
						anim.Play("death");
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundDieFox");
					}
					else if (this.name == "BotWolf") {
						this.gameObject.tag = "food";
						gm.playerInfo.XP += 100;
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().counterWolf++;
						anim.Play("death");
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundDieWolf");
					}
					else if (this.name == "BotPolar") {
						this.gameObject.tag = "food";
						gm.playerInfo.XP += 100;
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().counterPolarmen++;
						anim.Play("die");
						GameObject.Find ("GameManager").GetComponent<PlayerController> ().SoundPlay ("soundDiePolar");
						}
				}
			}else {
				// The corpse stays for 30 seconds of Play time and is then destroyed.
				deadTimer -= Time.deltaTime;
				if (deadTimer < 0f) {
					Destroy (this.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Touching a botBorder trigger adds 180 degrees of yaw and sends the bot back the way it came.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if (col.tag == "botBorder") {
			tq = transform.rotation;
			transform.rotation = Quaternion.Euler(new Vector3(0, tq.eulerAngles.y + 180, 0));
		}
	}
}
