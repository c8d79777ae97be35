/*
 * Exercises each gameplay trigger and helper script on the fresh scene that SceneTest builds. Each
 * test creates the objects a script needs, sends OnTriggerEnter with a car's collider, and
 * advances time with Play. It then checks the static GameManager and HumanMove flags, whether
 * Rigidbodies are kinematic, and which objects are active. Timed effects are checked by splitting
 * the wait around the expected delay, such as 3.9 then 0.2 seconds for a four-second delay, so one
 * check falls just before it and one just after. Most trigger tests first send in a car with a
 * different tag, to show that only the expected tag has any effect.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Scenes;

public class ScriptTests : SceneTest
{
    /// <summary>
    /// A car counts as frozen when its Rigidbody is kinematic. The scripts freeze the player this
    /// way, and some of them later release it.
    /// </summary>
    static bool Frozen(GameObject car)
    {
        return car.GetComponent<Rigidbody>().isKinematic;
    }

    [Fact]
    public void RaceEndWinsForThePlayerAndFailsForARacer()
    {
        var zone = Make<race_end>();
        var player = Car("Player");
        // An untagged car entering, followed by 4.1 seconds of play, must neither freeze the
        // player nor set either result flag.
        Enter(zone, Car("Untagged"));
        Play(4.1f);
        Assert.False(Frozen(player) || GameManager.islevelWin || GameManager.islevelfailed);

        // The player arriving freezes its car at once. A racer that arrives afterwards still lets
        // the level be won four seconds after the player entered, which lands between the 3.9 and
        // 4.1 second checks.
        Enter(zone, player);
        Assert.True(Frozen(player));
        Enter(zone, Car("Racer"));
        Play(3.9f);
        Assert.False(GameManager.islevelWin || GameManager.islevelfailed);
        Play(0.2f);
        Assert.True(GameManager.islevelWin);
        Assert.False(GameManager.islevelfailed);

        // The win flag is cleared by hand and a fresh zone is made, so the second case starts
        // clean. Here a racer enters first, and the level fails about three seconds after the
        // player follows; the extra second confirms that no win comes afterwards.
        GameManager.islevelWin = false;
        zone = Make<race_end>();
        Enter(zone, Car("Racer"));
        Enter(zone, player);
        Play(2.9f);
        Assert.False(GameManager.islevelfailed);
        Play(0.2f);
        Assert.True(GameManager.islevelfailed);
        Play(1f);
        Assert.False(GameManager.islevelWin);
    }

    [Fact]
    public void TruckDeliveryFreezesTheTruckAndWinsFourSecondsLater()
    {
        var zone = Make<cartransport_end>();
        var truck = Car("Player");
        Enter(zone, Car("Racer"));
        Play(4.1f);
        Assert.False(GameManager.islevelWin);

        // Only the player's truck has an effect: it is frozen as soon as it enters, and the win
        // lands between 3.9 and 4.1 seconds later.
        Enter(zone, truck);
        Assert.True(Frozen(truck));
        Play(3.9f);
        Assert.False(GameManager.islevelWin);
        Play(0.2f);
        Assert.True(GameManager.islevelWin);
    }

    [Fact]
    public void CarModifyEndWinsOnlyForThePlayer()
    {
        // This win is immediate, since no Play call sits between the entry and the check.
        var zone = Make<car_modfiy_end>();
        Enter(zone, Car("Racer"));
        Assert.False(GameManager.islevelWin);
        Enter(zone, Car("Player"));
        Assert.True(GameManager.islevelWin);
    }

    [Fact]
    public void StealEndStopsTheStolenCarOnly()
    {
        var zone = Make<end_mission_steal>();
        var stolen = Car("Vgo");
        // The stolen car carries the Vgo tag and its own controller. Entering with it freezes the
        // car, disables that controller and wins in the same call, while the player's car entering
        // does nothing.
        var controller = stolen.AddComponent<RCC_CarControllerV3>();
        Enter(zone, Car("Player"));
        Assert.False(GameManager.islevelWin);

        Enter(zone, stolen);
        Assert.True(Frozen(stolen));
        Assert.False(controller.enabled);
        Assert.True(GameManager.islevelWin);
    }

    [Fact]
    public void StealCarRemovesThePlayersCarAfterThreeSeconds()
    {
        var zone = Make<steal_car>();
        var player = Car("Player");
        Enter(zone, Car("Racer"));
        Play(3.1f);
        Assert.False(Frozen(player) || GameManager.Steal_car_triggered);

        Enter(zone, player);
        Assert.True(Frozen(player));
        // After the player enters and is frozen, its car can still be found by tag at 2.9 seconds.
        // By 3.1 seconds it is gone and Steal_car_triggered is set.
        Play(2.9f);
        Assert.Same(player, GameObject.FindGameObjectWithTag("Player"));
        Play(0.2f);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.True(GameManager.Steal_car_triggered);
    }

    [Fact]
    public void EnemyFreezesThePlayerAndFailsTheLevel()
    {
        var enemy = Make<Enmeyscript>();
        var player = Car("Player");
        Enter(enemy, Car("Racer"));
        Play(2.1f);
        Assert.False(Frozen(player) || GameManager.islevelfailed);

        // Enmeyscript freezes the player on contact and fails the level two seconds later, between
        // the 1.9 and 2.1 second checks.
        Enter(enemy, player);
        Assert.True(Frozen(player));
        Play(1.9f);
        Assert.False(GameManager.islevelfailed);
        Play(0.2f);
        Assert.True(GameManager.islevelfailed);
    }

    [Fact]
    public void TaxiDropCountsTheFareAndRemovesThePassenger()
    {
        var drop = Make<taxi_drop_Script>();
        drop.taxi_camera = Make<Camera>();
        // The passenger is a plain object tagged male. The drop removes it by that tag between 1.4
        // and 1.6 seconds after the player arrives.
        var passenger = new GameObject("Passenger") { tag = "male" };
        var player = Car("Player");
        Play(Frame);
        // After the first frame the taxi camera must be disabled, and it is enabled again only by
        // the player's entry.
        Assert.False(drop.taxi_camera.enabled);
        Enter(drop, Car("Racer"));
        Assert.Equal(0, GameManager.count);

        Enter(drop, player);
        // The fare count goes up by one. The same entry also sets taxi_end_reach and
        // HumanMove.ismove, freezes the player and turns the camera on.
        Assert.Equal(1, GameManager.count);
        Assert.True(GameManager.taxi_end_reach && HumanMove.ismove && Frozen(player) && drop.taxi_camera.enabled);
        Play(1.4f);
        Assert.Same(passenger, GameObject.FindGameObjectWithTag("male"));
        Play(0.2f);
        Assert.Null(GameObject.FindGameObjectWithTag("male"));
        Assert.False(drop.taxi_camera.enabled);
    }

    [Fact]
    public void PizzaShopSpawnsTheFemaleAndCountsOnce()
    {
        var shop = Make<pixa_shop_trigger>();
        var marker = shop.gameObject.AddComponent<MapMarker>();
        // The female comes from a prefab tagged male, so her spawned copy can be found by tag at
        // female_pos after the first frame.
        shop.female = GameObject.Prefab("Female");
        shop.female.tag = "male";
        shop.female_pos = new GameObject("FemalePos");
        shop.female_pos.transform.position = new Vector3(5f, 0f, 5f);
        var player = Car("Player");
        Play(Frame);
        Assert.Equal(new Vector3(5f, 0f, 5f), GameObject.FindGameObjectWithTag("male").transform.position);
        Enter(shop, Car("Racer"));
        Assert.True(shop.gameObject.activeSelf);

        // A second entry by the player adds nothing to count. The first entry also deactivates the
        // shop object and its MapMarker, and the spawned female is gone within 3.1 seconds.
        Enter(shop, player);
        Enter(shop, player);
        Assert.Equal(1, GameManager.count);
        Assert.True(GameManager.pixa_dest && HumanMove.ismove && Frozen(player));
        Assert.False(marker.isActive || shop.gameObject.activeSelf);
        Play(3.1f);
        Assert.Null(GameObject.FindGameObjectWithTag("male"));
    }

    [Fact]
    public void TaxiPickupShowsItsCameraThenHidesItself()
    {
        var pickup = Make<box_collider>();
        pickup.taxi_camera = Make<Camera>();
        var player = Car("Player");
        Play(Frame);
        Assert.False(pickup.taxi_camera.enabled);
        Enter(pickup, Car("Racer"));
        Assert.False(HumanMove.ismove);

        // The player's entry sets ismove, freezes the car and shows the camera. By 3.1 seconds the
        // camera is off and the pickup object is inactive.
        Enter(pickup, player);
        Assert.True(HumanMove.ismove && Frozen(player) && pickup.taxi_camera.enabled);
        Play(3.1f);
        Assert.False(pickup.gameObject.activeSelf || pickup.taxi_camera.enabled);
    }

    [Fact]
    public void CarModifyShowsTheEndZoneAfterItsCutscene()
    {
        var modify = Make<carmodifyTrigger>();
        modify.car_modify = Make<Camera>();
        modify.carmodifyend = new GameObject("CarModifyEnd");
        var player = Car("Player");
        Play(Frame);
        Assert.False(modify.car_modify.enabled || modify.carmodifyend.activeSelf);
        Enter(modify, Car("Racer"));
        Assert.False(modify.car_modify.enabled);

        // The cutscene camera runs for about five seconds. At 4.9 seconds the end zone is still
        // hidden; at 5.1 it is shown, the camera is off and the player is unfrozen.
        Enter(modify, player);
        Assert.True(Frozen(player) && modify.car_modify.enabled);
        Play(4.9f);
        Assert.False(modify.carmodifyend.activeSelf);
        Play(0.2f);
        Assert.True(modify.carmodifyend.activeSelf);
        Assert.False(Frozen(player) || modify.car_modify.enabled);
    }

    [Fact]
    public void GirlfriendPickupSpawnsHerAndClosesFourSecondsAfterThePlayer()
    {
        var pickup = Make<Gf_pick_piont>();
        pickup.Gf = GameObject.Prefab("Gf");
        pickup.Gf.tag = "male";
        pickup.Gfpos = new GameObject("GfPos");
        pickup.Gfpos.transform.position = new Vector3(2f, 0f, 3f);
        var player = Car("Player");
        // Gf is spawned at Gfpos after one frame. After the player enters, the pickup stays active
        // until somewhere between 3.9 and 4.1 seconds.
        Play(Frame);
        Assert.Equal(new Vector3(2f, 0f, 3f), GameObject.FindGameObjectWithTag("male").transform.position);
        Enter(pickup, Car("Racer"));
        Assert.False(HumanMove.ismove);

        Enter(pickup, player);
        Assert.True(HumanMove.ismove && Frozen(player));
        Play(3.9f);
        Assert.True(pickup.gameObject.activeSelf);
        Play(0.2f);
        Assert.False(pickup.gameObject.activeSelf);
    }

    [Fact]
    public void PassengerWalksToThePlayerThenGetsIn()
    {
        var passenger = Make<HumanMove>("male");
        var animation = passenger.gameObject.AddComponent<Animation>();
        Make<HumanMove>().gameObject.AddComponent<Animation>();
        var player = Car("Player");
        player.transform.position = new Vector3(0f, 0f, 10f);
        // The player starts frozen, 10 units along z. While ismove is false the passenger plays
        // idle and stays at z 0.
        player.GetComponent<Rigidbody>().isKinematic = true;
        Play(1f);
        Assert.True(animation.IsPlaying("idle"));
        Assert.Equal(0f, passenger.transform.position.z);

        // With ismove set, the passenger plays walk and sits half a unit along z after one second.
        // By 2.6 seconds it has been removed, taxi_dest is set and the player's car is released.
        HumanMove.ismove = true;
        Play(1f);
        Assert.True(animation.IsPlaying("walk"));
        Assert.Equal(0.5f, passenger.transform.position.z, 2);
        Play(1.6f);
        Assert.Null(GameObject.FindGameObjectWithTag("male"));
        Assert.True(GameManager.taxi_dest);
        Assert.False(Frozen(player));

        // taxi_dest is reset and the player is frozen again, so the check shows that nothing sets
        // them back: ismove ends cleared and the player stays frozen.
        GameManager.taxi_dest = false;
        player.GetComponent<Rigidbody>().isKinematic = true;
        Play(1f);
        Assert.False(HumanMove.ismove || GameManager.taxi_dest);
        Assert.True(Frozen(player));
    }

    [Fact]
    public void ShowroomShowsTheNextCarEveryTenSecondsAndWrapsRound()
    {
        var showroom = Make<ShowCars>();
        showroom.transform.position = new Vector3(1f, 0f, 1f);
        showroom.myCamera = new GameObject("Camera").transform;
        var cars = new[] { new GameObject("A"), new GameObject("B") };
        showroom.myCars = new[] { cars[0].transform, cars[1].transform };
        // After the first frame only the first car is active, and the second already sits at the
        // showroom's position. The switch falls between 9.9 and 10.1 seconds, and with two cars
        // the next step wraps back to the first.
        Play(Frame);
        Assert.True(cars[0].activeSelf);
        Assert.False(cars[1].activeSelf);
        Assert.Equal(showroom.transform.position, cars[1].transform.position);
        Play(9.9f);
        Assert.True(cars[0].activeSelf);
        Play(0.2f);
        Assert.True(cars[1].activeSelf);
        Assert.False(cars[0].activeSelf);
        Play(10f);
        Assert.True(cars[0].activeSelf);
        Assert.False(cars[1].activeSelf);
    }

    [Fact]
    public void FadeDarkensThenClearsAndDarkensAgainFourSecondsLater()
    {
        // Alpha is above 0.9 after 1.1 seconds and 0 by 2.1. It is still 0 at 5.0 seconds and
        // rising again by 5.4.
        var fade = Make<FadeOutCamera>();
        Play(1.1f);
        Assert.True(fade.alpha > 0.9f);
        Play(1f);
        Assert.Equal(0f, fade.alpha);
        Play(2.9f);
        Assert.Equal(0f, fade.alpha);
        Play(0.4f);
        Assert.True(fade.alpha > 0f);
    }

    [Fact]
    public void ChaserFollowsThePlayerAfterFiveSeconds()
    {
        var chaser = new GameObject("Chaser");
        var agent = chaser.AddComponent<NavMeshAgent>();
        chaser.AddComponent<navmesh_agent>();
        var player = Car("Player");
        player.transform.position = new Vector3(3f, 0f, 4f);
        // The agent's destination stays at the zero vector through 4.9 seconds and becomes the
        // player's position by 5.1. After that it follows the player's new position within one
        // frame.
        Play(4.9f);
        Assert.Equal(new Vector3(), agent.destination);
        Play(0.2f);
        Assert.Equal(new Vector3(3f, 0f, 4f), agent.destination);
        player.transform.position = new Vector3(6f, 0f, 8f);
        Play(Frame);
        Assert.Equal(new Vector3(6f, 0f, 8f), agent.destination);
    }

    [Fact]
    public void MiniMapTracksTheCarItSitsOn()
    {
        // mini_map_script on the car must hand the car's transform to the map's playerTransform
        // within the first frame.
        var map = Make<MapCanvasController>();
        var car = Car("Player");
        car.AddComponent<mini_map_script>();
        Play(Frame);
        Assert.Same(car.transform, map.playerTransform);
    }
}
