/*
 * Builds the game's two scenes in code. Register hands SceneManager the builders in build-index
 * order, and each LoadScene clears the scene before calling one. Mission creates the GameManager
 * and every object it reads, then tags and renames them, because the scripts, Program.Step and the
 * tests find objects by name or tag. Vehicles, racers and passengers are prefabs kept out of the
 * scene, so only their instantiated clones get messages or can be found. Play is how the host and
 * the tests advance time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's two scenes, built from code each time SceneManager loads them, as the editor's scenes
/// would hold them: build index 0 the main menu's showroom, 1 the mission.
/// </summary>
public static class Scenes
{
    public const float Frame = 0.02f;

    public static void Register()
    {
        // The array order is the build index: LoadScene(1) builds Mission, and
        // LoadScene("MainMenu") finds index 0 by name.
        SceneManager.scenes = new (string, Action)[] { ("MainMenu", MainMenu), ("Mission", Mission) };
    }

    /// <summary>
    /// Lets the given seconds pass in frames, before timeScale.
    /// </summary>
    public static void Play(float seconds)
    {
        // Whole frames are rounded from the seconds: 3.1 s gives 155 frames of 0.02 s, and zero or
        // negative seconds give none. Each frame passes Frame to RunFrame, which scales it by
        // timeScale, so under a timeScale of 0.0001 a second of frames moves game time by only
        // 0.0001 s.
        for (var frames = (int)Math.Round(seconds / Frame); frames > 0; frames--)
        {
            Time.RunFrame(Frame);
        }
    }

    static void MainMenu()
    {
        var showroom = new GameObject("Showroom").AddComponent<ShowCars>();
        showroom.myCamera = new GameObject("MenuCamera").transform;
        showroom.myCars = new[] { "Bolide", "Taxi", "Truck" }.Select(name => new GameObject(name).transform).ToArray();
    }

    static void Mission()
    {
        // These objects join the scene as they are made, so each added behaviour gets Awake and
        // OnEnable at once. Start waits for the first Play, when the whole scene is built.
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("Timer").AddComponent<Timer>();
        manager.ads = new GameObject("Ads").AddComponent<adsJD>();
        var mainCamera = new GameObject("MainCamera") { tag = "MainCamera" };
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<RCC_Camera>();
        mainCamera.AddComponent<FadeOutCamera>();
        new GameObject("MiniMap").AddComponent<MapCanvasController>();
        // The order fixes the indices the tests read: 0 intro, 1 win, 2 fail, 3 pause. Hidden
        // leaves every panel inactive at the start.
        manager.panel = new[] { "IntroPanel", "WinPanel", "FailPanel", "PausePanel", "Panel4" }.Select(Hidden).ToArray();
        manager.mainControlsPanel = new GameObject("Controls");
        manager.ExtraTimebtn = new GameObject("ExtraTime");
        manager.EndRaceBanner = new GameObject("EndRaceBanner");
        // Each row is spaced 10 apart along x at its own depth, so no two points share a position;
        // P3, for example, sits at (30, 0, 40).
        manager.playerpos = Row("PlayerPos", 14, 0f);
        manager.p = Row("P", 13, 40f);
        manager.objects = Row("Object", 4, 80f);
        manager.mission_points = Row("MissionPoint", 15, 120f);

        var taxiCamera = new GameObject("TaxiCamera").AddComponent<Camera>();
        // Renaming replaces the row name (P0 becomes TaxiPickup), so GameObject.Find and
        // Program.Step reach the zone by its new name.
        Zone<box_collider>(manager.p[0], "TaxiPickup").taxi_camera = taxiCamera;
        Zone<box_collider>(manager.p[3], "TaxiPickup2").taxi_camera = taxiCamera;
        Zone<box_collider>(manager.p[6], "BagPickup").taxi_camera = taxiCamera;
        Zone<taxi_drop_Script>(manager.objects[2], "TaxiDrop").taxi_camera = taxiCamera;
        // The drop zone starts inactive. GameObject.Find skips inactive objects, so TaxiDrop
        // cannot be stepped into until the zone is shown.
        manager.objects[2].SetActive(false);
        var shop = Zone<pixa_shop_trigger>(manager.objects[1], "PizzaShop");
        shop.gameObject.AddComponent<MapMarker>();
        shop.female = Passenger("Female");
        shop.female_pos = manager.p[7];
        var girlfriend = Zone<Gf_pick_piont>(manager.objects[3], "GfPickup");
        girlfriend.Gf = Passenger("Gf");
        girlfriend.Gfpos = manager.p[9];
        Zone<steal_car>(manager.mission_points[6], "StealCar");
        Zone<end_mission_steal>(manager.mission_points[10], "StealEnd");
        var carModify = Zone<carmodifyTrigger>(manager.mission_points[13], "CarModify");
        carModify.car_modify = new GameObject("ModifyCamera").AddComponent<Camera>();
        carModify.carmodifyend = Zone<car_modfiy_end>(manager.mission_points[11], "CarModifyEnd").gameObject;
        Zone<cartransport_end>(manager.mission_points[14], "TruckDelivery");
        Zone<race_end>(manager.p[10], "RaceEnd");
        // The points are hidden only after their zone components have woken. GameManager shows the
        // ones its level needs.
        foreach (var point in manager.mission_points)
        {
            point.SetActive(false);
        }
        // The empty name is replaced by Zone, so the enemy is named Enemy.
        manager.Enimes = new[] { Zone<Enmeyscript>(new GameObject(""), "Enemy").gameObject };

        // The stolen car is a scene object tagged Vgo, with its controller disabled until the
        // theft. Program.Step drives it once no Player-tagged object is left.
        manager.steal_Vgo = Car(new GameObject("StolenCar"), "Vgo");
        manager.steal_Vgo.AddComponent<RCC_CarControllerV3>().enabled = false;
        // Vehicle prefabs are tagged Player but stay out of the scene, so
        // FindGameObjectWithTag("Player") finds only the clone that GameManager places.
        manager.bolide = Vehicle("Bolide");
        manager.taxi = Vehicle("Taxi");
        manager.bike = Vehicle("Bike");
        manager.bus = Vehicle("Bus");
        manager.gfCar = Vehicle("GfCar");
        manager.weapon_car = Vehicle("WeaponCar");
        manager.Truck = Vehicle("Truck");
        manager.jeep_racer = Vehicle("JeepRacer");
        manager.volga_racer = Car(GameObject.Prefab("VolgaRacer"), "Racer");
        manager.ovcela_racer = Car(GameObject.Prefab("OvcelaRacer"), "Racer");
        manager.delexue = Car(GameObject.Prefab("Delexue"), "Racer");
        manager.male = Passenger("Male");
        manager.male_drop = Passenger("MaleDrop");
        manager.female = Passenger("Female");
        manager.male_with_bag = Passenger("MaleWithBag");
        manager.pickupFollow = GameObject.Prefab("Chaser");
        manager.pickupFollow.AddComponent<NavMeshAgent>();
        manager.pickupFollow.AddComponent<navmesh_agent>();
    }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static GameObject[] Row(string name, int count, float z)
    {
        return Enumerable.Range(0, count).Select(index =>
        {
            var point = new GameObject(name + index);
            point.transform.position = new Vector3(10f * index, 0f, z);
            return point;
        }).ToArray();
    }

    static T Zone<T>(GameObject zone, string name) where T : Component, new()
    {
        zone.name = name;
        return zone.AddComponent<T>();
    }

    public static GameObject Car(GameObject car, string tag)
    {
        car.tag = tag;
        car.AddComponent<Rigidbody>();
        // Program.Step sends this Collider as the argument to OnTriggerEnter, so each car needs
        // one.
        car.AddComponent<Collider>();
        return car;
    }

    static GameObject Vehicle(string name)
    {
        var vehicle = Car(GameObject.Prefab(name), "Player");
        vehicle.AddComponent<mini_map_script>();
        return vehicle;
    }

    static GameObject Passenger(string name)
    {
        var passenger = GameObject.Prefab(name);
        // Every passenger carries the tag male, so the tests watch FindGameObjectWithTag("male")
        // to see whether one is present.
        passenger.tag = "male";
        passenger.AddComponent<Animation>();
        passenger.AddComponent<HumanMove>();
        return passenger;
    }
}
