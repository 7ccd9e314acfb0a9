// The host: plays Unity's part for the game's scripts. It builds the scene in code, calls Awake,
// OnEnable and Start, runs frames and delivers clicks, touches and contacts. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Sahne
{
    /// <summary>
    /// One frame's real time in seconds. Kare sets Time.unscaledDeltaTime to it, so Time.deltaTime
    /// is 1/30 while timeScale is 1 and 0 once Ana sets timeScale to 0 for the pause, which also
    /// stops the animation clocks.
    /// </summary>
    public const float KARE = 1f / 30f;

    /// <summary>The animals av0..av14 in order: script and animation clips (the first is the default).</summary>
    public static readonly (Type tur, string[] klipler)[] Hayvanlar =
    {
        (typeof(gazelle_sc), new[] { "Idle01", "Eating", "Run With Jump", "Death", "Jump Attack", "Hit Back" }),
        (typeof(zebra_sc), new[] { "idle1", "idle2", "run", "death", "hornAttack1", "getHit" }),
        (typeof(buffalo_sc), new[] { "Idle01", "Fight Idle", "Runing", "Death", "Attack Head", "Hit Back" }),
        (typeof(elephant_sc), new[] { "idle_03", "idle_eat", "run_fast", "death", "attack_01" }),
        (typeof(rhino_sc), new[] { "Idle", "Eating", "Run", "Death", "Attack", "Hit Back" }),
        (typeof(giraffe_sc), new[] { "deer_eating", "deer_galloping", "deer_died", "deer_attack", "deer_lay", "deer_up" }),
        (typeof(cheetah_sc), new[] { "Idle", "Fight Idle", "Run", "Death", "Attack", "Hit Back" }),
        (typeof(hyena_sc), new[] { "Idle", "Fight Idle", "Run", "Death", "Attack", "Hit Back" }),
        (typeof(boar_sc), new[] { "idle1", "run", "death", "attack1", "getHit" }),
        (typeof(goril_sc), new[] { "idle1", "idle2", "run", "death", "bite" }),
        (typeof(eagle_sc), new[] { "Flap1", "GlideForward", "HoverHit" }),
        (typeof(pigeon2_sc), new[] { "fly", "glide", "groundedDeath", "inAirDeathGoToFall" }),
        (typeof(crow2_sc), new[] { "fly", "glide", "groundedDeath", "inAirDeathGoToFall" }),
        (typeof(duck_sc), new[] { "fly", "swim", "groundedDeath", "inAirDeath" }),
        (typeof(baykus_sc), new[] { "Flap", "Glide", "Hover" }),
    };
    /// <summary>
    /// Only these bird types get the two ParticleSystem children av&lt;i&gt;_alev and
    /// av&lt;i&gt;_patla in Kur.
    /// </summary>
    static readonly HashSet<Type> Kuslar = new HashSet<Type> { typeof(eagle_sc), typeof(pigeon2_sc), typeof(crow2_sc), typeof(duck_sc), typeof(baykus_sc) };

    /// <summary>
    /// Where Komut's unknown-command notice and Goster's report are written; Console.Out when none
    /// is given.
    /// </summary>
    readonly TextWriter cikti;

    /// <summary>Builds the scene and starts it, as Unity loads a scene; settings are kept in prefsPath.</summary>
    public Sahne(TextWriter cikti = null, string prefsPath = "player.prefs")
    {
        this.cikti = cikti ?? Console.Out;
        // GameObject.all is static, so without this clear a second Sahne would keep the old
        // objects and Find would return the old objects first.
        GameObject.all.Clear();
        Time.timeScale = 1f;
        Input.keys.Clear();
        Input.axes.Clear();
        PlayerPrefs.path = prefsPath;
        // Drops any keys cached by an earlier Sahne, so the next read comes from the file at
        // prefsPath.
        PlayerPrefs.Reload();
        Kur();
        // Each message goes over every script before the next message starts, and Kur has already
        // built the whole scene, so the GameObject.Find calls in Ana.Start find their objects.
        Cagir("Awake");
        Cagir("OnEnable");
        Cagir("Start");
    }

    static GameObject Nesne(string ad, GameObject ust = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(ad);
        if (ust != null) go.transform.parent = ust.transform;
        // Set as localPosition, so the offsets are relative to the parent when one is given.
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Ekle<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    static void Kur()
    {
        var ana = Nesne("Ana");
        Ekle<Ana>(ana);
        Ekle<AudioSource>(ana);
        Ekle<AudioSource>(ana);

        // Hills round a lake that lies below su_y, on a grid covering the map's outer limit.
        var arazi = Nesne("Terrain");
        var t = Ekle<Terrain>(arazi);
        // 25 x 25 height points 10 apart: i=0 gives x=(0-12)*10=-120 and i=24 gives x=120, because
        // n/2 is integer 12.
        int n = 24;
        t.size = 10f;
        t.heights = new float[n + 1, n + 1];
        for (int i = 0; i <= n; i++)
            for (int j = 0; j <= n; j++)
            {
                float x = (i - n / 2) * t.size, z = (j - n / 2) * t.size;
                // A cone-shaped dip 8 deep and 30 wide centred at (50,-50). At the centre, gol=8
                // and the height is 4.5+3*sin(2)*cos(-1.67)-8, about -3.8, below Ana.su_y=1.
                // Outside the cone the heights stay between 1.5 and 7.5.
                float gol = 8f * Math.Max(0f, 1f - MathF.Sqrt((x - 50) * (x - 50) + (z + 50) * (z + 50)) / 30f);
                t.heights[i, j] = 4.5f + 3f * MathF.Sin(x / 25f) * MathF.Cos(z / 30f) - gol;
            }
        Ekle<Collider>(arazi).enabled = false;
        // Ana.TerH and TerHLimitsiz sample heights through Terrain.activeTerrain.
        Terrain.activeTerrain = t;

        // The hunter stands on the ground at the origin; aaaaBas and yilannokta below are offsets
        // from it.
        var aaaa = Nesne("aaaa", null, 0, t.SampleHeight(Vector3.zero), 0);
        Ekle<Rigidbody>(aaaa);
        Nesne("aaaaBas", aaaa, 0, 1.5f, 0.3f);
        Nesne("yilannokta", aaaa, 0, 1f, 1f);

        var rig = Nesne("kamera");
        var tortoise = Ekle<TortoiseCameraScript>(rig);
        var kamera = Nesne("Main Camera", rig);
        // Ana.Start copies Camera.main into play_cam, so it must be set before the Start pass.
        Camera.main = Ekle<Camera>(kamera);
        tortoise.target = aaaa;
        tortoise.tortoiseCamera = kamera;

        // HUD: each label or slider with the script that hands it to Ana, and the buttons.
        Etiket<ctrl_puan_sc>("ctrl_puan");
        Etiket<ctrl_time_sc>("ctrl_time");
        Etiket<ctrl_uclabel>("ctrl_uclabel");
        Etiket<ctrl_zehirlabel_sc>("ctrl_zehirlabel");
        var enerji = Nesne("ctrl_enerji");
        Ekle<ctrl_enerji_sc>(enerji);
        Ekle<UISlider>(Nesne("Slider_enerji", enerji));
        Ekle<ctrl_pause_sc>(Nesne("ctrl_pause"));
        Ekle<ctrl_run_sc>(Nesne("ctrl_run"));
        Ekle<ctrl_uc_sc>(Nesne("ctrl_uc"));
        Ekle<ctrl_zehir_sc>(Nesne("ctrl_zehir"));

        // Pause menu and the settings-screen sliders.
        Ekle<ctrl_resume_sc>(Nesne("pause_resume"));
        Ekle<pause_main_sc>(Nesne("pause_main"));
        var muzik = Nesne("pause_music");
        Ekle<pause_music_sc>(muzik);
        Ekle<UISlider>(Nesne("Slider_music", muzik));
        var ses = Nesne("pause_sound");
        Ekle<pause_sound_sc>(ses);
        Ekle<UISlider>(Nesne("Slider_sound", ses));
        var kam = Nesne("pause_cam");
        // The item order gives the meaning of set_cam: on its first frame Ana.Update selects
        // items[set_cam], so 0 selects "Yakin".
        Ekle<UIPopupList>(kam).items.AddRange(new[] { "Yakin", "Orta", "Uzak" });
        Ekle<pause_cam_sc>(kam);
        // Top-level objects that Ana.Start finds by name; without them, that Start throws.
        Ekle<UISlider>(Nesne("Slider_music_sets"));
        Ekle<UISlider>(Nesne("Slider_sound_sets"));

        Etiket<puan1_label_sc>("puan1");
        Etiket<puan2_label_sc>("puan2");
        Etiket<puan3_label_sc>("puan3");

        Magaza<rek1_l_sc, rek1_t_sc, rek1_tik_sc>("rek1");
        Magaza<rek2_l_sc, rek2_t_sc, rek2_tik_sc>("rek2");
        Magaza<rek3_l_sc, rek3_t_sc, rek3_tik_sc>("rek3");
        Ekle<dhrek_sc>(Nesne("dhrek"));
        Ekle<rate_btn_sc>(Nesne("rate"));
        Ekle<radar_aaaa_sc>(Nesne("radar"));

        Nesne("czehir1");
        var czmini = Nesne("czmini");
        Ekle<czmini_sc>(czmini);
        Ekle<Collider>(czmini).enabled = false;

        Ekle<Collider>(Nesne("arrow")).enabled = false;

        for (int i = 0; i < Hayvanlar.Length; i++)
        {
            var (tur, klipler) = Hayvanlar[i];
            var av = Nesne("av" + i);
            // The script type is known only at run time, so the generic AddComponent is called
            // through reflection. It is the first MonoBehaviour on av<i>, which Goster relies on.
            var script = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tur).Invoke(av, null);
            // Every animal type needs a public instance field tx. Otherwise GetField returns null
            // and SetValue throws.
            tur.GetField("tx").SetValue(script, new[] { new Texture("renk0"), new Texture("renk1"), new Texture("renk2") });
            var anim = Ekle<Animation>(av);
            // The first clip added also becomes anim.clip, the default clip.
            foreach (var k in klipler) anim.AddClip(k);
            Ekle<Rigidbody>(av);
            Ekle<AudioSource>(av);
            Ekle<AudioSource>(av);
            // The renderer and collider sit on a child, so "see" and Temas reach them through
            // their children lookups.
            var govde = Nesne("av" + i + "_govde", av);
            Ekle<Renderer>(govde);
            Ekle<Collider>(govde);
            if (Kuslar.Contains(tur))
            {
                Ekle<ParticleSystem>(Nesne("av" + i + "_alev", av));
                Ekle<ParticleSystem>(Nesne("av" + i + "_patla", av));
            }
            // A separate top-level object; LevBasla sends meco<i> to av<i> as the Meco message.
            Nesne("meco" + i);
        }
    }

    static void Etiket<T>(string ad) where T : Component, new()
    {
        var go = Nesne(ad);
        Ekle<UILabel>(go);
        Ekle<T>(go);
    }

    static void Magaza<TL, TT, TB>(string ad) where TL : Component, new() where TT : Component, new() where TB : Component, new()
    {
        var kart = Nesne(ad);
        var l = Nesne(ad + "_l", kart);
        Ekle<UILabel>(l);
        Ekle<TL>(l);
        var tx = Nesne(ad + "_t", kart);
        Ekle<UITexture>(tx);
        Ekle<TT>(tx);
        Ekle<TB>(Nesne(ad + "_tik", kart));
    }

    /// <summary>
    /// Caches the lookup for each type and message, a null result too, so types without Update are
    /// not searched again each frame.
    /// </summary>
    static readonly Dictionary<(Type, string), MethodInfo> metotlar = new Dictionary<(Type, string), MethodInfo>();

    /// <summary>Calls the named message on every enabled script, in the order the objects were made.</summary>
    static void Cagir(string ad)
    {
        // Both snapshots protect the loop when a handler creates objects or components. Such new
        // ones are not called until the next pass. The order is the order of object creation, then
        // of components.
        foreach (var mb in GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
        {
            var tur = mb.GetType();
            if (!metotlar.TryGetValue((tur, ad), out var m))
                metotlar[(tur, ad)] = m = tur.GetMethod(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            // enabled is read at call time, so a script that an earlier one disables in the same
            // pass is skipped.
            if (m != null && mb.enabled) m.Invoke(mb, null);
        }
    }

    /// <summary>One frame: Update, LateUpdate, FixedUpdate, then the animations; mouse and wheel last one frame.</summary>
    public void Kare()
    {
        Time.unscaledDeltaTime = KARE;
        Cagir("Update");
        Cagir("LateUpdate");
        Cagir("FixedUpdate");
        // Uses the scaled deltaTime, so clips hold still while timeScale is 0.
        foreach (var a in GameObject.all.SelectMany(g => g.GetComponents<Animation>())) a.Advance(Time.deltaTime);
        // The mouse and wheel axes are wiped here, so they count for one frame only. Keys such as
        // Mouse1 stay until "rmb off".
        Input.axes.Clear();
    }

    public void Kareler(int n)
    {
        for (int i = 0; i < n; i++) Kare();
    }

    /// <summary>
    /// The ArgumentException, like a missing argument or a bad number in Komut, reaches Program's
    /// loop and is printed as "error:".
    /// </summary>
    static GameObject Bul(string ad) => GameObject.Find(ad) ?? throw new ArgumentException("no object " + ad);

    /// <summary>The collider that touches: the named object's, or a new one by that name that rays don't hit.</summary>
    static Collider Temas(string ad)
    {
        // There are three cases. A named object with a collider on itself or a child gives that
        // collider. A named object without one gets a new disabled collider. An unknown name
        // creates an object, which joins GameObject.all, so the same name reuses it later.
        var go = GameObject.Find(ad);
        var c = go?.GetComponentInChildren<Collider>();
        if (c != null) return c;
        c = Ekle<Collider>(go ?? new GameObject(ad));
        c.enabled = false;
        return c;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on any locale.
    /// </summary>
    static float Sayi(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Runs one typed command; false on quit.</summary>
    public bool Komut(string satir)
    {
        var p = satir.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return true;
        switch (p[0])
        {
            case "frames": Kareler(int.Parse(p[1])); break;
            case "click": Bul(p[1]).SendMessage("OnClick"); break;
            case "press": Bul(p[1]).SendMessage("OnPress", true); break;
            case "release": Bul(p[1]).SendMessage("OnPress", false); break;
            case "slide":
                // The slider value is stored before Degisti runs, so the script reads the new
                // value. The first UISlider of the object or its children is used.
                Bul(p[1]).GetComponentInChildren<UISlider>().value = Sayi(p[2]);
                Bul(p[1]).SendMessage("Degisti");
                break;
            case "pick":
                var liste = Bul(p[1]).GetComponent<UIPopupList>();
                // current is set as it is during an NGUI change event. Joining the rest of the
                // words keeps item names that contain spaces.
                UIPopupList.current = liste;
                liste.value = string.Join(" ", p.Skip(2));
                Bul(p[1]).SendMessage("XChange");
                break;
            // Uses the disabled collider that Kur put on "arrow".
            case "arrow": Bul(p[1]).SendMessage("OnTriggerEnter", Temas("arrow")); break;
            case "bump": Bul(p[1]).SendMessage("OnCollisionEnter", new Collision(Temas(p[2]))); break;
            case "touch": Bul(p[1]).SendMessage("OnTriggerEnter", Temas(p[2])); break;
            case "finish": Bul(p[1]).SendMessage("FinishX"); break;
            case "see":
                // Only the exact word "on" makes the renderers visible; any other word hides them.
                foreach (var r in Bul(p[1]).GetComponentsInChildren<Renderer>()) r.isVisible = p[2] == "on";
                break;
            case "mouse":
                Input.axes["Mouse X"] = Sayi(p[1]);
                Input.axes["Mouse Y"] = Sayi(p[2]);
                break;
            case "wheel": Input.axes["Mouse ScrollWheel"] = Sayi(p[1]); break;
            case "rmb":
                if (p[1] == "on") Input.keys.Add(KeyCode.Mouse1); else Input.keys.Remove(KeyCode.Mouse1);
                break;
            case "show": Goster(); break;
            case "quit": return false;
            default: cikti.WriteLine("unknown command: " + p[0]); break;
        }
        return true;
    }

    /// <summary>
    /// Reads a public or private field by name. It gives null when the type has no such field, so
    /// Goster prints an empty value.
    /// </summary>
    static object Alan(object o, string ad) =>
        o.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(o);

    /// <summary>Ana's state, the HUD labels, the camera, radar and venom follower, and each animal's place and state.</summary>
    public void Goster()
    {
        cikti.WriteLine($"level {Ana.lev_i} goal {Ana.gorev_c}/{Ana.gorev_h} score {Ana.puan} gold {Ana.select_gold} menu {Ana.m} game {Ana.game_b} timeScale {Time.timeScale} strike {Ana.saldiri_var_b} darbe_c {Ana.darbe_c:F2} music {Ana.set_music} sound {Ana.set_sound} cam {Ana.set_cam}");
        cikti.WriteLine("labels: " + string.Join(" ", GameObject.all.Select(g => (g.name, l: g.GetComponent<UILabel>())).Where(x => x.l != null).Select(x => $"{x.name}=\"{x.l.text}\"")));
        // Ana.Update refills rn with ten entries at 99999 each frame, so rn[0] exists and shows
        // 99999.0 when nothing nearer was recorded.
        cikti.WriteLine($"player {Ana.aaaa.transform.position} heading {Ana.aaaa.transform.rotation.eulerAngles.y:F0} radar nearest {Ana.rn[0].mes:F1}");
        cikti.WriteLine($"camera {Bul("Main Camera").transform.position} pivot {Bul("kamera").transform.position} radar turn {Bul("radar").transform.rotation.eulerAngles.z:F0} czmini {Bul("czmini").transform.position}");
        for (int i = 0; i < Hayvanlar.Length; i++)
        {
            // GetComponent<MonoBehaviour> returns the animal script because Kur added it before
            // any other MonoBehaviour on av<i>.
            var mb = GameObject.Find("av" + i).GetComponent<MonoBehaviour>();
            cikti.WriteLine($"av{i} {mb.GetType().Name} at {mb.transform.position} mode {Alan(mb, "mode")} expimp {Alan(mb, "expimp")} frozen {Alan(mb, "don_b")}");
        }
    }
}
