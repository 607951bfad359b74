/*
 * Runs wave-based enemy encounters for a level. Update starts each group by copying one inspector
 * array into enemyWaypoints, gated by the static waypoint.isNextPointActive flag, elapsed time and
 * a per-group flag in isEnemyActive. Each group shows three enemies at once and starts repeating
 * timers: EnemyActive reveals more enemies over time, StartEffects and spark make random enemies
 * animate and fire projectiles, StopEffects hides effects, and AllEnemyDestroy polls for the group
 * being gone. OnFireEnemy raycasts from every active enemy toward the main camera each frame and
 * drains the player's health on a Player hit. ResetAll cancels the timers once a group is cleared.
 */
using UnityEngine;

[System.Serializable]
public class CharacterEnemyAI : MonoBehaviour {
    public GUISkin skins;
    [System.NonSerialized]
    private static int NUMBER_OF_CHECKPOINTS = 11;
    /// <summary>
    /// Upper bound on the slots EnemyActive scans. It starts at 4 so the first call covers slots
    /// 0–3, and ResetAll restores it.
    /// </summary>
    private int nextEnemyActive = 4;
    /// <summary>
    /// Slot count for enemyWaypoints; each wave array must hold at least this many entries or the
    /// copy loops throw.
    /// </summary>
    private int NUMBER_OF_CHARACTER_ENEMY = 8;
    private bool[] isEnemyActive = new bool[NUMBER_OF_CHECKPOINTS];
    [System.NonSerialized]
    public static bool isCheckPointsClear;
    public bool islevel;
    public PlayerRotation SPlayerRotation;
    [System.NonSerialized]
    public static bool isdie;
    public GameObject[] miniTankArray;
    public GameObject[] firstWaypointEnemyArray;
    /// <summary>
    /// Screen size is sampled once when the component is created, while OnGUI also reads Screen
    /// directly.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;
    public GameObject[] secondWaypointEnemyArray;
    public GameObject[] thirdWaypointEnemyArray;
    public GameObject[] forthWaypointEnemyArray;
    public GameObject[] fifthWaypointEnemyArray;
    public GameObject[] sixthWaypointEnemyArray;
    public Texture clear;
    /// <summary>
    /// The group currently engaged. Each On...PointsEnemyActive overwrites all 8 slots, dropping
    /// the previous group's references; a slot compares to null once its object is destroyed.
    /// </summary>
    private GameObject[] enemyWaypoints = new GameObject[8];
    public GameObject SparkPrefab;
    public PlayerProperties playerObject;
    private Texture texPlayerBlood;
    private int animationPlayTimeCount;
    private int animationStopTime = 4;
    private bool isAnimationStop;
    /// <summary>
    /// Reused for every raycast result in OnFireEnemy.
    /// </summary>
    public RaycastHit hit;
    public string animationName;
    /// <summary>
    /// Passed from OnMiniTankActiveIndex to the delayed OnMiniTankActive; a second call within the
    /// 3 s delay overwrites it.
    /// </summary>
    private int tankActiveIndex;

    /// <summary>
    /// While islevel is true and isCheckPointsClear is false, draws a panel with three buttons:
    /// reload the current scene, load scene 0, or store level1cleared in PlayerPrefs and load scene
    /// 3.
    /// </summary>
    public virtual void OnGUI() {
    
        if (islevel && !isCheckPointsClear) {
            GUI.DrawTexture(new Rect(Screen.width*0.2f, Screen.height*0.1f, Screen.width*0.6f, Screen.height*0.74f), clear);
            if (GUI.Button(new Rect(SW*0.42f, SH*0.2f, Screen.width*0.15f, Screen.height*0.2f), string.Empty, skins.customStyles[6])) {
                Application.LoadLevel(Application.loadedLevel);
                islevel = false;
                print("ok");
            }
            if (GUI.Button(new Rect(SW*0.42f, SH*0.4f, Screen.width*0.15f, Screen.height*0.2f), string.Empty, skins.customStyles[7])) {
                Application.LoadLevel(0);
                islevel = false;
            }
            if (GUI.Button(new Rect(SW*0.42f, SH*0.6f, Screen.width*0.15f, Screen.height*0.2f), string.Empty, skins.customStyles[8])) {
                islevel = false;
                Application.LoadLevel(3);
                PlayerPrefs.SetString("level1cleared", "true");
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// Removes one leftover spark instance found by name and clears every group flag so Update can
    /// start group 0.
    /// </summary>
    public virtual void Start() {
        if (GameObject.Find("Sparks(Clone)"))
            Object.Destroy(GameObject.Find("Sparks(Clone)"));
        for (int i = 0; i < NUMBER_OF_CHECKPOINTS; i++)
            isEnemyActive[i] = false;
    }

    public virtual void Update() {
        // The first two waves wait 2 and 4 s from the level's load.
        if (!isEnemyActive[0] && !(Time.timeSinceLevelLoad <= 2))
            OnFirstPointsEnemyActive();
        // Group 1 needs both the flag and more than 4 s since load. It and every later group clear
        // the flag, so the remaining blocks are skipped in the same frame and the next group waits
        // for the flag to be raised again.
        if (waypoint.isNextPointActive && !isEnemyActive[1] && !(Time.timeSinceLevelLoad <= 4))
            OnSecondPointsEnemyActive();
        // Groups 2–4 also schedule mini tanks 0, 1 and 2, each appearing 3 s later.
        if (waypoint.isNextPointActive && !isEnemyActive[2]) {
            OnMiniTankActiveIndex(0);
            OnThirdPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !isEnemyActive[3]) {
            OnMiniTankActiveIndex(1);
            OnForthPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !isEnemyActive[4]) {
            OnMiniTankActiveIndex(2);
            OnFifthPointsEnemyActive();
        }
        // Once groups 0–4 have started, the next raise of the flag sets islevel, which lets OnGUI
        // draw its panel.
        if (waypoint.isNextPointActive && !isEnemyActive[5]) 
            islevel = true;
        // Called every frame, so each enemy with line of sight removes 0.05 health per frame.
        OnFireEnemy();
        // While paused, every engaged enemy is put in Default with its effects hidden; each enemy
        // must have children named Sparks, Flame and EnemyAudio or Find returns null here.
        if (PlayerRotation.isPause) {
            for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
                if (enemyWaypoints[i] != null) {
                    enemyWaypoints[i].animation.Play("Default");
                    Transform sparks = enemyWaypoints[i].transform.Find("Sparks");
                    Transform flame = enemyWaypoints[i].transform.Find("Flame");
                    sparks.gameObject.SetActive(false);
                    flame.gameObject.SetActive(false);
                    Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
                    enemyAudio.gameObject.SetActive(false);
                }
        }
    }

    /// <summary>
    /// Runs every 6 s after a group starts, and does nothing while paused. It activates any
    /// non-null, inactive slot below nextEnemyActive, then raises the limit by one. Example: the
    /// group opens with slots 0–2; calls at limits 4, 5, 6 and 7 reveal slots 3, 4, 5 and 6. The
    /// call at 8 cancels the timer but still runs the loop, revealing slot 7 and leaving the limit
    /// at 9. An inactive slot below the limit is reactivated on every call.
    /// </summary>
    public virtual void EnemyActive() {
        if (!PlayerRotation.isPause) {
            if (nextEnemyActive >= NUMBER_OF_CHARACTER_ENEMY)
                CancelInvoke("EnemyActive");
            for (int i = 0; i < nextEnemyActive; i++) {
                if (enemyWaypoints[i] == null) {
                    continue;
                }
                if (enemyWaypoints[i].gameObject.activeSelf) {
                    continue;
                }
                enemyWaypoints[i].SetActive(true);
                enemyWaypoints[i].animation.Play("Fire");
            }
            nextEnemyActive++;
        }
    }

    /// <summary>
    /// The ray starts one unit above each active enemy, but its direction is measured from the
    /// enemy's base to the camera. Only the first collider hit counts, so anything in between
    /// blocks damage. At zero or below, the hit object is deactivated and isdie is set.
    /// </summary>
    public virtual void OnFireEnemy() {
        if (!PlayerRotation.isPause) {
            Vector3 dir = default(Vector3);
            for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++) {
                if (enemyWaypoints[i] == null) {
                    continue;
                }
                if (!enemyWaypoints[i].activeSelf) {
                    continue;
                }
                dir = Camera.main.transform.position - enemyWaypoints[i].transform.position;
                if (Physics.Raycast(enemyWaypoints[i].transform.position + new Vector3(0, 1, 0), dir, out hit)) {
                    Debug.DrawLine(enemyWaypoints[i].transform.position, hit.point, Color.red);
                    if (hit.collider.tag == "Player") {
                        playerObject.playerHealth = playerObject.playerHealth - 0.05f;
                        if (!(playerObject.playerHealth > 0)) {
                            hit.collider.gameObject.SetActive(false);
                            isdie = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every 0.3 s one slot from 0 to 7 is chosen (Random.Range excludes its upper int bound). If
    /// that slot is non-null and not playing Running, a coin flip either plays Default with sparks
    /// and flame hidden, or shows them and plays Fire; even slots also get their audio enabled. The
    /// spark timer is cancelled first and restarted with a 0.1 s delay, so while this keeps
    /// running, spark fires 0.1 s after each call and its 0.5 s repeat is never reached. The cancel
    /// comes before the pause check, so pausing stops sparks.
    /// </summary>
    public virtual void StartEffects() {
        int chosen = Random.Range(0, NUMBER_OF_CHARACTER_ENEMY);
        CancelInvoke("spark");
        if (!PlayerRotation.isPause) {
            for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
                if (enemyWaypoints[i] != null && chosen == i) {
                    if (i % 2 == 0) {
                        Transform enemyAudio = enemyWaypoints[chosen].transform.Find("EnemyAudio");
                        enemyAudio.gameObject.SetActive(true);
                    }
                    int randomAnim = Random.Range(0, 2);
                    if (!enemyWaypoints[i].animation.IsPlaying("Running")) 
                        if (randomAnim == 1) {
                            animationName = "Default";
                            enemyWaypoints[i].animation.Play(animationName);
                            Transform sparks = enemyWaypoints[chosen].transform.Find("Sparks");
                            Transform flame = enemyWaypoints[chosen].transform.Find("Flame");
                            sparks.gameObject.SetActive(false);
                            flame.gameObject.SetActive(false);
                        } else {
                            animationName = "Fire";
                            Transform sparks = enemyWaypoints[chosen].transform.Find("Sparks");
                            Transform flame = enemyWaypoints[chosen].transform.Find("Flame");
                            sparks.gameObject.SetActive(true);
                            flame.gameObject.SetActive(true);
                            enemyWaypoints[i].animation.Play(animationName);
                        }
                }
            InvokeRepeating("spark", 0.1f, 0.5f);
        }
    }

    /// <summary>
    /// Picks one random slot, then for each active non-null slot in the loop re-checks only that
    /// chosen slot. The chosen enemy therefore fires once per active enemy: with three active
    /// enemies and a chosen one that is active and not playing either dying animation, one call
    /// spawns three projectiles at its Flame.
    /// </summary>
    public virtual void spark() {
        int chosen = Random.Range(0, NUMBER_OF_CHARACTER_ENEMY);
        if (!PlayerRotation.isPause) {
            for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++) {
                if (enemyWaypoints[i] == null) {
                    continue;
                }
                if (!enemyWaypoints[i].activeSelf) {
                    continue;
                }
                if (enemyWaypoints[chosen] == null) {
                    continue;
                }
                if (!enemyWaypoints[chosen].activeSelf) {
                    continue;
                }
                if (enemyWaypoints[chosen].animation.IsPlaying("Dayingonbelt")) {
                    continue;
                }
                if (enemyWaypoints[chosen].animation.IsPlaying("Daying_on_back")) {
                    continue;
                }
                enemyWaypoints[chosen].animation.Play("Fire");
                Transform sparks = enemyWaypoints[chosen].transform.Find("Sparks");
                Transform flame = enemyWaypoints[chosen].gameObject.transform.Find("Flame");
                // Unit vector from the player's fire position to the enemy's Sparks child; negated
                // and scaled by 60, it sends the projectile toward the player at 60 units per
                // second, and the projectile is destroyed after 0.7 s.
                Vector3 velocity = (sparks.gameObject.transform.position - SPlayerRotation.enemyFirePos.gameObject.transform.position).normalized;
                GameObject sparkObject = (GameObject)Object.Instantiate(SparkPrefab, flame.gameObject.transform.position, flame.gameObject.transform.rotation);
                Transform enemyAudio = enemyWaypoints[chosen].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(true);
                flame.gameObject.SetActive(true);
                sparkObject.rigidbody.velocity = -velocity * 60;
                Object.Destroy(sparkObject, 0.7f);
            }
        }
    }

    /// <summary>
    /// Every 2 s hides sparks, flame and audio on every non-null slot, active or not, and cancels
    /// spark until the next StartEffects call restarts it. When every slot is null the cancel is
    /// skipped.
    /// </summary>
    public virtual void StopEffects() {
        if (!PlayerRotation.isPause) {
            for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
                if (enemyWaypoints[i] != null) {
                    Transform sparks = enemyWaypoints[i].transform.Find("Sparks");
                    Transform flame = enemyWaypoints[i].transform.Find("Flame");
                    flame.gameObject.SetActive(false);
                    sparks.gameObject.SetActive(false);
                    Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
                    enemyAudio.gameObject.SetActive(false);
                    CancelInvoke("spark");
                }
        }
    }

    /// <summary>
    /// Polled every second. A group counts as cleared only when every slot is null, not merely
    /// inactive, and no object named MiniTank is found. GameObject.Find skips inactive objects, so
    /// a tank not yet activated does not block clearing.
    /// </summary>
    public virtual void AllEnemyDestroy() {
        for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
            if (enemyWaypoints[i] != null)
                return;
        if (GameObject.Find("MiniTank") == null) {
            isCheckPointsClear = true;
            ResetAll();
        }
    }

    /// <summary>
    /// Loads group 0 and shows slots 0–2 with audio off and Fire playing; those three slots must be
    /// non-null. Unlike later groups, it leaves waypoint.isNextPointActive untouched.
    /// InvokeRepeating adds timers rather than replacing them, so timers still running from an
    /// uncleared group keep running alongside these, and nextEnemyActive is 4 only if ResetAll ran.
    /// </summary>
    public virtual void OnFirstPointsEnemyActive() {
        for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
            enemyWaypoints[i] = firstWaypointEnemyArray[i];
        for (int i = 0; i < 3; i++) {
            enemyWaypoints[i].SetActive(true);
            Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
            enemyAudio.gameObject.SetActive(false);
            enemyWaypoints[i].animation.Play("Fire");
        }
        isEnemyActive[0] = true;
        InvokeRepeating("EnemyActive", 7, 6);
        InvokeRepeating("StartEffects", 1, 0.3f);
        InvokeRepeating("StopEffects", 2, 2);
        InvokeRepeating("AllEnemyDestroy", 0, 1);
    }

    /// <summary>
    /// Same steps as group 0 with the second array, and it also clears waypoint.isNextPointActive.
    /// </summary>
    public virtual void OnSecondPointsEnemyActive() {
        for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
            enemyWaypoints[i] = secondWaypointEnemyArray[i];
        for (int i = 0; i < 3; i++) {
            enemyWaypoints[i].SetActive(true);
            Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
            enemyAudio.gameObject.SetActive(false);
            enemyWaypoints[i].animation.Play("Fire");
        }
        isEnemyActive[1] = true;
        waypoint.isNextPointActive = false;
        InvokeRepeating("EnemyActive", 7, 6);
        InvokeRepeating("StartEffects", 1, 0.3f);
        InvokeRepeating("StopEffects", 2, 2);
        InvokeRepeating("AllEnemyDestroy", 0, 1);
    }

    /// <summary>
    /// Third array; clears the flag like group 1.
    /// </summary>
    public virtual void OnThirdPointsEnemyActive() {
        for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
            enemyWaypoints[i] = thirdWaypointEnemyArray[i];
        for (int i = 0; i < 3; i++) {
            enemyWaypoints[i].SetActive(true);
            Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
            enemyAudio.gameObject.SetActive(false);
            enemyWaypoints[i].animation.Play("Fire");
        }
        isEnemyActive[2] = true;
        waypoint.isNextPointActive = false;
        InvokeRepeating("EnemyActive", 7, 6);
        InvokeRepeating("StartEffects", 1, 0.3f);
        InvokeRepeating("StopEffects", 2, 2);
        InvokeRepeating("AllEnemyDestroy", 0, 1);
    }

    /// <summary>
    /// Fourth array; clears the flag like group 1.
    /// </summary>
    public virtual void OnForthPointsEnemyActive() {
        for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
            enemyWaypoints[i] = forthWaypointEnemyArray[i];
        for (int i = 0; i < 3; i++) {
            enemyWaypoints[i].SetActive(true);
            Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
            enemyAudio.gameObject.SetActive(false);
            enemyWaypoints[i].animation.Play("Fire");
        }
        isEnemyActive[3] = true;
        waypoint.isNextPointActive = false;
        InvokeRepeating("EnemyActive", 7, 6);
        InvokeRepeating("StartEffects", 1, 0.3f);
        InvokeRepeating("StopEffects", 2, 2);
        InvokeRepeating("AllEnemyDestroy", 0, 1);
    }

    /// <summary>
    /// Fifth array; clears the flag like group 1.
    /// </summary>
    public virtual void OnFifthPointsEnemyActive() {
        for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
            enemyWaypoints[i] = fifthWaypointEnemyArray[i];
        for (int i = 0; i < 3; i++) {
            enemyWaypoints[i].SetActive(true);
            Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
            enemyAudio.gameObject.SetActive(false);
            enemyWaypoints[i].animation.Play("Fire");
        }
        isEnemyActive[4] = true;
        waypoint.isNextPointActive = false;
        InvokeRepeating("EnemyActive", 7, 6);
        InvokeRepeating("StartEffects", 1, 0.3f);
        InvokeRepeating("StopEffects", 2, 2);
        InvokeRepeating("AllEnemyDestroy", 0, 1);
    }

    /// <summary>
    /// Sixth array. EnemyActive first runs at 8 s instead of 7, and isEnemyActive[5] is set, which
    /// stops Update's islevel block.
    /// </summary>
    public virtual void OnSixthPointsEnemyActive() {
        for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
            enemyWaypoints[i] = sixthWaypointEnemyArray[i];
        for (int i = 0; i < 3; i++) {
            enemyWaypoints[i].SetActive(true);
            Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
            enemyAudio.gameObject.SetActive(false);
            enemyWaypoints[i].animation.Play("Fire");
        }
        isEnemyActive[5] = true;
        waypoint.isNextPointActive = false;
        InvokeRepeating("EnemyActive", 8, 6);
        InvokeRepeating("StartEffects", 1, 0.3f);
        InvokeRepeating("StopEffects", 2, 2);
        InvokeRepeating("AllEnemyDestroy", 0, 1);
    }

    /// <summary>
    /// The loop only checks that the index lies within miniTankArray; an out-of-range index
    /// schedules nothing.
    /// </summary>
    public virtual void OnMiniTankActiveIndex(int miniTankActiveIndex) {
        for (int i = 0; i < miniTankArray.Length; i++)
            if (miniTankActiveIndex == i) {
                tankActiveIndex = i;
                Invoke("OnMiniTankActive", 3);
                break;
            }
    }

    /// <summary>
    /// Activates whichever index is stored when the delay ends.
    /// </summary>
    public virtual void OnMiniTankActive() {
        miniTankArray[tankActiveIndex].SetActive(true);
    }

    /// <summary>
    /// Restores the reveal limit and cancels all five repeating timers; slots, group flags and
    /// isCheckPointsClear keep their values.
    /// </summary>
    public virtual void ResetAll() {
        nextEnemyActive = 4;
        CancelInvoke("EnemyActive");
        CancelInvoke("StartEffects");
        CancelInvoke("StopEffects");
        CancelInvoke("AllEnemyDestroy");
        CancelInvoke("spark");
    }

    public virtual void Main() {
    }

}
