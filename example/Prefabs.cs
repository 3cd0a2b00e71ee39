using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefab assets the game instantiates or loads: the player rig, the pooled blood, the parkour
/// and killer-mode maps, the enemies and the small effect and bullet prefabs. Each object carries
/// what the game's code reads from it; the rest are blank placeholders.
/// </summary>
public static class Prefabs
{
    public static GameObject Player;            // PlayerManager._PlayerPref
    public static GameObject Blood;             // "Blood_Type2", pooled by ObjectPool
    public static GameObject[] Maps;            // Resources "map"
    public static GameObject[] KillerMaps;      // Resources "killermode"
    public static GameObject Enemy;             // MapControlInstantEnemy.EnemyPref
    public static GameObject EnemyStartScene;   // UIInstanEnemyManager.EnemyPref: the same enemy with isStaredScene
    public static GameObject Bullet;            // ShotgunBehaviourScript.BulletPref
    public static GameObject GroundHit;         // PlayerController.GroundHitPref
    public static GameObject BufferHit;         // PlayerController.BufferHitPref
    public static GameObject Particle;          // TNTBoom.BoomEffect, UIWinPanel.WinParticle, UIGiftLuchkyWheel particles

    /// <summary>Builds every prefab once and hands the maps to Resources.</summary>
    public static void RegisterAll()
    {
        if (Player == null)
        {
            Bullet = UnityHost.Prefab(BuildBullet);
            GroundHit = UnityHost.Prefab(() => Build.Obj("GroundHit"));
            BufferHit = UnityHost.Prefab(() => Build.Obj("BufferHit"));
            Particle = UnityHost.Prefab(BuildParticle);
            Blood = UnityHost.Prefab(BuildBlood);
            Enemy = UnityHost.Prefab(() => BuildEnemy(false));
            EnemyStartScene = UnityHost.Prefab(() => BuildEnemy(true));
            Maps = new GameObject[]
            {
                UnityHost.Prefab(() => BuildMap(1)),
                UnityHost.Prefab(() => BuildMap(2)),
                UnityHost.Prefab(() => BuildMap(3)),
                UnityHost.Prefab(() => BuildMap(4)),
                UnityHost.Prefab(() => BuildMap(5)),
            };
            KillerMaps = new GameObject[]
            {
                UnityHost.Prefab(() => BuildKillerMap(1, 3)),
                UnityHost.Prefab(() => BuildKillerMap(2, 4)),
            };
            Player = UnityHost.Prefab(BuildPlayer);
        }
        if (Resources.LoadAll<GameObject>("map").Length == 0)
        {
            foreach (GameObject m in Maps) UnityHost.AddResource("map", m);
        }
        if (Resources.LoadAll<GameObject>("killermode").Length == 0)
        {
            foreach (GameObject m in KillerMaps) UnityHost.AddResource("killermode", m);
        }
    }

    #region small prefabs

    /// <summary>Pushed by ShotgunBehaviourScript; the enemy parts kill on the "bullet" tag.</summary>
    static GameObject BuildBullet()
    {
        GameObject go = Build.Obj("Bullet", null, "bullet");
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        return go;
    }

    /// <summary>Effects: a particle system that keeps playing while the game is paused (win panel).</summary>
    static GameObject BuildParticle()
    {
        GameObject go = Build.Obj("Particle");
        go.AddComponent<ParticleSystem>();
        go.AddComponent<UnscaledTimeParticle>();
        return go;
    }

    /// <summary>The pool finds it by name; bloodScr tints its ParticleSystem.</summary>
    static GameObject BuildBlood()
    {
        GameObject go = Build.Obj("Blood_Type2");
        go.AddComponent<ParticleSystem>();
        go.AddComponent<bloodScr>();
        return go;
    }

    #endregion

    #region helpers

    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>A visible object with a solid collider.</summary>
    static GameObject Solid(string name, Transform parent, float x, float y, string tag = null)
    {
        GameObject go = At(Build.Obj(name, parent, tag), x, y);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    /// <summary>An invisible trigger area.</summary>
    static GameObject Zone(string name, Transform parent, float x, float y, string tag)
    {
        GameObject go = At(Build.Obj(name, parent, tag), x, y);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }

    /// <summary>What every map starts with: the run-up platform, the SLOWMOTION zone where the aim
    /// starts, FLAG at its end (forced jump) and a Trap below.</summary>
    static void RunUp(Transform t)
    {
        Solid("Platform", t, 10f, -3f, "Platform");
        Zone("SLOWMOTION", t, 22f, 0f, "SLOWMOTION");
        Zone("FLAG", t, 30f, 0f, "FLAG");
        Solid("Trap", t, 40f, -6f, "Trap");
    }

    /// <summary>A body part: sprite, rigidbody, collider and a hinge to the parent body.</summary>
    static Rigidbody2D Part(string name, Transform parent, float x, float y, Rigidbody2D connected, string tag = null)
    {
        GameObject go = At(Build.Obj(name, parent, tag), x, y);
        go.AddComponent<SpriteRenderer>();
        Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<HingeJoint2D>().connectedBody = connected;
        return rb;
    }

    #endregion

    #region player rig

    static readonly string[] ItemNames =
    {
        "BoxingGloves", "baseball", "batons", "axe", "axe2", "knife", "axe3", "knife2", "knife3", "shortgun", "sword"
    };

    /// <summary>
    /// Root "Player" (tag Player, PlayerMoverMent) with the child "PlayerController": the
    /// controller's body and components, 14 jointed limbs (each with its skin sprite, a "Costume"
    /// sprite and a "SpriteChange" hit flash), two hands with HandController and a hinge, 22 weapons
    /// (a right and a left one per ItemState, hidden) and the PointWarning marker.
    /// </summary>
    static GameObject BuildPlayer()
    {
        GameObject root = Build.Obj("Player", null, "Player");
        PlayerMoverMent mover = root.AddComponent<PlayerMoverMent>();

        GameObject pc = Build.Obj("PlayerController", root.transform);
        PlayerController ctrl = pc.AddComponent<PlayerController>();
        pc.AddComponent<Animator>();
        Rigidbody2D body = pc.AddComponent<Rigidbody2D>();
        pc.AddComponent<BoxCollider2D>();
        RotateLevelPlayer rotate = pc.AddComponent<RotateLevelPlayer>();
        LevelController level = pc.AddComponent<LevelController>();
        PlayerClothesCtrl clothes = pc.AddComponent<PlayerClothesCtrl>();
        pc.AddComponent<PlayerAnimatorCtrl>();
        pc.AddComponent<PlayerItemsController>();
        mover._PlayerControl = ctrl;

        for (int i = 0; i < rotate._LevelUpdateRotation.Length; i++)
        {
            rotate._LevelUpdateRotation[i] = new LevelRotation { Level = i + 1, PlayerForce = 20000f + 2000f * i, speedRotate = 10f + i };
        }
        for (int i = 0; i < level._ListLevelUp.Length; i++)
        {
            level._ListLevelUp[i] = new LevelUpdate { Level = i + 1, force = 1f + 0.1f * i };
        }

        Transform t = pc.transform;
        PlayerClothes skin = new PlayerClothes();
        PlayerClothes costume = new PlayerClothes();
        List<CollisionControler> collisions = new List<CollisionControler>();
        Dictionary<string, Rigidbody2D> parts = new Dictionary<string, Rigidbody2D>();

        // A limb: skin sprite, costume sprite, hit flash, and a hinge to the body it hangs from.
        Rigidbody2D Limb(string name, float x, float y, Rigidbody2D connected)
        {
            Rigidbody2D rb = Part(name, t, x, y, connected);
            Build.Add<SpriteRenderer>("Costume", rb.transform);
            GameObject flash = Build.Obj("SpriteChange", rb.transform);
            flash.AddComponent<SpriteRenderer>();
            flash.AddComponent<ChangeColor>();
            CollisionControler cc = rb.gameObject.AddComponent<CollisionControler>();
            cc._PlayerControl = ctrl;
            cc.SpriteChange = new GameObject[] { flash };
            collisions.Add(cc);
            parts[name] = rb;
            return rb;
        }

        Rigidbody2D bodyTop = Limb("BodyTop", 0f, 1.1f, body);
        Rigidbody2D neck = Limb("Neck", 0f, 1.7f, bodyTop);
        Limb("Head", 0f, 2.2f, neck);
        Rigidbody2D bodyBot = Limb("BodyBot", 0f, 0.2f, bodyTop);
        Rigidbody2D armTopRight = Limb("ArmPlayerTopRight", 0.3f, 1.4f, bodyTop);
        Rigidbody2D armBotRight = Limb("ArmPlayerBotRight", 0.3f, 0.7f, armTopRight);
        Rigidbody2D armTopLeft = Limb("ArmPlayerTopLeft", -0.3f, 1.4f, bodyTop);
        Rigidbody2D armBotLeft = Limb("ArmPlayerBotLeft", -0.3f, 0.7f, armTopLeft);
        Rigidbody2D legRightTop = Limb("LegsRightPlayerTop", 0.2f, -0.5f, bodyBot);
        Rigidbody2D legRightBot = Limb("LegsRightPlayerBot", 0.2f, -1.4f, legRightTop);
        Limb("InstepRight", 0.3f, -2f, legRightBot);
        Rigidbody2D legLeftTop = Limb("LegsLeftPlayerTop", -0.2f, -0.5f, bodyBot);
        Rigidbody2D legLeftBot = Limb("LegsLeftPlayerBot", -0.2f, -1.4f, legLeftTop);
        Limb("InstepLeft", -0.3f, -2f, legLeftBot);

        void Dress(PlayerClothes c, System.Func<string, SpriteRenderer> f)
        {
            c._HeadSprite = f("Head");
            c._NeckSprite = f("Neck");
            c._BodyTop = f("BodyTop");
            c._ArmPlayerTopRight = f("ArmPlayerTopRight");
            c._ArmPlayerBotRight = f("ArmPlayerBotRight");
            c._ArmPlayerTopLeft = f("ArmPlayerTopLeft");
            c._ArmPlayerBotLeft = f("ArmPlayerBotLeft");
            c._BodyBot = f("BodyBot");
            c._LegsRightPlayerTop = f("LegsRightPlayerTop");
            c._LegsRightPlayerBot = f("LegsRightPlayerBot");
            c._InstepRight = f("InstepRight");
            c._LegsLeftPlayerTop = f("LegsLeftPlayerTop");
            c._LegsLeftPlayerBot = f("LegsLeftPlayerBot");
            c._InstepLeft = f("InstepLeft");
        }
        Dress(skin, name => parts[name].GetComponent<SpriteRenderer>());
        Dress(costume, name => parts[name].transform.Find("Costume").GetComponent<SpriteRenderer>());
        clothes._PlayerNormalSkin = skin;
        clothes._PlayerCl = costume;
        clothes._PlayerCtrl = ctrl;

        // Hands: tag Hand (truckle), a hinge to the forearm, HandController to grab ropes.
        Rigidbody2D Hand(string name, float x, Rigidbody2D forearm)
        {
            GameObject go = At(Build.Obj(name, t, "Hand"), x, 0.2f);
            Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
            go.AddComponent<CircleCollider2D>();
            go.AddComponent<HingeJoint2D>().connectedBody = forearm;
            go.AddComponent<HandController>()._Player = ctrl;
            CollisionControler cc = go.AddComponent<CollisionControler>();
            cc._PlayerControl = ctrl;
            cc.SpriteChange = new GameObject[0];
            collisions.Add(cc);
            return rb;
        }
        Rigidbody2D handRight = Hand("HandRight", 0.3f, armBotRight);
        Rigidbody2D handLeft = Hand("HandLeft", -0.3f, armBotLeft);
        HandController hr = handRight.GetComponent<HandController>();
        HandController hl = handLeft.GetComponent<HandController>();
        hr.thisHand = armBotRight.gameObject;
        hr.thisHandHand = handRight.gameObject;
        hr._Hand2 = armBotLeft.gameObject;
        hr._HandHand2 = handLeft.gameObject;
        hr.holdhand2 = handLeft.gameObject;
        hl.thisHand = armBotLeft.gameObject;
        hl.thisHandHand = handLeft.gameObject;
        hl._Hand2 = armBotRight.gameObject;
        hl._HandHand2 = handRight.gameObject;
        hl.holdhand2 = handRight.gameObject;

        // Weapons: ItemState n shows _ListItems[2n-2] (right hand) and [2n-1] (left hand).
        List<HingeJoint2D> items = new List<HingeJoint2D>();
        foreach (string item in ItemNames)
        {
            foreach (Rigidbody2D hand in new[] { handRight, handLeft })
            {
                GameObject go = Build.Obj(item + (hand == handRight ? "_Right" : "_Left"), hand.transform, "items");
                go.AddComponent<SpriteRenderer>();
                go.AddComponent<Rigidbody2D>();
                go.AddComponent<BoxCollider2D>();
                HingeJoint2D joint = go.AddComponent<HingeJoint2D>();
                joint.connectedBody = hand;
                items.Add(joint);
                if (item == "shortgun")
                {
                    ShotgunBehaviourScript gun = go.AddComponent<ShotgunBehaviourScript>();
                    gun.PointBullet_after = At(Build.Obj("PointBullet_after", go.transform), 0.2f, 0f).transform;
                    gun.PointBullet = At(Build.Obj("PointBullet", go.transform), 0.8f, 0f).transform;
                    gun.BulletPref = Bullet;
                    gun.timeAttack = 1f;
                }
                go.SetActive(false);
            }
        }

        GameObject warning = Build.Obj("PointWarning", root.transform);
        warning.AddComponent<SpriteRenderer>();

        string[] listOrder =
        {
            "Head", "Neck", "BodyTop", "BodyBot", "ArmPlayerTopRight", "ArmPlayerTopLeft", "ArmPlayerBotRight",
            "ArmPlayerBotLeft", "LegsRightPlayerTop", "LegsLeftPlayerTop", "LegsRightPlayerBot", "LegsLeftPlayerBot",
            "InstepRight", "InstepLeft"
        };
        // The order of the pose tables in PlayerController: one min/max pair per joint.
        string[] jointOrder =
        {
            "Head", "Neck", "BodyTop", "ArmPlayerTopRight", "ArmPlayerBotRight", "ArmPlayerTopLeft", "ArmPlayerBotLeft",
            "BodyBot", "LegsRightPlayerTop", "LegsRightPlayerBot", "InstepRight", "LegsLeftPlayerTop",
            "LegsLeftPlayerBot", "InstepLeft"
        };
        List<Rigidbody2D> rigis = new List<Rigidbody2D>();
        Transform[] components = new Transform[listOrder.Length];
        for (int i = 0; i < listOrder.Length; i++)
        {
            components[i] = parts[listOrder[i]].transform;
            rigis.Add(parts[listOrder[i]]);
        }
        rigis.Add(handRight);
        rigis.Add(handLeft);
        HingeJoint2D[] joints = new HingeJoint2D[jointOrder.Length];
        for (int i = 0; i < jointOrder.Length; i++)
        {
            joints[i] = parts[jointOrder[i]].GetComponent<HingeJoint2D>();
        }

        ctrl.BufferHitPref = BufferHit;
        ctrl.GroundHitPref = GroundHit;
        ctrl.PointWarning = warning;
        ctrl.HandRight = handRight.gameObject;
        ctrl.HandLeft = handLeft.gameObject;
        ctrl._PlayerMove = mover;
        ctrl._ListComponentPlayer = components;
        ctrl._ListHingeJoin = joints;
        ctrl._ListItems = items.ToArray();
        ctrl._ListRigiItems = new List<Rigidbody2D>();
        ctrl._FixJoin2D = new FixedJoint2D[0];
        ctrl._listRigi = rigis.ToArray();
        ctrl._CollisionCtrl = collisions.ToArray();
        return root;
    }

    #endregion

    #region enemy

    /// <summary>
    /// Root tagged Enemy_stickman (Enemy_Stickman, Rigidbody2D), six hinged parts tagged
    /// EnemyComponent (Enemy_stickman_component with a "_ChangeColor" flash, a TweenAlpha to fade
    /// out), the "_TriggerSlowmotion" trigger and a weapon tagged item_Enemy.
    /// </summary>
    static GameObject BuildEnemy(bool startScene)
    {
        GameObject root = Build.Obj("Enemy", null, "Enemy_stickman");
        Enemy_Stickman enemy = root.AddComponent<Enemy_Stickman>();
        Rigidbody2D hip = root.AddComponent<Rigidbody2D>();
        enemy._RigiBodyEnemy = hip;
        enemy.isStaredScene = startScene;

        Rigidbody2D EnemyPart(string name, float x, float y, Rigidbody2D connected)
        {
            Rigidbody2D rb = Part(name, root.transform, x, y, connected, "EnemyComponent");
            TweenAlpha fade = rb.gameObject.AddComponent<TweenAlpha>();
            fade.to = 0f;
            fade.enabled = false;
            GameObject flash = Build.Obj("_ChangeColor", rb.transform);
            flash.AddComponent<SpriteRenderer>();
            Enemy_stickman_component c = rb.gameObject.AddComponent<Enemy_stickman_component>();
            c._Enem = enemy;
            c._ChangeColor = flash.AddComponent<ChangeColor>();
            return rb;
        }
        Rigidbody2D body = EnemyPart("Body", 0f, 0.8f, hip);
        EnemyPart("Head", 0f, 1.8f, body);
        Rigidbody2D armRight = EnemyPart("ArmRight", 0.3f, 0.9f, body);
        EnemyPart("ArmLeft", -0.3f, 0.9f, body);
        EnemyPart("LegRight", 0.2f, -0.8f, hip);
        EnemyPart("LegLeft", -0.2f, -0.8f, hip);

        Solid("item_Enemy", armRight.transform, 0.2f, -0.5f, "item_Enemy");

        GameObject trigger = Build.Obj("_TriggerSlowmotion", root.transform, "Slowmotion_withEnemy");
        CircleCollider2D zone = trigger.AddComponent<CircleCollider2D>();
        zone.isTrigger = true;
        zone.radius = 5f;
        enemy._TriggerSlowmotion = trigger;
        return root;
    }

    #endregion

    #region maps

    /// <summary>
    /// A parkour map. The root is tagged Platform, so MapController.offAllPlatform hides a whole
    /// finished map. The run-up platform, the SLOWMOTION zone where the aim starts, FLAG at its end
    /// (forced jump), then the obstacles, a landing platform and FLAGWIN.
    /// </summary>
    static GameObject BuildMap(int n)
    {
        GameObject root = Build.Obj("map" + n, null, "Platform");
        Transform t = root.transform;
        RunUp(t);
        Solid("Place", t, 50f, -4f, "Place");

        // A pad whose collider is a child: CollisionControler reads buffer from the parent.
        GameObject pad = At(Build.Obj("buffer", t), 45f, -5f);
        buffer buf = pad.AddComponent<buffer>();
        Solid("BufferComponent", pad.transform, 0f, 0f, "Buffer").AddComponent<BufferComponent>()._buffersrc = buf;

        RopeLadder("Rope_ladder", t, 55f, 12f, "Rope", false);

        GameObject tnt = Solid("TNTBoom", t, 62f, -2f);
        tnt.AddComponent<Rigidbody2D>();
        TNTBoom boom = tnt.AddComponent<TNTBoom>();
        boom.BoomEffect = Particle;
        boom.BoomCircle = Build.Obj("BoomCircle", tnt.transform, "Trap");
        boom.BoomCircle.AddComponent<CircleCollider2D>();
        boom.BoomCircle.SetActive(false);

        if (n >= 2)
        {
            // A pad that is its own collider, and a ladder with a pinned pulley segment that
            // falls when the body hits it.
            GameObject pad2 = Solid("Buffer_type2_right", t, 35f, -5f, "Buffer_2");
            pad2.AddComponent<buffer>();
            pad2.AddComponent<Buffer_type2_right>();
            RopeLadder("Rope_ladder_truckle", t, 66f, 10f, "Ropp3", true);

            GameObject truck = At(Build.Obj("truckle", t), 70f, 8f);
            Rigidbody2D main = truck.AddComponent<Rigidbody2D>();
            main.bodyType = RigidbodyType2D.Kinematic;
            GameObject handle = Solid("Handle", truck.transform, 0f, -1f);
            handle.AddComponent<truckle>()._rigiMain = main;
        }
        if (n >= 3)
        {
            GameObject stone = Solid("Circle_Stone", t, 58f, 3f, "Circle_Stone");
            stone.AddComponent<Rigidbody2D>();
            stone.AddComponent<Circle_Stone>();

            GameObject box = Solid("boxScript", t, 64f, -3f, "box");
            box.AddComponent<Rigidbody2D>();
            box.AddComponent<boxScript>();

            GameObject rope3 = At(Build.Obj("Ropp3Src", t), 68f, 10f);
            Ropp3Src src = rope3.AddComponent<Ropp3Src>();
            Transform[] segments = new Transform[3];
            for (int i = 0; i < segments.Length; i++)
            {
                GameObject seg = Solid("Segment" + i, rope3.transform, 0f, -i);
                seg.AddComponent<Rigidbody2D>();
                segments[i] = seg.transform;
            }
            src._ListTransForm = segments;
            src.mainTrans = rope3.transform;
        }

        Solid("PlatformLanding", t, 75f, -3f, "Platform");
        Zone("FLAGWIN", t, 80f, 0f, "FLAGWIN");
        return root;
    }

    /// <summary>A Rope_ladder: an anchor and hinged segments hanging below it.</summary>
    static void RopeLadder(string name, Transform parent, float x, float y, string segmentTag, bool isTruckle)
    {
        GameObject ladder = At(Build.Obj(name, parent), x, y);
        Rope_ladder rope = ladder.AddComponent<Rope_ladder>();
        rope._Listpos = new List<Vector2>();
        rope._ListQua = new List<Quaternion>();
        rope.isTruckle = isTruckle;
        Rigidbody2D previous = null;
        for (int i = 0; i < 5; i++)
        {
            GameObject seg = Solid(i == 0 ? "Anchor" : "Segment" + i, ladder.transform, 0f, -i, i == 0 ? null : segmentTag);
            Rigidbody2D rb = seg.AddComponent<Rigidbody2D>();
            if (previous != null) seg.AddComponent<HingeJoint2D>().connectedBody = previous;
            previous = rb;
        }
    }

    /// <summary>
    /// A killer-mode map: the run-up with SLOWMOTION and FLAG, a landing platform and the enemy
    /// spawn points of MapControlInstantEnemy.
    /// </summary>
    static GameObject BuildKillerMap(int n, int enemies)
    {
        GameObject root = Build.Obj("killermode" + n, null, "Platform");
        Transform t = root.transform;
        RunUp(t);
        Solid("PlatformLanding", t, 60f, -3f, "Platform");

        MapControlInstantEnemy spawner = root.AddComponent<MapControlInstantEnemy>();
        spawner.EnemyPref = new GameObject[] { Enemy };
        // MapController spawns them when it loads the map; a second spawn in Start would hide these.
        spawner.active = false;
        spawner._ListEnemy = new List<GameObject>();
        Transform[] points = new Transform[enemies];
        for (int i = 0; i < enemies; i++)
        {
            points[i] = At(Build.Obj("ListTransformEnemy" + i, t), 50f + 5f * i, 0f).transform;
        }
        spawner.ListTransformEnemy = points;
        return root;
    }

    #endregion
}
