// The levels that the missing scenes held, built as the scenes would be: objects, components, tags and
// references, with blank placeholder art (materials, textures and sounds that are only names).
// Level 0's camera looks along -x: screen right is +z, screen up is +y.
using System.Linq;
using UnityEngine;

/// <summary>
/// Engine.Load calls Build, then sends Awake to every component on the objects the build added. An
/// object passed to Engine.Prefab leaves Engine.objects with its children, so it gets no Awake,
/// frames, rays or triggers and serves only as a template for Instantiate.
/// </summary>
static class Levels
{
    public static void Build(int level)
    {
        // Any level number other than 0 and 1, negative ones included, builds the range.
        if (level == 0) Shelter();
        else if (level == 1) Runner();
        else Range();
    }

    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged", string look = null)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        if (look != null) g.AddComponent<Renderer>().material = Art<Material>(look);
        return g;
    }

    /// <summary>
    /// A box centred on the object, 1 by 1 by 1 unless sized; two boxes overlap when, on each axis,
    /// their centres are closer than half their summed sizes.
    /// </summary>
    static GameObject Box(GameObject g, float x = 1, float y = 1, float z = 1, bool trigger = false)
    {
        var box = g.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return g;
    }

    // Gives every sound field the object's sound, and material_NAME fields the material NAME.
    static T Wire<T>(T c) where T : Component
    {
        c.gameObject.AddComponent<AudioSource>();
        // GetFields lists public fields only. For example, a field material_on gets a material
        // named on, and any AudioClip field gets a clip named after the object.
        foreach (var f in typeof(T).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Art<AudioClip>(c.gameObject.name));
            else if (f.FieldType == typeof(Material)) f.SetValue(c, Art<Material>(f.Name.Replace("material_", "")));
        return c;
    }

    // Something the player points at: a box, its look and sound, and its hover border and label as children.
    static T Thing<T>(string name, float x, float y, float z, string label, string type = "normal") where T : Component, new()
    {
        var g = Box(Obj(name, x, y, z, look: name));
        var c = Wire(g.AddComponent<T>());
        // Optional: GetField gives null when T has no public field named border, and the ?. then
        // skips it.
        typeof(T).GetField("border")?.SetValue(c, Obj(name + "_border", 0, 0, 0, g, look: "border"));
        var l = Obj(name + "_label", 0, 1, 0, g, look: "label");
        var text = l.AddComponent<text_object>();
        text.self = l.AddComponent<TextMesh>();
        text.self.text = label;
        text.type = type;
        // Required, unlike border: for a T with no public field named text, GetField gives null
        // and this line throws.
        typeof(T).GetField("text").SetValue(c, text);
        return c;
    }

    static void Shelter()
    {
        var player = Box(Obj("player", 35, -7, 7, tag: "Player"));
        // A yaw of -90 degrees turns forward from +z to -x; the camera, a child at offset 0,
        // inherits that turn.
        player.transform.localEulerAngles = new Vector3(0, -90, 0);
        player.AddComponent<NewBehaviourScript>();
        player.AddComponent<player_coordinates>();
        // With orthographicSize 10 the view is 20 units high and about 26.7 wide at 1024 by 768.
        Obj("camera", 0, 0, 0, player, "MainCamera").AddComponent<Camera>().orthographicSize = 10;

        var cont = Wire(Obj("player_cont", 0, 0, 0).AddComponent<player_cont>());
        cont.audio.clip = Art<AudioClip>("player_cont");
        cont.player = player;
        cont.days = Enumerable.Range(0, 11).Select(i => Art<Texture>("day_" + i)).ToArray();
        cont.dead_tex = Art<Texture>("dead");
        cont.rescued_tex = Art<Texture>("rescued");
        cont.pause_tex = Art<Texture>("pause");
        cont.loading_tex = Art<Texture>("loading");
        cont.my_skin = Art<GUISkin>("skin");

        // Two units from the player along x: two unit boxes overlap only when their centres are
        // closer than 1, so the player must move more than 1 unit toward -x before this fires.
        Box(Obj("valve_trigger", 33, -7, 7), trigger: true).AddComponent<trigger_title_screen>();
        Thing<button_wheel>("button_wheel", 20, -1, 1, "valve: turn it shut");
        Obj("wheel", 21, -1, 1, look: "wheel").AddComponent<Rigidbody>().gameObject.AddComponent<wheel>();
        Thing<bed>("bed", 20, -1, 4, "bed: sleep till tomorrow");
        Thing<cat>("cat", 20, -1, 10, "cat: feed it").dead_cat = Engine.Prefab(Thing<cat_dead>("cat_dead", 0, 0, 0, "dead cat: eat it").gameObject);
        Thing<rack_display>("ration_rack", 20, -1, 13, "", "rations");
        Thing<rack_display>("oxygen_rack", 20, -10, 10, "", "oxygen");

        var types = new[] { "ration", "oxygen" };
        // items and prefabs hold the same objects, so the type set below still reaches the
        // templates, and Instantiate copies it.
        var items = types.Select(type => Thing<pickup>(type, 0, 0, 0, type + ": pick it up")).ToArray();
        var prefabs = items.Select(item => Engine.Prefab(item.gameObject)).ToArray();
        var broken = Engine.Prefab(Obj("dispenser_broken", 0, 0, 0, look: "dispenser_broken"));
        for (int i = 0; i < 2; i++)
        {
            items[i].type = types[i];
            // Dispensers stand at z = 1 and 4. Each has its button 6 units higher and its spawn
            // target at the same height, both 2 units further along -x.
            var d = Wire(Obj(types[i] + "_dispenser", 22, -10, 1 + 3 * i, look: "dispenser").AddComponent<dispenser>());
            d.type = types[i];
            d.button_01 = Thing<button_once>(types[i] + "_button", 20, -4, 1 + 3 * i, types[i] + ": dispense one");
            d.instantiate_target = Obj(types[i] + "_target", 20, -10, 1 + 3 * i).transform;
            d.ration = prefabs[0];
            d.oxygen = prefabs[1];
            d.dispenser_broken = broken;
        }

        var door = Wire(Obj("door", 20, -13, 7, look: "door").AddComponent<door>());
        door.button_01 = Thing<button>("door_button_1", 20, -4, 10, "door: open");
        door.button_02 = Thing<button>("door_button_2", 20, -4, 13, "door: open");

        var displays = Obj("display_controller", 0, 0, 0).AddComponent<display_controller>();
        displays.ration_display = Enumerable.Range(0, 10).Select(i => Obj("ration_display_" + i, 25, -16, i, look: "ration")).ToArray();
        displays.oxygen_display = Enumerable.Range(0, 10).Select(i => Obj("oxygen_display_" + i, 25, -15, i, look: "oxygen")).ToArray();

        var post = Obj("post_intro_activate", 0, 5, 0);
        post.AddComponent<post_intro_activate>();
        // The lamps, at world (0,5,0) and (1,5,0), start inactive, so Find, frames, rays and
        // triggers all skip them.
        for (int i = 0; i < 2; i++) Obj("lamp_" + i, i, 0, 0, post, look: "lamp").SetActiveRecursively(false);
        Obj("post_intro_self_destruct", 0, 6, 0, look: "gas").AddComponent<post_intro_self_destruct>();

        var music = Obj("sound_source", 0, 0, 0);
        music.AddComponent<AudioSource>().clip = Art<AudioClip>("music");
        music.AddComponent<sound_source>();
        Obj("sound_source_manager", 0, 0, 0).AddComponent<sound_source_manager>().sound_source = Engine.Prefab(music);
        Obj("controller_vanadium", 0, 0, 0).AddComponent<controller_vanadium>();
        var api = Obj("KongregateAPI", 0, 0, 0);
        api.AddComponent<KongregateAPI>();
        Obj("kongregateAPI_controller", 0, 0, 0).AddComponent<kongregateAPI_controller>().api_object = Engine.Prefab(api);
    }

    static void Runner()
    {
        var hero = Box(Obj("hero", 0, 0.5f, 0, tag: "hero", look: "hero"));
        hero.AddComponent<hero>();
        // A child with no turn: it follows the hero 5 units behind and 2 to the left, looking
        // along +z.
        Obj("camera", -2, 0.34f, -5, hero, "MainCamera").AddComponent<Camera>().gameObject.AddComponent<main_camera>().target = hero;
        // Slabs centred at x = 4.5 to 34.5 join into ground from x = -0.5 to 39.5. The hero
        // already overlaps ground_0 (0.9 apart in y, under half of 1 + 1), so the first frame
        // sends OnTriggerEnter.
        for (int i = 0; i < 4; i++) Box(Obj("ground_" + i, 10 * i + 4.5f, -0.4f, 0, tag: "ground", look: "ground"), 10, 1, 3, true);
        for (int i = 1; i < 4; i++) Box(Obj("obstacle_" + i, 10 * i + 5, 0.5f, 0, look: "obstacle"), trigger: true).AddComponent<obstacle>();
    }

    // Seen from above: the camera looks down, screen right is +x, screen up is +z.
    static void Range()
    {
        // A pitch of 90 degrees turns forward to -y, so the camera looks straight down. Size 30
        // shows z from -30 to 30 and x from -40 to 40.
        var camera = Obj("camera", 0, 50, 0, tag: "MainCamera");
        camera.transform.localEulerAngles = new Vector3(90, 0, 0);
        camera.AddComponent<Camera>().orthographicSize = 30;
        camera.AddComponent<drag_drop_controller>();
        var explosion = Engine.Prefab(Obj("explosion", 0, 0, 0, look: "explosion"));
        explosion.AddComponent<torpedo_explosion>();

        var target = Box(Obj("test_target", 30, 0, 20, look: "target"), 2, 2, 2);
        target.AddComponent<test_target>();
        // A yaw of 90 degrees faces +x, toward the target 10 units ahead. Their boxes touch once
        // the centres are under 1.5 apart along x.
        var torpedo = Box(Obj("test_torpedo", 20, 0, 20, look: "torpedo"), trigger: true).AddComponent<test_torpedo>();
        torpedo.transform.localEulerAngles = new Vector3(0, 90, 0);
        torpedo.a_target = target.transform;
        torpedo.explosion = explosion.transform;

        var enemy = Box(Obj("torpedo_enemy_homing_to_target", -20, 0, -20, look: "torpedo"), trigger: true).AddComponent<torpedo_enemy_homing_to_target>();
        enemy.transform.localEulerAngles = new Vector3(0, 90, 0);
        enemy.current_target = Box(Obj("defence_target", 0, 0, -20, tag: "defence_target", look: "target"), 2, 2, 2).transform;
        enemy.explosion = explosion.transform;

        var missile = Obj("homing_missile", -30, 0, 0, look: "missile").AddComponent<homing_missile>();
        missile.transform.localEulerAngles = new Vector3(0, 90, 0);
        missile.target = Box(Obj("missile_target", -10, 0, 5, look: "target"), 2, 2, 2).transform;
        Box(Obj("crate_1", -20, 0, -8, look: "crate"), 2, 2, 2);
        // Plain solid boxes: a pair with no trigger sends no messages, but rays still hit them.
        Box(Obj("crate_2", 10, 0, 0, look: "crate"), 2, 2, 2);
    }
}
