/*
 * Runs a single driving-mission scene: it picks the mission from the saved "currentLevel" value,
 * spawns and places that level's vehicle and props, then decides win or failure each frame. Start
 * resets state and calls levelmanager, which sets numberofTasks, the Timer value and which markers
 * are active. After that, Update polls the Timer, the task counter and several static flags that
 * other scripts set, and routes them to WinLevel, FailedLevel or delayed helper calls made by
 * Invoke. Static fields keep their values across scene loads, so Awake and Start clear them for
 * each run. The UI buttons call Pause, Resume, Restart, Nextlevel and MainMenu, and the
 * rewarded-video callback can add time after a failure.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static, so these outlive a scene reload; Awake clears all four, and isgamestart is set to
    /// true again at the end of Start.
    /// </summary>
    public static bool islevelfailed, isgamestart, tasktrigger, familyTigger;
    public static GameManager Instance;

    private float m_startingMinutes, m_miliseconds, m_seconds, m_mins, TimeLeft;
    [SerializeField]
    private Text[] paneltext;
    public static bool isnext;
    public static bool islevelWin = false;

    public string[] objectivemessage;
    public GameObject[] playerpos;
    public static bool ispause;
    public static bool car_modify;
    float t1;
    public float  RemainingTime;


    public Text mins;
    public Text secs;
    public Text MilliSecs;

    /// <summary>
    /// A separate field from islevelfailed, differing only in case: Update reads the lowercase one,
    /// while Start and failed_panel clear this one.
    /// </summary>
    public static bool islevelFailed;
    public static bool timeup;
    public GameObject ExtraTimebtn;
    int WinInt;


    /// <summary>
    /// Shared task counter that Start resets to 0. Update compares it with numberofTasks, and the
    /// taxi and level 2 branches also read and reset it.
    /// </summary>
    public static int count=0;
    public int numberofTasks;
    public GameObject[] objects;
    public GameObject[] p;

    public Text scoreText;

    public int i;
    int score;
    public Text Timertext;

    float StartTime;
    public float t;

    public int taskleft;
    public GameObject[] Enimes;

    public static int CounterFailed;
    /// <summary>
    /// By how this class uses them, panel[0] is the intro shown on some levels, panel[1] is opened
    /// by WinLevel, panel[2] by FailedLevel and panel[3] by Pause.
    /// </summary>
    public GameObject[] panel;
    public GameObject taxi,bolide,male,bike,bus,male_drop,gfCar,female,weapon_car,male_with_bag,steal_Vgo,Truck,jeep_racer,volga_racer,ovcela_racer,delexue,pickupFollow;
    public GameObject MainCamera;
    public GameObject[] mission_points;

    /// <summary>
    /// Flags set elsewhere. Update consumes each one and sets it back to false, so each arrival is
    /// handled once.
    /// </summary>
    public static bool make_child=false,taxi_dest=false,pixa_dest=false,taxi_end_reach;

    public static bool Steal_car_triggered;
    public GameObject EndRaceBanner;


   

    public Timer time;
    public static bool mission_yes=false;
    public GameObject mainControlsPanel;
    public adsJD ads;

    void Start()
    {
        // The Timer is found by object name. Its value is written by levelmanager and the ad
        // callback, and Update polls it for the time-out.
        time = GameObject.Find("Timer").GetComponent<Timer>();
        make_child = false;
        islevelWin = false;
        timeup = false;
        car_modify = false;
        Time.timeScale = 1f;
         // The interstitial is requested up front so that WinLevel, FailedLevel and Pause can show
         // it later in the level.
         ads.requestInterstitialAd();
        t1 = Time.time;
        RemainingTime = 0; 
        islevelFailed = false;
        mainControlsPanel.SetActive(false);
        print("Level Id is ::::" + PlayerPrefs.GetInt("currentLevel"));
        // Every optional marker and prop is hidden here first; levelmanager then turns back on
        // only the ones the current level uses.
        mission_points[11].SetActive(false);
        mission_points[12].SetActive(false);
        mission_points[13].SetActive(false);
        mission_points[10].SetActive(false);
        objects[0].SetActive(false);
        objects[1].SetActive(false);
        objects[3].SetActive(false);
        p[5].SetActive(false);
        p[6].SetActive(false);        
        p[0].SetActive(false);
        p[2].SetActive(false);
        p[3].SetActive(false);
        p[4].SetActive(false);
        p[10].SetActive(false);
        p[11].SetActive(false);
        EndRaceBanner.SetActive(false);
        // A saved "Sounds" value of 0 pauses all audio; any other value, including a missing key,
        // which reads as 0, decides the same way.
        if (PlayerPrefs.GetInt("Sounds") == 0)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
        panel[1].SetActive(false);
        Debug.Log("panel_dis");
        islevelWin = false;

        // count must be 0 before levelmanager runs, because Update's first frame compares it with
        // the numberofTasks that levelmanager sets.
        count=0;
        levelmanager();
        isgamestart = true;
    }
    void OnEnable()
    {

        

    }
    void Awake()
    {
        // Awake runs before any Start, so other scripts can reach GameManager.Instance from their
        // own Start.
        Instance = this;
        isgamestart = false;
        isnext = false;
        islevelWin = false;
        islevelfailed = false;
        ShowPlayerOnStart();
    }

   
    void ShowPlayerOnStart()
    {
    }

    void playerCamEnable()
    {
    }

    /// <summary>
    /// Each saved level from 0 to 13 has its own independent if-block that sets the task count, the
    /// Timer value, the spawned vehicle and its markers. For any other level no block matches, so
    /// numberofTasks stays 0 and Update's count check (0 &gt;= 0) declares a win on the first
    /// frame.
    /// </summary>
    void levelmanager()
    {
        numberofTasks = 0;
        if (PlayerPrefs.GetInt("currentLevel") == 0)
        {

            // Time is almost frozen while panel[0] is up; LetGo restores normal speed. Levels 2,
            // 4, 5 and 6 do the same.
            Time.timeScale = 0.0001f;
            time.value = 360;
            i = PlayerPrefs.GetInt("currentLevel");
            mission_points[0].SetActive(true);
            numberofTasks = 7;
            Debug.Log("level one selected ");

            panel[0].SetActive(true);
            // Instantiate returns the clone, and that clone is stored back into the field, so from
            // here on bolide refers to the scene instance and not the prefab.
            bolide = Instantiate(bolide);
            bolide.transform.position = playerpos[i].transform.position;
            // The RCC camera is pointed at the object tagged "Player" only when no MainCamera is
            // assigned in the Inspector; each level block repeats this.
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }
        if (PlayerPrefs.GetInt("currentLevel") == 1)
        {
            i = PlayerPrefs.GetInt("currentLevel");
            time.value = 180;
            numberofTasks = 2;

            Debug.Log("level 2 selected");

            mainControlsPanel.SetActive(true);
            taxi = Instantiate(taxi);
            Instantiate(male, p[0].transform.position, p[0].transform.rotation);
            p[5].SetActive(true);
            p[0].SetActive(true);
            objects[0].SetActive(true);
            p[2].SetActive(true);
            p[3].SetActive(true);
            p[4].SetActive(true);

            taxi.transform.position = playerpos[i].transform.position;
            taxi.transform.rotation = playerpos[i].transform.rotation;
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }
        }
        if (PlayerPrefs.GetInt("currentLevel") == 2)
        {
            Time.timeScale = 0.0001f;
            time.value = 360;
            i = PlayerPrefs.GetInt("currentLevel");
            mission_points[0].SetActive(true);
           
            // Level 2 reuses the level 0 setup but moves the first marker onto p[1]; levels 4, 5,
            // 6 and 8 move it the same way to other anchors.
            mission_points[0].transform.position = p[1].transform.position;
            numberofTasks = 7;
            Debug.Log("level one selected ");

            panel[0].SetActive(true);
            bolide = Instantiate(bolide);
            bolide.transform.position = playerpos[i].transform.position;
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }
        if (PlayerPrefs.GetInt("currentLevel") == 3)
        {
            numberofTasks = 2;
            i = PlayerPrefs.GetInt("currentLevel");
            bike = Instantiate(bike);
            time.value = 120;
            bike.transform.position = playerpos[i].transform.position;
            bike.transform.rotation = playerpos[i].transform.rotation;
            mainControlsPanel.SetActive(true);
            objects[1].SetActive(true);

            Debug.Log("level 3 selected");
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }
        if (PlayerPrefs.GetInt("currentLevel") == 4)
        {
            Time.timeScale = 0.0001f;
            time.value = 360;
            i = PlayerPrefs.GetInt("currentLevel");
            mission_points[0].SetActive(true);
            numberofTasks = 7;
            mission_points[0].transform.position = p[4].transform.position;
            Debug.Log("level one selected ");

            panel[0].SetActive(true);
            bolide = Instantiate(bolide);
            bolide.transform.position = playerpos[i].transform.position;
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }

        if (PlayerPrefs.GetInt("currentLevel") == 5)
        {
            Time.timeScale = 0.0001f;
            time.value = 150;
            i = PlayerPrefs.GetInt("currentLevel");
            mission_points[0].SetActive(true);
            numberofTasks = 7;
            mission_points[0].transform.position = p[6].transform.position;
            Debug.Log("level one selected ");

            panel[0].SetActive(true);
            weapon_car = Instantiate(weapon_car);
            weapon_car.transform.position = playerpos[i].transform.position;
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }

        if (PlayerPrefs.GetInt("currentLevel") == 6)
        {
            Time.timeScale = 0.0001f;
            time.value = 360;
            i = PlayerPrefs.GetInt("currentLevel");
            mission_points[0].SetActive(true);
            numberofTasks = 7;
            mission_points[0].transform.position = p[6].transform.position;
            Debug.Log("level one selected ");

            panel[0].SetActive(true);
            bolide = Instantiate(bolide);
            bolide.transform.position = playerpos[i].transform.position;
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }

        

        if (PlayerPrefs.GetInt("currentLevel") == 7)
        {
            // One task only. objects[3] is the prop that Start hid, and it is turned back on for
            // this level.
            numberofTasks = 1;
            i = PlayerPrefs.GetInt("currentLevel");
            gfCar = Instantiate(gfCar);
            time.value = 180;
            mainControlsPanel.SetActive(true);
            gfCar.transform.position = playerpos[i].transform.position;
            objects[3].SetActive(true);
            Debug.Log("level 6 selected");

            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }
        }
        // Unlike the other intro levels, level 8 shows panel[0] without slowing time, and it keeps
        // mission_points[13] hidden until car_modify is set.
        if (PlayerPrefs.GetInt("currentLevel") == 8)
        {
            time.value = 360;
            i = PlayerPrefs.GetInt("currentLevel");
            mission_points[0].SetActive(true);
            numberofTasks = 7;
            mission_points[13].SetActive(false);
            mission_points[0].transform.position = objects[3].transform.position;
            
            Debug.Log("level one selected ");

            panel[0].SetActive(true);
            bolide = Instantiate(bolide);
            bolide.transform.position = playerpos[i].transform.position;
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }
        if (PlayerPrefs.GetInt("currentLevel") == 9)
        {
            numberofTasks = 1;
            i = PlayerPrefs.GetInt("currentLevel");
            weapon_car = Instantiate(weapon_car);
            time.value = 180;
            p[6].SetActive(true);
            mainControlsPanel.SetActive(true);
            weapon_car.transform.position = playerpos[i].transform.position;
            Instantiate(male_with_bag, p[6].transform.position, p[6].transform.rotation);
            Debug.Log("level 7 selected");

            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }
        }

        // p[6] was turned on for level 9 only, and is switched off again here for level 10.
        if (PlayerPrefs.GetInt("currentLevel") == 10)
        {
            numberofTasks = 1;
            i = PlayerPrefs.GetInt("currentLevel");
            weapon_car = Instantiate(weapon_car);
            time.value = 180;
            p[6].SetActive(false);
            weapon_car.transform.position = playerpos[i].transform.position;
            mission_points[6].SetActive(true);
            mainControlsPanel.SetActive(true);
            Debug.Log("level 8 selected");

            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }
        }

        if (PlayerPrefs.GetInt("currentLevel") == 11)
        {
            numberofTasks = 1;
            i = PlayerPrefs.GetInt("currentLevel");
            Truck = Instantiate(Truck);
            time.value = 65;
            Truck.transform.position = playerpos[i].transform.position;
            Truck.transform.rotation = playerpos[i].transform.rotation;
            mission_points[14].SetActive(true);
            Debug.Log("level 9 selected");
            mainControlsPanel.SetActive(true);

            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
                // The truck level also pulls the camera further back and higher than the default.
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().distance = 18.5f;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().height = 10f;
            }
        }
        if (PlayerPrefs.GetInt("currentLevel") == 12)
        {
            numberofTasks = 1;
            time.value = 180;
            i = PlayerPrefs.GetInt("currentLevel");
            // The extra-time button is hidden on levels 12 and 13 only.
            ExtraTimebtn.SetActive(false);
            weapon_car = Instantiate(weapon_car);
            weapon_car.transform.position = playerpos[i].transform.position;
            weapon_car.transform.rotation = playerpos[i].transform.rotation;
            EndRaceBanner.SetActive(true);
            mainControlsPanel.SetActive(true);
            Instantiate(delexue, p[8].transform.position, p[8].transform.rotation);
            p[10].SetActive(true);
            p[11].SetActive(true);

            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }
        if (PlayerPrefs.GetInt("currentLevel") == 13)
        {
            numberofTasks = 1;
            time.value = 180;
            i = PlayerPrefs.GetInt("currentLevel");
            mainControlsPanel.SetActive(true);
            ExtraTimebtn.SetActive(false);
            jeep_racer = Instantiate(jeep_racer);
            jeep_racer.transform.position = playerpos[i].transform.position;
            jeep_racer.transform.rotation = playerpos[i].transform.rotation;
          
            Instantiate(pickupFollow, p[12].transform.position, p[12].transform.rotation);

            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            }

        }

    }

    /// <summary>
    /// Called from the intro panel: it ends the near-freeze set by levelmanager and hands control
    /// to the player.
    /// </summary>
    public void LetGo()
    {
        isgamestart = true;
        mainControlsPanel.SetActive(true);
        panel[0].SetActive(false);
        Time.timeScale = 1f;
      
    }
    // Update is called once per frame
    void Update()
    {
        // Once the Timer reaches zero or less, failure is flagged; the fail block further down
        // handles it in this same frame.
        if (time.value <= 0)
        {
            islevelfailed = true;
        }
        else
        {
            Debug.Log("no level failed");
        }

        
  
    
        // Example: with numberofTasks 7, the seventh increment of count wins the level. count then
        // drops to -2, so the check cannot pass again until nine more increments.
        if(count>=numberofTasks)
        {
            islevelWin = true;
            Debug.Log("level bolide called");
            count = -2;
        }

        // WinLevel clears islevelWin itself, so this runs only once each time the flag is raised.
        if (islevelWin==true)
        {
            WinLevel();
            
        }

      
   

       
        ///for fail condition.................
        if (islevelfailed)
        {
            // FailedLevel is called by its method name after 0.1 seconds, so renaming it breaks
            // this call. Setting the Timer to 11 stops the zero check from firing again on the
            // next frames.
            Invoke("FailedLevel", 0.1f);
            time.value = 11;
            islevelfailed = false;
         
        }
        // On levels 0 to 8, a mission_yes signal becomes tasktrigger, which the completion block
        // below turns into a win.
        if(mission_yes==true)
        {
            Debug.Log("Control is in Update");
            if(PlayerPrefs.GetInt("currentLevel")==0)
            {
                tasktrigger = true;
                mission_yes = false;
            }
            if(PlayerPrefs.GetInt("currentLevel")==1)
            {
              
                tasktrigger = true;
                mission_yes = false;
            }
            if (PlayerPrefs.GetInt("currentLevel") == 2)
            {
                tasktrigger = true;
                mission_yes = false;
            }
            if (PlayerPrefs.GetInt("currentLevel") == 3)
            {
                tasktrigger = true;
                mission_yes = false;
            }
            if (PlayerPrefs.GetInt("currentLevel") == 4)
            {
                tasktrigger = true;
                mission_yes = false;
            }
            if (PlayerPrefs.GetInt("currentLevel") == 5)
            {
                tasktrigger = true;
                mission_yes = false;
            }
            if (PlayerPrefs.GetInt("currentLevel") == 6)
            {
                tasktrigger = true;
                mission_yes = false;
            }
            if (PlayerPrefs.GetInt("currentLevel") == 7)
            {
                tasktrigger = true;
                Debug.Log("gf_down");
                mission_yes = false;
            }
            // This else belongs only to the level 8 test, so on every level other than 8 a
            // mission_yes signal also sets car_modify.
            if (PlayerPrefs.GetInt("currentLevel") == 8)
            {
                tasktrigger = true;
                mission_yes = false;
            }
            else
            {
                Debug.Log("car_modify end");
                car_modify = true;
                mission_yes = false;
            }
        }
        else if(PlayerPrefs.GetInt("currentLevel") == 2 && mission_yes == false && count == 1)
        {
            mission_points[12].SetActive(true);
            mission_points[0].SetActive(false);
            count = 0;
        }
       else
        {
            Debug.Log("no mission_assigned");
        }
        if(PlayerPrefs.GetInt("currentLevel")==12 && islevelfailed == true)
        {
            Destroy(delexue, 2f);
        }
       else
        {
            Debug.Log("Do nothing donot destroy delxue");
        }
        //for mission completion
        if (tasktrigger)

        {
            // On level 0, WinLevel has already cleared islevelWin; the line after it sets the same
            // value again.
            if (PlayerPrefs.GetInt("currentLevel") == 0)
            {
                WinLevel();
                tasktrigger = false;
                islevelWin = false;
            }
            else if (PlayerPrefs.GetInt("currentLevel") == 1)
            {
                tasktrigger = false;
                WinLevel();

            }
            else if (PlayerPrefs.GetInt("currentLevel") == 2)
            {
                tasktrigger = false;
                WinLevel();


            }
            else if (PlayerPrefs.GetInt("currentLevel") == 3)
            {
                tasktrigger = false;
                WinLevel();


            }
            else if (PlayerPrefs.GetInt("currentLevel") == 4)
            {
                tasktrigger = false;
                WinLevel();


            }
            else if (PlayerPrefs.GetInt("currentLevel") == 5)
            {
                tasktrigger = false;
                WinLevel();


            }
            else if (PlayerPrefs.GetInt("currentLevel") == 6)
            {
                tasktrigger = false;
                WinLevel();


            }
            else if (PlayerPrefs.GetInt("currentLevel") == 8)
            {
                tasktrigger = false;
                WinLevel();


            }

            else
            {
                // Level 7 and any level above 8 fall through to here, and tasktrigger stays set.
                Debug.Log("not compeleted level");
            }
        }

        // Level 10 only: when the steal trigger fires, the stolen car's controller is enabled, and
        // the camera and map switch to it when no MainCamera is assigned.
        if (Steal_car_triggered == true && PlayerPrefs.GetInt("currentLevel") == 10)
        {
            Steal_car_triggered = false;

            steal_Vgo.GetComponent<RCC_CarControllerV3>().enabled = true;
            if (MainCamera == null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Vgo").transform;
                Debug.Log("Vgo Camera Assigned");
                FindObjectOfType<MapCanvasController>().playerTransform = steal_Vgo.transform;
            }
            mission_points[10].SetActive(true);
            Debug.Log("Steal_car fasle");

        }
        // car_modify is static and Start clears it for each level. Once set, it keeps
        // mission_points[13] shown on levels 4, 6 and 8.
        if (car_modify == true && (PlayerPrefs.GetInt("currentLevel") == 4 || PlayerPrefs.GetInt("currentLevel") == 6 || PlayerPrefs.GetInt("currentLevel") == 8))
        {
            mission_points[13].SetActive(true);
        }
        else
        {
            Debug.Log("");
        }
        // The taxi drop-off marker swaps objects[0] for objects[2]. Checks later in this if/else
        // chain wait for a frame in which this flag is clear.
        if (taxi_dest == true)
        {
            taxi_dest = false;
            objects[0].SetActive(false);
            objects[2].SetActive(true);
            p[0].SetActive(false);
            // For count values 1 and 2, pickup point p[3] is hidden and then shown again by pa
            // after 25 seconds; any other count leaves it as it is.
            if (count == 1)
            {
                p[3].SetActive(false);
                Invoke("pa", 25f);

            }
            else if (count == 2)
            {
                p[3].SetActive(false);
                Invoke("pa", 25f);
            }
            else
            {
                Debug.Log("donothing");
            }

        }
      else if(taxi_end_reach == true)
        {
            // On levels 1, 3 and 5 a passenger is spawned at p[5]. Then the Player body gets
            // physics back after 2 seconds, and a new passenger is spawned at p[3] after 6
            // seconds.
            objects[2].SetActive(false);
            if (PlayerPrefs.GetInt("currentLevel")==1 || PlayerPrefs.GetInt("currentLevel") == 3 || PlayerPrefs.GetInt("currentLevel")== 5)
            {
                Instantiate(male_drop, p[5].transform.position, p[5].transform.rotation);
            }
            else
            {
                Debug.Log("Gf drop position reached");
            }
            Invoke("taxi_end_anim", 2f);
            Invoke("taxi_game_play", 6f);
            taxi_end_reach = false;

        }
        else if(pixa_dest==true)
        {
            // Physics is given back to the Player body 4 seconds after this destination is
            // reached.
            pixa_dest = false;
            Debug.Log("pixa_dest_enabled");
            Invoke("pixa_anim", 4f);
        }
        else
        {
            Debug.Log("nothing done yet");
        }
        
    }
    /// <summary>
    /// Called by name from Update 25 seconds after a taxi drop-off, to show pickup point p[3]
    /// again.
    /// </summary>
    public void pa()
    {
        Debug.Log("p collider enabled");
        p[3].SetActive(true);
    }

    /// <summary>
    /// Called by name from the end-of-ride path; it spawns the next passenger at p[3].
    /// </summary>
    public void taxi_game_play()
    {
        Instantiate(male,p[3].transform.position,p[3].transform.rotation);
    }
    /// <summary>
    /// Gives the object tagged "Player" back to the physics engine by making its Rigidbody
    /// non-kinematic.
    /// </summary>
    public void taxi_end_anim()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic=false;
    }
    public void pixa_anim()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
    }
    /// <summary>
    /// Advances the saved progress and opens the win panel; Nextlevel then loads scene 1, which
    /// reads the new "currentLevel".
    /// </summary>
    public void WinLevel()
    {
        mainControlsPanel.SetActive(false);
        islevelWin = false;
        ads.showInterstitialAd();

        // Example: with currentLevel 3 it becomes 4. If LevelsCompleted is 4 or less it becomes 5;
        // a LevelsCompleted of 6 is left unchanged.
        PlayerPrefs.SetInt("currentLevel",PlayerPrefs.GetInt("currentLevel") +1);
        PlayerPrefs.SetInt("Score", score);
        if (PlayerPrefs.GetInt("LevelsCompleted") <= PlayerPrefs.GetInt("currentLevel"))
        {
            PlayerPrefs.SetInt("LevelsCompleted", PlayerPrefs.GetInt("currentLevel")+1);
        }
       
        // The win panel opens only when the fail panel panel[2] is not showing.
        if (!(panel[2].activeSelf))
        {
            panel[1].SetActive(true);
            panel[2].SetActive(false);
            panel[0].SetActive(false);
          Time.timeScale=0.0001f;

        }

      
    }
    
    /// <summary>
    /// Called through Invoke from Update 0.1 seconds after the time-out. It shows an interstitial
    /// and the fail panel.
    /// </summary>
    public void FailedLevel()
    {
       
        mainControlsPanel.SetActive(false);
        Debug.Log("check1");
        ads.showInterstitialAd();
        // Stores the current CounterFailed value under "Failed"; this class never changes that
        // counter.
        PlayerPrefs.SetInt("Failed", CounterFailed);
        Debug.Log(CounterFailed);
        panel[2].SetActive(true);
        if (!(panel[2].activeSelf))
        {
            Debug.Log("check panel");
            panel[1].SetActive(true);
            panel[4].SetActive(false);
            Time.timeScale = 0.0001f;

        }
    }
    /// <summary>
    /// Pauses by scaling time to 0.0001 rather than 0, and shows the pause panel with an
    /// interstitial.
    /// </summary>
    public void Pause()
    {
        isgamestart = false;
        ispause = true;
        panel[3].SetActive(true);
        ads.showInterstitialAd();
        mainControlsPanel.SetActive(false);

        Time.timeScale=0.0001f;

    }
    public void wonpanel()
    {

    }
    /// <summary>
    /// Undoes Pause: normal time scale, controls back on and the pause panel hidden.
    /// </summary>
    public void Resume()
    {
        Time.timeScale = 1f;
        isgamestart = true;
        ispause = false;
        mainControlsPanel.SetActive(true);
        panel[3].SetActive(false);
    }
    /// <summary>
    /// Reloads the active scene by name, so Awake and Start run again and the static flags are
    /// reset there.
    /// </summary>
    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Loads build index 1 and sets isnext, which stays set because it is static, until the next
    /// Awake clears it.
    /// </summary>
    public void Nextlevel()
    {
        isnext = true;


        SceneManager.LoadScene(1);
    }
    public void MainMenu()
    {
        // Build index 0 is loaded.
        SceneManager.LoadScene(0);///main menu

    }
   
   
    /// <summary>
    /// Each call adds the value plus one. Example: from 0, AddScore(5) gives 6. WinLevel saves the
    /// total under "Score".
    /// </summary>
    public void AddScore(int newScoreValue)
    {
        score += newScoreValue;
        score++;
        UpdateScore();
    }

    void UpdateScore()
    {
    }
    public void weaponselect()
    {

    }

    /// <summary>
    /// Causes a win on the next Update through islevelWin, and clears any pending tasktrigger.
    /// </summary>
    public void taskscompleted() 
    {
        islevelWin = true;
        tasktrigger = false;
    }
    /// <summary>
    /// Same path as taskscompleted: the win fires on the next Update, and familyTigger is cleared.
    /// </summary>
    public void FamilyRescued()
    {
        islevelWin = true;
        familyTigger = false;
    }

    /// <summary>
    /// Closes the fail panel, gives back the controls and plays a rewarded video, whose callback
    /// can add time.
    /// </summary>
    public void failed_panel()
    {
      
        islevelFailed = false;
        panel[2].SetActive(false);
        mainControlsPanel.SetActive(true);
        showRewardVideoAd();
    }

    public void showRewardVideoAd()
    {
        // The result callback is HandleShowResultForSkipLevel, so the player is rewarded only from
        // there.
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResultForSkipLevel;
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResultForSkipLevel(ShowResult result)
    {
        // Only a fully watched video sets the Timer to 100; a skipped or failed video only writes
        // a log line.
        if (result == ShowResult.Finished)
        {
            time.value = 100;
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
