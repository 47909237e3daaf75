using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the levels as their scenes would, with fields set as the inspector would and named
/// blank placeholders for sprites, textures and sounds. Level 0 is a cutscene, level 1 the main
/// level.
/// </summary>
public static class Levels
{
    /// <summary>Registers the levels, aims right of the player and loads the level.</summary>
    public static void Start(int level)
    {
        Engine.levels[0] = Cutscene;
        Engine.levels[1] = MainLevel;
        Input.mousePosition = new Vector3(Screen.width * 0.75f, Screen.height / 2f, 0);
        Engine.Load(level);
    }

    static void Cutscene()
    {
        var scene = new GameObject("Cutscene");
        scene.AddComponent<Test>();
        var cutscene = scene.AddComponent<script_cutscene>();
        cutscene.Timer = 3;
        cutscene.Index = 1;
        cutscene.fadetime = 0.5f;
        cutscene.fadecolor = Color.black;
    }

    static void MainLevel()
    {
        var camera = Make("Camera", 0, 0).AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(0, 0, -10);
        Box(Make("Floor", 20, -0.5f), 100, 1, false);
        Box(Make("Wall", -9, 2), 1, 4, false);

        var player = Make("Player", 0, 1);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        var capsule = player.AddComponent<CapsuleCollider>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        var sprites = Named(player.AddComponent<Char_Sprite_Controller>());
        var controller = player.AddComponent<Char_Controller>();
        controller.Speed = 10;
        controller.JumpSpeed = 1.5f;
        controller.col = capsule;
        var health = Named(player.AddComponent<Player_Health>());
        health.HP = Textures("HP", 6);
        health.interval = 0.1f;
        health.currentlevel = 1;
        player.AddComponent<Char_Trigger>();
        var kick = player.AddComponent<SphereCollider>();
        kick.isTrigger = true;
        kick.center = new Vector3(1.8379f, 0.5f, 0);
        player.AddComponent<Char_OnKick>();
        var armRot = player.AddComponent<get_ArmRot>();

        var arm = Make("Arm", 0.2f, 0.3f, player.transform);
        armRot.Arms = arm;
        var aim = arm.AddComponent<script_Aim>();
        aim.cam = camera;
        aim.Player = player;
        var armPos = arm.AddComponent<script_ArmPosFix>();
        armPos.Positions = new[] { new Vector3(0.2f, 0.3f, 0), new Vector3(0.2f, 0.35f, 0), new Vector3(0.1f, 0.3f, 0),
            new Vector3(0.2f, 0.1f, 0), new Vector3(0.2f, 0.4f, 0), new Vector3(0.2f, 0.4f, 0) };
        armPos.ctr = sprites;
        var guns = arm.AddComponent<Gun_List>();
        arm.AddComponent<shoot>().List = guns;

        var water = Make("Water_Gun", 0.5f, 0, arm.transform);
        var waterGun = Named(water.AddComponent<Water_Gun>());
        waterGun.maxammo = 100;
        waterGun.shootdelay = 0.2f;
        waterGun.bullet = Bullet("Water_Bullet", 0);
        waterGun.source = water.AddComponent<AudioSource>();
        Hud(waterGun);
        waterGun.LabelSize = new Vector2(40, 10);
        waterGun.UIAS = new Vector2(90, 10);

        var melon = Make("Melon_Gun", 0.5f, 0, arm.transform);
        var melonGun = Named(melon.AddComponent<Melon_Gun>());
        melonGun.ammo = melonGun.maxammo = 5;
        melonGun.rounds = melonGun.maxrounds = 3;
        melonGun.shootdelay = 0.3f;
        melonGun.bullet = Bullet("Melon_Bullet", 0);
        melonGun.bulletup = Bullet("Melon_Bullet_Up", 20);
        melonGun.bulletdown = Bullet("Melon_Bullet_Down", -20);
        melonGun.AmmoGun = Sprites("Melon_Gun", 6);
        melonGun.sr = melon.AddComponent<SpriteRenderer>();
        melonGun.source = melon.AddComponent<AudioSource>();
        melonGun.UIRounds = Textures("Melon_Rounds", 4);
        melonGun.UIAmmo = Textures("Melon_Ammo", 6);
        Hud(melonGun);
        melonGun.LabelSize = new Vector2(40, 10);
        melonGun.UIAS = new Vector2(20, 20);
        guns.Guns = new[] { water, melon };
        guns.currentGun = water;
        melon.SetActive(false);

        var hpUp = Engine.Prefab(Pickup<hp_pickup>("HPUP", 0));
        var ammo = Engine.Prefab(Pickup<ammo_pickup>("AMMO", 0));
        Pickup<gun_pickup>("Gun_Pickup", 5).GetComponent<gun_pickup>().WeaponID = 1;
        Pickup<ammo_pickup>("Ammo_Pickup", 9);
        Pickup<hp_pickup>("HP_Pickup", 13);

        var talk = Make("Talk", -3, 1);
        Box(talk, 2, 2, true);
        var talkReceiver = talk.AddComponent<Trigger_Reciever>();
        talkReceiver.Type = 0;
        talkReceiver.Target = 1;
        talk.AddComponent<Test>().enabled = false;
        var door = Make("Door", -6, 1);
        Box(door, 2, 2, true);
        var doorReceiver = door.AddComponent<Trigger_Reciever>();
        doorReceiver.Type = 2;
        doorReceiver.Target = 1;
        var cutscene = door.AddComponent<script_cutscene>();
        cutscene.enabled = false;
        cutscene.Timer = 1;
        cutscene.Index = 0;
        cutscene.fadetime = 0.5f;
        cutscene.fadecolor = Color.black;
        var warp = Make("Warp", 48, 1);
        Box(warp, 2, 2, true);
        var warpTo = warp.AddComponent<Warp>();
        warpTo.LevelIndex = 0;
        warpTo.fadetime = 0.5f;
        warpTo.fadecolor = Color.black;

        var fire = Engine.Prefab(Make("Fire", 0, 0));
        Box(fire, 1, 1, true);
        fire.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Fire" };
        fire.AddComponent<fire_disappear>().speed = 3;
        fire.AddComponent<collision_Damage>();
        var die = Engine.Prefab(Make("Die", 0, 0));
        die.AddComponent<SpriteRenderer>();
        var particle = die.AddComponent<script_SpriteParticle>();
        particle.Frames = Sprites("Die", 4);
        particle.DestoryAfterLoop = true;

        var enemy = Foe("Enemy", 20, 1);
        enemy.tag = "Enemy";
        enemy.AddComponent<enemy_Gizmos>();
        var molotov = enemy.AddComponent<script_enemy>();
        molotov.WaypointA = Make("WaypointA", 25, 1);
        molotov.WaypointB = Make("WaypointB", 15, 1);
        molotov.SeeDist = 5;
        molotov.MolotovRight = Molotov("MolotovRight", 60, fire);
        molotov.MolotovRightOffset = new Vector3(0.8f, 1, 0);
        molotov.MolotovLeft = Molotov("MolotovLeft", 120, fire);
        molotov.MolotovLeftOffset = new Vector3(-0.8f, 1, 0);
        molotov.Die = die;
        molotov.HPUP = hpUp;
        molotov.AMMO = ammo;

        // Its collider stands 2 above its position, where it aims at the player.
        var soldierObject = Foe("Soldier", 36, -1);
        soldierObject.GetComponent<CapsuleCollider>().center = new Vector3(0, 2, 0);
        var soldier = soldierObject.AddComponent<script_soldier>();
        soldier.WaypointA = Make("SoldierWaypointA", 40, -1);
        soldier.WaypointB = Make("SoldierWaypointB", 32, -1);
        soldier.SeeDist = 8;
        soldier.Arms = Make("Arms", 0, 2, soldierObject.transform);
        soldier.Bullet = Engine.Prefab(Make("Soldier_Bullet", 0, 0));
        Shot(soldier.Bullet);
        soldier.Bullet.AddComponent<bullet_Gun>().IniVel = 10;
        soldier.BOff = new Vector3(0, 2, 0);
        soldier.BDist = 1.2f;
        soldier.source = soldierObject.AddComponent<AudioSource>();
        soldier.Die = die;
        soldier.HPUP = hpUp;
        soldier.AMMO = ammo;

        var light = Make("Light", 0, 5);
        light.AddComponent<Light>();
        light.AddComponent<Flackern>().intervall = 5;
        var gui = Make("GUI", 0, 0);
        var math = Named(gui.AddComponent<GUI_Math>());
        math.AmmoSize = new Vector2(100, 50);
        math.AmmoScale = 2;
        math.CursorSize = new Vector2(32, 32);
        gui.AddComponent<Init>();
        gui.AddComponent<scr_cont>();
        Make("Follower", 0, 0).AddComponent<script_Test>().cam = camera;
    }

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static void Box(GameObject g, float width, float height, bool trigger)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 1);
        box.isTrigger = trigger;
    }

    /// <summary>Fills each empty Sprite and Texture2D field with a placeholder named after it.</summary>
    static T Named<T>(T component)
    {
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(component) == null))
        {
            if (f.FieldType == typeof(Sprite)) f.SetValue(component, new Sprite { name = f.Name });
            if (f.FieldType == typeof(Texture2D)) f.SetValue(component, new Texture2D(1, 1) { name = f.Name });
        }
        return component;
    }

    static Sprite[] Sprites(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    static Texture2D[] Textures(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Texture2D(1, 1) { name = name + i }).ToArray();

    static void Hud(abstract_Gun gun)
    {
        gun.UIOffset = new Vector2(10, 10);
        gun.UISize = new Vector2(50, 20);
    }

    static GameObject Pickup<T>(string name, float x) where T : MonoBehaviour, new()
    {
        var pickup = Make(name, x, 1);
        Box(pickup, 1, 1, true);
        pickup.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        pickup.AddComponent<T>();
        return pickup;
    }

    /// <summary>A small rigidbody without gravity.</summary>
    static void Shot(GameObject shot)
    {
        shot.AddComponent<Rigidbody>().useGravity = false;
        shot.AddComponent<SphereCollider>().radius = 0.1f;
        shot.AddComponent<SpriteRenderer>().sprite = new Sprite { name = shot.name };
    }

    static GameObject Bullet(string name, float degOffset)
    {
        var bullet = Engine.Prefab(Make(name, 0, 0));
        bullet.tag = "Player_Bullet";
        Shot(bullet);
        var force = bullet.AddComponent<bullet_Initialforce>();
        force.IniVel = 20;
        force.DegOffset = degOffset;
        bullet.AddComponent<bullet_Damage>().Damage = 25;
        return bullet;
    }

    static GameObject Molotov(string name, float degOffset, GameObject fire)
    {
        var molotov = Engine.Prefab(Make(name, 0, 0));
        Shot(molotov);
        molotov.GetComponent<Rigidbody>().useGravity = true;
        var flight = molotov.AddComponent<bullet_Molotov>();
        flight.IniVel = 4;
        flight.DegOffset = degOffset;
        flight.Explode = fire;
        flight.OffsetEx = new Vector3(0, 0.3f, 0);
        return molotov;
    }

    /// <summary>An enemy's body and its sprites.</summary>
    static GameObject Foe(string name, float x, float y)
    {
        var foe = Make(name, x, y);
        foe.AddComponent<Rigidbody>();
        foe.AddComponent<CapsuleCollider>();
        foe.AddComponent<SpriteRenderer>();
        var sprites = foe.AddComponent<Enemy_Sprite_Controller>();
        sprites.Standing = Sprites(name + "_Standing", 1);
        sprites.Walking = Sprites(name + "_Walking", 4);
        sprites.Attack = Sprites(name + "_Attack", 13);
        return foe;
    }
}
