/*
 * Runs the player side of a wave-based zombie shooter: it draws the health, score and wave HUD,
 * turns mouse or touch input into raycast shots from the main camera, damages and scores the
 * zombies it hits, and moves the game through four waves. Start places the player and activates
 * the first zombie of each spawn array for whichever static wave flag is set. Shoot advances an
 * array's index when its current zombie dies, so each array brings its zombies in one at a time.
 * Update watches the static aliveZombie counter to switch wave flags and schedule the next wave's
 * setup, and it handles pause and end screens through Time.timeScale. Short cooldowns are flags
 * that are set on use and cleared by Invoke callbacks.
 */
using UnityEngine;

public class PlayerCtrl : MonoBehaviour
{
    /// <summary>
    /// Effect prefabs are spawned at the ray hit point or the gun. blood and endBlood are spawned
    /// by Injured with no position given.
    /// </summary>
    public Transform blood, endBlood, prefabShoot, prefabBloodShoot, prefabDustShoot, prefabMetalShoot, gunPosition, shootOrigin;
    /// <summary>
    /// Set in Start to the main camera's transform, so shots travel exactly where the player is
    /// looking.
    /// </summary>
    private Transform shootRayOrigin;
    public AudioClip walkStep, weaponShoot, weaponReload, metalShoot;
    public GameObject gun;
    public Transform shootFlame;
    private RaycastHit hitInfo;
    /// <summary>
    /// Cooldown gates: each is set when its action happens and cleared by a matching waitFor
    /// callback scheduled with Invoke. reload is cleared after 2.5 s, shoot after 0.2 s and
    /// metal_shoot after 0.3 s.
    /// </summary>
    private bool reload = false, shoot = false, metal_shoot = false;
    /// <summary>
    /// Static so other scripts can read it. It starts at 100, and each LeftHand trigger removes 1.
    /// OnGUI scales the health bar width by life / 100.
    /// </summary>
    public static float life = 100;
    /// <summary>
    /// Magazine size: once noOfShoot reaches this value, Shoot starts a reload and sets noOfShoot
    /// back to 0.
    /// </summary>
    public static int maxBullet = 20;
    /// <summary>
    /// Limits zombie damage to one application per 0.3 s. Shoot can run every frame while fire is
    /// held, so without this gate damage would stack per frame.
    /// </summary>
    private bool zombieInjured = false;
    /// <summary>
    /// Only read here, where it switches on the injured overlay in OnGUI; this class never assigns
    /// it.
    /// </summary>
    public static bool isAttack = false;

    /// <summary>
    /// Each array is a queue of zombies for one spawn point. Only the entry at the matching index
    /// is active, and killing it activates the next entry.
    /// </summary>
    public GameObject[] zombieArr1, zombieArr2, zombieArr3, zombieArr4, zombieArr5, zombieArr6, zombieArr8, zombieArr10, zombieArr11, zombieArr12, zombieArr13, zombieArr14, zombieArr15, zombieArr16, zombieArr17, zombieArr18;
    /// <summary>
    /// Current position in each matching array. An index only grows, and it stops at Length - 1.
    /// </summary>
    private int index1 = 0, index2 = 0, index3 = 0, index4 = 0, index5 = 0, index6 = 0, index8 = 0, index10 = 0, index11 = 0, index12 = 0, index13 = 0, index14 = 0, index15 = 0, index16 = 0, index17 = 0, index18 = 0;
    /// <summary>
    /// Exactly one flag is expected to be true when Start runs. Update clears the current flag and
    /// sets the next one when aliveZombie reaches 0.
    /// </summary>
    public static bool wave1 = false, wave2 = false, wave3 = false, wave4 = false;
    /// <summary>
    /// Any non-empty text is drawn in the middle of the screen by OnGUI. WaveTextHideFunc clears it
    /// 3 s after a wave starts.
    /// </summary>
    private static string waveText = string.Empty;
    /// <summary>
    /// Screen-space area of the mobile fire button. It is computed once in Start, so it does not
    /// follow later resolution changes.
    /// </summary>
    private Rect rectFire;
    /// <summary>
    /// aliveZombie counts down as zombies die, and reaching 0 or less ends the wave. totalZombie is
    /// set alongside it but is not read in this class. noOfShoot counts the shots fired from the
    /// current magazine.
    /// </summary>
    public static int aliveZombie = 15, totalZombie = 15, noOfShoot;
    public static float score = 0.0f;
    public GUISkin gskin;
    public Texture healthBar, health, scoreBar, injuredImage;
    public GameObject missonFailed, missionComplete, pauseOption, fireButton, pauseButton, player;
    public Transform newPosition, oldPosition;
    /// <summary>
    /// When true, the HUD and firing stop, sound is muted and ads are shown. It is set by the
    /// Escape key and by the end screens.
    /// </summary>
    public static bool screen_Paused;
    public Fade_In_Script1 fadeIn1;
    public Fade_In_Script2 fadeIn2;
    public Fade_In_Script3 fadeIn3;
    public Fade_In_Script4 fadeIn4;
    public AudioClip burinigFire;
    /// <summary>
    /// Set by the mission failed and mission complete screens so that Escape cannot resume play
    /// behind them.
    /// </summary>
    public static bool missionScreenPaused = false;
    public bool ChartBoostAds = false;

    /// <summary>
    /// Immediate-mode HUD. Every size is a fraction of Screen.height, so the bars keep their shape
    /// across aspect ratios, while positions are fractions of Screen.width.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = gskin;
        // Health fill width in pixels. For example, with life 50 on a 1080-pixel-high screen: 0.5
        // × 1080 × 0.686 ≈ 370 px, and at full life about 741 px.
        float healthPos = ((life / 100) * Screen.height) * 0.686f;

        if (!screen_Paused)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.14f, Screen.height * 0.045f, Screen.height * 0.85f, Screen.height * 0.07f), healthBar); //health bar        
            GUI.DrawTexture(new Rect(Screen.width * 0.166f, Screen.height * 0.055f, healthPos, Screen.height * 0.032f), health); //health

            GUI.DrawTexture(new Rect(Screen.width * 0.67f, Screen.height * 0.028f, Screen.height * 0.45f, Screen.height * 0.09f), scoreBar); //score bar
            GUI.Label(new Rect(Screen.width * 0.81f, Screen.height * 0.046f, Screen.height * 0.25f, Screen.height * 0.25f), score.ToString(), gskin.customStyles[1]);

            // OnGUI runs several times per frame, so the pause button's visibility is re-asserted
            // each call to follow screen_Paused.
            pauseButton.SetActive(true);


            if (isAttack)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.4f, Screen.height * 0.7f, Screen.height * 0.4f), injuredImage); //injure Image
            }

            if (waveText != string.Empty)
            {
                // The label is centred with fixed pixel offsets, not screen fractions, so its
                // placement shifts on different resolutions.
                GUI.Label(new Rect(((Screen.width / 2) - 140), ((Screen.height / 2) - 100), Screen.height * 0.25f, Screen.height * 0.25f), waveText, gskin.customStyles[2]);
            }
        }
        else
        {
            pauseButton.SetActive(false);
        }
    }
    /// <summary>
    /// Lets a pause or end screen show the interstitial and banner only once. Update's unpaused
    /// branch resets it.
    /// </summary>
    private bool isAdShown = false;
    void Start()
    {
        isAdShown = false;
        // Applies the saved sound preference before anything plays. Any value other than "OFF",
        // including a missing key, leaves sound on.
        if (PlayerPrefs.GetString("SoundOnOff") == "OFF")
        {
            GetComponent<AudioSource>().volume = 0;
            AudioListener.volume = 0;
            GetComponent<AudioSource>().mute = true;

        }
        else
        {
            GetComponent<AudioSource>().volume = 1;
            AudioListener.volume = 1;
            GetComponent<AudioSource>().mute = false;
        }
        // Starts the looping fire ambience: the first call comes after 0.2 s, then one every 1.032
        // s for the life of this object.
        InvokeRepeating("soundBurningFire", 0.2f, 1.032f);

        fadeIn1.enabled = true;
        // Makes the reload clip play 1.2 times faster. Reload timing in Shoot relies on
        // IsPlaying("Reload"), so this shortens the time during which firing is blocked.
        gun.GetComponent<Animation>()["Reload"].speed = 1.2f;
        shootRayOrigin = Camera.main.transform;

        // Square button near the top right with side 0.236 × height. On a 1920×1080 screen the
        // side is about 255 px and x ≈ 1920 − 256 − 5 = 1659.
        rectFire = new Rect(Screen.width - Screen.height * 0.237f - 5, Screen.height * 0.08f, Screen.height * 0.236f, Screen.height * 0.236f);

        // Lets a scene start directly at any wave. Waves 1 and 2 use oldPosition and a yaw range
        // of −20..120, waves 3 and 4 use newPosition and −195..35. Each branch activates the
        // current entry of its own arrays and sets the kill target.
        if (wave1)
        {
            player.transform.position = oldPosition.position;
            FPSCamCtrl.minY = -50;
            FPSCamCtrl.maxY = 40;
            FPSCamCtrl.minX = -20;
            FPSCamCtrl.maxX = 120;
            waveText = "WAVE 1";
            Invoke("WaveTextHideFunc", 3.0f);

            zombieArr1[index1].SetActive(true);
            zombieArr2[index2].SetActive(true);
            zombieArr3[index3].SetActive(true);

            // The kill target is a fixed number, not derived from the array lengths, so it must
            // match the total number of zombies the wave's arrays can release.
            totalZombie = aliveZombie = 15;
        }
        else if (wave2)
        {
            player.transform.position = oldPosition.position;
            FPSCamCtrl.minY = -50;
            FPSCamCtrl.maxY = 40;
            FPSCamCtrl.minX = -20;
            FPSCamCtrl.maxX = 120;
            waveText = "WAVE 2";
            Invoke("WaveTextHideFunc", 3.0f);

            zombieArr4[index4].SetActive(true);
            zombieArr5[index5].SetActive(true);
            zombieArr6[index6].SetActive(true);
            zombieArr8[index8].SetActive(true);

            totalZombie = aliveZombie = 20;
        }
        else if (wave3)
        {
            player.transform.position = newPosition.position;
            FPSCamCtrl.minY = -50;
            FPSCamCtrl.maxY = 40;
            FPSCamCtrl.minX = -195;
            FPSCamCtrl.maxX = 35;
            waveText = "WAVE 3";
            Invoke("WaveTextHideFunc", 3.0f);

            zombieArr10[index10].SetActive(true);
            zombieArr11[index11].SetActive(true);
            zombieArr12[index12].SetActive(true);
            zombieArr13[index13].SetActive(true);

            totalZombie = aliveZombie = 20;
        }
        else if (wave4)
        {
            player.transform.position = newPosition.position;
            FPSCamCtrl.minY = -50;
            FPSCamCtrl.maxY = 40;
            FPSCamCtrl.minX = -195;
            FPSCamCtrl.maxX = 35;
            waveText = "WAVE 4";
            Invoke("WaveTextHideFunc", 3.0f);

            zombieArr14[index14].SetActive(true);
            zombieArr15[index15].SetActive(true);
            zombieArr16[index16].SetActive(true);
            zombieArr17[index17].SetActive(true);
            zombieArr18[index18].SetActive(true);

            totalZombie = aliveZombie = 25;
        }
    }

    //playe injured
    public void Injured()
    {
        // Only an exact 0 spawns the end effect. A positive life loses 1 per call, so starting
        // from 100 it reaches exactly 0 after 100 hits. A negative life does nothing.
        if (life == 0)
        {
            Instantiate(endBlood);
        }
        else if (life > 0)
        {
            life -= 1;
            Instantiate(blood);
        }
    }

    //shooting function
    private void Shoot()
    {
        // Firing is allowed only while the magazine has rounds and the reload clip is not playing.
        // Otherwise control falls to the reload branch below.
        if (noOfShoot < maxBullet && !gun.GetComponent<Animation>().IsPlaying("Reload"))
        {

            //ray shoot from shootRayOrigin
            if (Physics.Raycast(shootRayOrigin.position, shootRayOrigin.forward, out hitInfo))
            {
                // Impact effects face back toward the camera through LookAt and are destroyed
                // after 0.3 s.
                Transform clone;
                //Directly hit the Zombi then destroy
                if (hitInfo.transform.tag == "Zombi-1" || hitInfo.transform.tag == "Zombi-2" || hitInfo.transform.tag == "Zombi-3" ||
                        hitInfo.transform.tag == "Zombi-5" || hitInfo.transform.tag == "Zombi-10" || hitInfo.transform.tag == "Zombi-11"
                                || hitInfo.transform.tag == "Zombi-12" || hitInfo.transform.tag == "Zombi-13" || hitInfo.transform.tag == "Zombi-14"
                                || hitInfo.transform.tag == "Zombi-15" || hitInfo.transform.tag == "Zombi-16" || hitInfo.transform.tag == "Zombi-17" || hitInfo.transform.tag == "Zombi-18")
                {

                    // Only the listed tags reach this code, so every object carrying one of them
                    // must have a ZombiCtrlScript.
                    ZombiCtrlScript objZombiCtrlScript = hitInfo.transform.GetComponent<ZombiCtrlScript>();

                    // Damage is applied at most once per 0.3 s. The death check below still runs
                    // on every call, even when no damage was applied.
                    if (!zombieInjured)
                    {
                        objZombiCtrlScript.life -= objZombiCtrlScript.ShootPowerLost; // zombie life reduce                        
                        clone = Instantiate(prefabBloodShoot, hitInfo.point, shootRayOrigin.rotation);
                        clone.LookAt(shootRayOrigin.position);
                        Destroy(clone.gameObject, 0.3f);
                        zombieInjured = true;
                        Invoke("waitForZombieInjured", 0.3f);
                    }

                    // isDeath makes sure score and aliveZombie change only once per zombie, even
                    // though a corpse stays hittable for the 2.5 s before it is destroyed.
                    if (objZombiCtrlScript.life <= 0)
                    {
                        //zombie dead
                        hitInfo.collider.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                        if (!objZombiCtrlScript.isDeath)
                        {
                            score += objZombiCtrlScript.deathScore;
                            aliveZombie--;

                        }
                      
                        // A repeat hit during those 2.5 s schedules another Destroy on the same
                        // object, which can do nothing once the object is gone.
                        Destroy(hitInfo.collider.gameObject, 2.5f);

                        // Each wave maps hit tags to its own spawn arrays. Wave 2 reuses the tags
                        // Zombi-1, Zombi-2 and Zombi-3 for arrays 4, 5 and 6, and uses Zombi-5 for
                        // array 8.
                        if (wave1)
                        {
                            if (hitInfo.transform.tag == "Zombi-1")
                            {
                                // Advances the queue for a death. With an array of length 5, the
                                // kills at indices 0 to 3 activate entries 1 to 4, and the kill at
                                // index 4 only marks the zombie dead.
                                if (index1 != zombieArr1.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index1 += 1;
                                    zombieArr1[index1].SetActive(true);
                                    print("index1:" + index1);
                                }
                                // At the last entry nothing is activated, but isDeath is still set
                                // so that further hits do not score again.
                                if (index1 == zombieArr1.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-2")
                            {
                                if (index2 != zombieArr2.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index2 += 1;
                                    zombieArr2[index2].SetActive(true);
                                    print("index2:" + index2);
                                }
                                if (index2 == zombieArr2.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-3")
                            {
                                if (index3 != zombieArr3.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index3 += 1;
                                    zombieArr3[index3].SetActive(true);
                                    print("index3:" + index3);
                                }
                                if (index3 == zombieArr3.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }

                        }
                        else if (wave2)
                        {

                            // Same queue logic as wave 1, using index4, index5, index6 and index8.
                            if (hitInfo.transform.tag == "Zombi-1")
                            {
                                if (index4 != zombieArr4.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index4 += 1;
                                    zombieArr4[index4].SetActive(true);
                                    print("index4:" + index4);
                                }
                                if (index4 == zombieArr4.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-2")
                            {
                                if (index5 != zombieArr5.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index5 += 1;
                                    zombieArr5[index5].SetActive(true);
                                    print("index5:" + index5);
                                }
                                if (index5 == zombieArr5.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-3")
                            {
                                if (index6 != zombieArr6.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index6 += 1;
                                    zombieArr6[index6].SetActive(true);
                                    print("index6:" + index6);
                                }
                                if (index6 == zombieArr6.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-5")
                            {
                                if (index8 != zombieArr8.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index8 += 1;
                                    zombieArr8[index8].SetActive(true);
                                    print("index8:" + index8);
                                }
                                if (index8 == zombieArr8.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                        }
                        else if (wave3)
                        {
                            // Wave 3 matches tags Zombi-10 to Zombi-13 to arrays 10 to 13.
                            if (hitInfo.transform.tag == "Zombi-10")
                            {
                                if (index10 != zombieArr10.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index10 += 1;
                                    zombieArr10[index10].SetActive(true);
                                    print("index10:" + index10);
                                }
                                if (index10 == zombieArr10.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-11")
                            {
                                if (index11 != zombieArr11.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index11 += 1;
                                    zombieArr11[index11].SetActive(true);
                                    print("index11:" + index11);
                                }
                                if (index11 == zombieArr11.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-12")
                            {
                                if (index12 != zombieArr12.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index12 += 1;
                                    zombieArr12[index12].SetActive(true);
                                    print("index12:" + index12);
                                }
                                if (index12 == zombieArr12.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-13")
                            {
                                if (index13 != zombieArr13.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index13 += 1;
                                    zombieArr13[index13].SetActive(true);
                                    print("index13:" + index13);
                                }
                                if (index13 == zombieArr13.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                        }
                        else if (wave4)
                        {

                            // Wave 4 matches tags Zombi-14 to Zombi-18 to arrays 14 to 18.
                            if (hitInfo.transform.tag == "Zombi-14")
                            {
                                if (index14 != zombieArr14.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index14 += 1;
                                    zombieArr14[index14].SetActive(true);
                                    print("index14:" + index14);
                                }
                                if (index14 == zombieArr14.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-15")
                            {
                                if (index15 != zombieArr15.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index15 += 1;
                                    zombieArr15[index15].SetActive(true);
                                    print("index15:" + index15);
                                }
                                if (index15 == zombieArr15.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-16")
                            {
                                if (index16 != zombieArr16.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index16 += 1;
                                    zombieArr16[index16].SetActive(true);
                                    print("index16:" + index16);
                                }
                                if (index16 == zombieArr16.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-17")
                            {
                                if (index17 != zombieArr17.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index17 += 1;
                                    zombieArr17[index17].SetActive(true);
                                    print("index17:" + index17);
                                }
                                if (index17 == zombieArr17.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                            else if (hitInfo.transform.tag == "Zombi-18")
                            {
                                if (index18 != zombieArr18.Length - 1 && !objZombiCtrlScript.isDeath)
                                {
                                    objZombiCtrlScript.isDeath = true;
                                    index18 += 1;
                                    zombieArr18[index18].SetActive(true);
                                    print("index18:" + index18);
                                }
                                if (index18 == zombieArr18.Length - 1) { objZombiCtrlScript.isDeath = true; }
                            }
                        }
                    }
                }
                // metal shoot
                else if (hitInfo.transform.tag == "car")
                {
                    // Hits on objects tagged car spawn a spark effect and a metal sound at most
                    // once per 0.3 s.
                    if (!metal_shoot)
                    {
                        clone = Instantiate(prefabMetalShoot, hitInfo.point, shootRayOrigin.rotation);
                        clone.LookAt(shootRayOrigin.position);
                        Destroy(clone.gameObject, 0.3f);
                        if (PlayerPrefs.GetString("SoundOnOff") == "ON") { GetComponent<AudioSource>().PlayOneShot(metalShoot, 1f); }
                        
                        metal_shoot = true;
                        Invoke("waitForMetalShoot", 0.3f);
                    }

                }
                //Shooting wall
                else
                {
                    // Any other surface gets a dust puff with no cooldown.
                    clone = Instantiate(prefabDustShoot, hitInfo.point, shootRayOrigin.rotation);
                    clone.LookAt(shootRayOrigin.position);
                    Destroy(clone.gameObject, 0.3f);
                }

            }

            // A round is spent only when the 0.2 s fire cooldown is clear. The raycast above runs
            // on every call, so the effects can appear more often than rounds are used.
            if (!shoot)
            {
                gun.GetComponent<Animation>().Play("Fire");
                if (PlayerPrefs.GetString("SoundOnOff") == "ON") { GetComponent<AudioSource>().PlayOneShot(weaponShoot, 1f); }
                noOfShoot++;
                // Firing cancels the reload flag, so that a later empty magazine can start a new
                // reload.
                reload = false;
                shoot = true;
                Invoke("waitForShoot", 0.2f);

                // Muzzle flash at the gun position, destroyed after 0.2 s to match the fire
                // cooldown.
                Transform shootClone = Instantiate(prefabShoot, gunPosition.position, gunPosition.rotation);
                shootClone.LookAt(gunPosition.position);
                Destroy(shootClone.gameObject, 0.2f);
            }
        }
        else if (!reload && !gun.GetComponent<Animation>().IsPlaying("Reload"))
        {
            //when reload gun

            Invoke("waitForReload", 2.5f);
            // Reached when the magazine is empty or a reload is running; the guard above starts a
            // reload only if neither one is already active. waitForReload, scheduled just above,
            // resets the counters after 2.5 s.
            gun.GetComponent<Animation>().Play("Reload");
            if (PlayerPrefs.GetString("SoundOnOff") == "ON") { GetComponent<AudioSource>().PlayOneShot(weaponReload, 1f); }
            noOfShoot = 0;
            reload = true;

        }

        // Reloads at once after the shot that empties the magazine. With maxBullet 20, the 20th
        // shot makes noOfShoot 20, which starts the reload and sets the count back to 0 in the
        // same call.
        if (noOfShoot == maxBullet)
        {
            Invoke("waitForReload", 2.5f);
            gun.GetComponent<Animation>().Play("Reload");
            if (PlayerPrefs.GetString("SoundOnOff") == "ON") { GetComponent<AudioSource>().PlayOneShot(weaponReload, 1f); }
            noOfShoot = 0;
            reload = true;
        }

    }

    //if zombie left hand will attacking on player then player life left
    void OnTriggerEnter(Collider other)
    {
        // Each trigger entry by an object named LeftHand costs 1 life. Staying inside the trigger
        // does not cost more.
        if (other.transform.name == "LeftHand")
        {
            Injured();
        }
    }

    void Update()
    {

        // The sound preference is re-applied every frame. The pause block at the end of Update
        // then overrides it while paused.
        if (PlayerPrefs.GetString("SoundOnOff") == "OFF")
        {
            GetComponent<AudioSource>().volume = 0;
            AudioListener.volume = 0;
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().volume = 1;
            AudioListener.volume = 1;
            GetComponent<AudioSource>().mute = false;
        }

        //idel animation if not shooting        
        if (!GetComponent<Animation>().IsPlaying("Arms Shoot"))
        {
            // Returns the arms to the idle clip whenever the shoot clip is not playing.
            GetComponent<Animation>().Play("Arms Idle");
        }

        // walk sound
        if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
        {
            // Plays walkStep only when the source is idle, so the step sound is not restarted
            // every frame.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = walkStep;
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // Clearing the clip when the player is still stops a new step sound from starting. It
            // does not stop a sound that is already playing.
            GetComponent<AudioSource>().clip = null;
        }

        //firing in pc
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Only the Windows editor uses the mouse. Holding the button calls Shoot each frame
            // while the arms shoot clip is not playing.
            if (Input.GetMouseButton(0) && !GetComponent<Animation>().IsPlaying("Arms Shoot") && !screen_Paused)
            {
                Shoot();
            }
        }
        else // touch fireButton on Mobile
        {
            // Every touch inside rectFire calls Shoot, so two fingers on the button make two calls
            // in one frame.
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (rectFire.Contains(Input.touches[i].position) && Input.touchCount > 0 && !screen_Paused)
                {
                    Shoot();
                }
            }
        }

        //call missionfailed screen
        if (life <= 0)
        {
            // This is scheduled again on every frame while life is 0 or less. Once the first call
            // pauses the game, timeScale 0 freezes the remaining timers, and the screen_Paused
            // guard in waitForMissionFailed stops any repeated setup.
            Invoke("waitForMissionFailed", 2.3f);
        }

        //wave changing
        if (aliveZombie <= 0 && wave1)
        {
            // The flag switch and the counter reset happen in the same frame, so the branch fires
            // only once. The spawning and fade for the new wave follow 2.3 s later.
            Invoke("changeWave2", 2.3f);

            wave1 = false; wave2 = true;
            aliveZombie = totalZombie = 20;
        }
        else if (aliveZombie <= 0 && wave2)
        {
            Invoke("changeWave3", 2.3f);
            wave2 = false; wave3 = true;
            aliveZombie = totalZombie = 20;
        }
        else if (aliveZombie <= 0 && wave3)
        {
            Invoke("changeWave4", 2.3f);
            wave3 = false; wave4 = true;
            aliveZombie = totalZombie = 25;
        }
        else if (aliveZombie <= 0 && wave4)
        {
            // Clearing wave4 means no wave flag is left set, which stops this chain after the
            // final wave.
            Invoke("waitForMissionComplete", 2.3f);
            wave4 = false;
        }

        //on Esc pause the bg scene
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape toggles the pause menu unless an end screen is showing. timeScale 0 also
            // freezes physics and every pending Invoke timer.
            if (!screen_Paused)
            {
                if (!missionScreenPaused)
                {
                    pauseOption.SetActive(true);
                    Time.timeScale = 0;
                    screen_Paused = true;
                    fireButton.SetActive(false);
                    GetComponent<AudioSource>().volume = 0;
                    AudioListener.volume = 0;
                    GetComponent<AudioSource>().mute = true;
                }
            }
            else
            {
                if (!missionScreenPaused)
                {
                    pauseOption.SetActive(false);
                    Time.timeScale = 1;
                    screen_Paused = false;
                    fireButton.SetActive(true);
                    if (PlayerPrefs.GetString("SoundOnOff") == "ON")
                    {
                        GetComponent<AudioSource>().volume = 1;
                        AudioListener.volume = 1;
                        GetComponent<AudioSource>().mute = false;
                    }

                }
            }
        }
        // Runs every frame. While paused it shows ads once and keeps audio muted; while unpaused
        // it hides the banner and re-arms isAdShown.
        if (screen_Paused)
        {
            // isAdShown makes the interstitial and banner show once per pause. It is cleared when
            // the game resumes, so the next pause shows them again.
            if (isAdShown == false)
            {
                AdsManager.ShowHeyzapInterstitial();
                AdsManager.ShowBanner();
                isAdShown = true;
            }
            GetComponent<AudioSource>().volume = 0;
            AudioListener.volume = 0;
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            AdsManager.HideBanner();
            isAdShown = false;
            if (PlayerPrefs.GetString("SoundOnOff") == "ON")
            {
                GetComponent<AudioSource>().volume = 1;
                AudioListener.volume = 1;
                GetComponent<AudioSource>().mute = false;
            }
        }

    }

    /// <summary>
    /// Called 3 s after each wave starts, which removes the wave label from the HUD.
    /// </summary>
    void WaveTextHideFunc()
    {
        waveText = string.Empty;
    }
    //call on mission failed
    void waitForMissionFailed()
    {
        // The guard stops a second end screen from replacing the first. It also stops the repeated
        // invokes from Update from running the setup again.
        if (!screen_Paused)
        {
            if (isAdShown == false)
            {
                AdsManager.ShowHeyzapInterstitial();
                AdsManager.ShowBanner();
                isAdShown = true;
            }
            Time.timeScale = 0;
            missonFailed.SetActive(true);
            fireButton.SetActive(false);
            screen_Paused = true;
            missionScreenPaused = true;
            GetComponent<AudioSource>().mute = true;
            GetComponent<AudioSource>().volume = 0;
            AudioListener.volume = 0;
        }
    }

    //call on missin complete
    void waitForMissionComplete()
    {
        // Same as mission failed but shows the completion panel. It is scheduled once, when wave
        // 4's last zombie dies.
        if (!screen_Paused)
        {
            if (isAdShown == false)
            {
                AdsManager.ShowHeyzapInterstitial();
                AdsManager.ShowBanner();
                isAdShown = true;
            }
            Time.timeScale = 0;
            missionComplete.SetActive(true);
            fireButton.SetActive(false);
            screen_Paused = true;
            missionScreenPaused = true;
            GetComponent<AudioSource>().mute = true;
            GetComponent<AudioSource>().volume = 0;
            AudioListener.volume = 0;
        }
    }

    //changeWave2
    void changeWave2()
    {


        // Wave 2 keeps wave 1's position and camera limits, so only the fade, the label and the
        // first zombie of each wave-2 array are needed.
        fadeIn2.enabled = true;
        waveText = "WAVE 2";
        Invoke("WaveTextHideFunc", 3.0f);
        zombieArr4[index4].SetActive(true);
        zombieArr5[index5].SetActive(true);
        zombieArr6[index6].SetActive(true);
        zombieArr8[index8].SetActive(true);
    }
    //changeWave3
    void changeWave3()
    {


        // Wave 3 switches to the other area: yaw limits of −195..35 and the player moved to
        // newPosition.
        fadeIn3.enabled = true;
        FPSCamCtrl.minY = -50;
        FPSCamCtrl.maxY = 40;
        FPSCamCtrl.minX = -195;
        FPSCamCtrl.maxX = 35;
        waveText = "WAVE 3";
        Invoke("WaveTextHideFunc", 3.0f);
        zombieArr10[index10].SetActive(true);
        zombieArr11[index11].SetActive(true);
        zombieArr12[index12].SetActive(true);
        zombieArr13[index13].SetActive(true);
        // The move happens after the zombies are activated, within the same call, so both take
        // effect in the same frame.
        player.transform.position = newPosition.position;
    }
    //changeWave4
    void changeWave4()
    {


        // Wave 4 stays in wave 3's area, so no move or camera change is needed.
        fadeIn4.enabled = true;
        waveText = "WAVE 4";
        Invoke("WaveTextHideFunc", 3.0f);
        zombieArr14[index14].SetActive(true);
        zombieArr15[index15].SetActive(true);
        zombieArr16[index16].SetActive(true);
        zombieArr17[index17].SetActive(true);
        zombieArr18[index18].SetActive(true);
    }

    void soundBurningFire()
    {
        // The clip is queued before the preference is applied. When sound is off, the source is
        // muted and the clip is silent.
        GetComponent<AudioSource>().PlayOneShot(burinigFire, 0.4f);
        if (PlayerPrefs.GetString("SoundOnOff") == "ON")
        {
            GetComponent<AudioSource>().volume = 1;
            GetComponent<AudioSource>().mute = false;
            AudioListener.volume = 1;
        }
        else
        {
            GetComponent<AudioSource>().volume = 0;
            GetComponent<AudioSource>().mute = true;
            AudioListener.volume = 0;
        }
    }
    void waitForReload()
    {
        // Called 2.5 s after a reload starts; it refills the magazine and allows reloads again.
        noOfShoot = 0;
        reload = false;
    }

    void waitForShoot()
    {
        // Ends the 0.2 s fire cooldown, so the next Shoot call can spend a round.
        shoot = false;
    }

    void waitForMetalShoot()
    {
        // Ends the 0.3 s cooldown on metal hit effects.
        metal_shoot = false;
    }

    void waitForZombieInjured()
    {
        // Ends the 0.3 s window in which hits on zombies do no further damage.
        zombieInjured = false;
    }

}
