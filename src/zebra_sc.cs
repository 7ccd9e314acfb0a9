/*
 * Runs one animal's behaviour each frame. Update does nothing until Imp has loaded tuning values
 * from Ana.levs and set expimp. After that, Update feeds Ana's radar list and freezes the physics
 * body while the animal is off-screen. It then sorts the distance to Ana.yilannokta into a band
 * that steers the idle, steering, movement, attack, animation and sound logic. Steering is split
 * in two: RotKontrol or RotSerbest post a yaw order through the RotEmirVer methods, and Rot
 * applies that order gradually. Attacks go through static Ana fields (saldiri_var_b, saldiran_go,
 * darbe_*), which all instances share, so only one animal strikes at a time.
 */
using UnityEngine;

/// <summary>
/// The animal stays inert after Start, because expimp is false. Imp must run first to fill the
/// speed, timer and turn ranges, and Meco must have supplied meco_go before Imp or Exp sends its
/// message.
/// </summary>
public class zebra_sc : MonoBehaviour
{
    //// Yon ////
    private bool rot_sureci_b;
    /// <summary>
    /// Posted by the RotEmirVer methods and consumed by Rot, which then sets rot_sureci_b and keeps
    /// it set until the accumulated yaw reaches the order.
    /// </summary>
    private bool rot_emir_b;
    /// <summary>
    /// Signed yaw of the current order in degrees, relative to the heading when the order was
    /// given, after folding by Ana.Aci180.
    /// </summary>
    private float rot_nihai_y;
    /// <summary>
    /// Seconds the turn should take. Rot divides by it, so a zero here would give an infinite step.
    /// </summary>
    private float rot_hedef_t;
    private float rot_dy;
    /// <summary>
    /// Yaw already applied for the current order. Rot compares its magnitude with rot_nihai_y to
    /// clip the last step.
    /// </summary>
    private float rot_top_y;

    //// Secim ////
    private int mov_mode;
    /// <summary>
    /// Value passed to Ana.Sans at each idle check in IdleCtrl. A false result ends idling. When
    /// the band is 3, 0.3 is used instead.
    /// </summary>
    private float idle_o;
    private float idle_min_t;
    private float idle_max_t;
    /// <summary>
    /// Current idle check interval, redrawn from idle_min_t to idle_max_t after every check.
    /// </summary>
    private float idle_t;
    private float idle_c;
    /// <summary>
    /// Forward speed in units per second, used by Mov cases 0 and 3 and to scale the run clip
    /// speed.
    /// </summary>
    private float hiz;
    private float hiz_c;
    /// <summary>
    /// Interval of the timer in IdleCtrl that returns an active animal to idle, redrawn from
    /// hiz_min_t to hiz_max_t.
    /// </summary>
    private float hiz_t;
    private float hiz_min;
    /// <summary>
    /// Set by Imp to 1.5 times hiz_min. Vuruldun sets hiz to this plus 4 as a burst after a hit.
    /// </summary>
    private float hiz_max;
    private float hiz_min_t;
    private float hiz_max_t;
    /// <summary>
    /// Speed for mov_mode 1, the 0.5 s slowdown after a collision. Imp sets it to 1.
    /// </summary>
    private float hiz_sinirli;
    /// <summary>
    /// Free-wander timer interval used by RotSerbest. The boundary, water and tree branches also
    /// change it.
    /// </summary>
    private float rot_t;
    private float rot_c;
    private float rot_min_t;
    private float rot_max_t;
    /// <summary>
    /// Passed to Ana.Sans in RotSerbest. A true result mirrors the random turn to the negative
    /// side.
    /// </summary>
    private float rot_denge_o;
    /// <summary>
    /// Multiplied by 10 in RotSerbest to give the duration of a free turn in seconds.
    /// </summary>
    private float roty_sertlik;
    private float roty_genis_min;
    /// <summary>
    /// Range, in degrees, of the magnitude of a free-wander turn.
    /// </summary>
    private float roty_genis_max;

    //// Dis ////
    private Renderer rende;
    /// <summary>
    /// Gate for Update: Imp sets it true and Exp sets it false, so a parked animal costs only this
    /// check.
    /// </summary>
    public bool expimp;
    /// <summary>
    /// Probe distance ahead for the water test in RotKontrol and for the Ana.THLIM stop test in
    /// MovCtrl.
    /// </summary>
    private const float LIM_SU = 7f;
    private const float LIM_SU_RED = 7f;
    /// <summary>
    /// Probe distance used when searching for a heading that leads back inside Ana.TH.
    /// </summary>
    private const float LIM_SINIR = 9f;
    /// <summary>
    /// Length of the forward raycast that looks for colliders named with the prefix agac.
    /// </summary>
    private const float AGAC_MESAFE = 29f;

    private float bk_c;
    private float bk_t;
    /// <summary>
    /// While bk is true, RotKontrol only advances bk_c and makes no new decision until bk_c exceeds
    /// bk_t. This lets a posted turn play out.
    /// </summary>
    private bool bk;

    /// <summary>
    /// Start sets its mass to 100. Imp later overrides this with twice the object's x scale.
    /// </summary>
    public Rigidbody rb;

    /// <summary>
    /// Distance band written by Yilana: 1 is nearest, 2 is next, 0 is middle, and 3 is beyond
    /// Ana.uzak_mesa.
    /// </summary>
    private int mode_yilana;
    /// <summary>
    /// Indexed by the renk value of the level entry in Imp, so it must be longer than every renk
    /// used.
    /// </summary>
    public Texture[] tx;

    /// <summary>
    /// Disabled by Exp and re-enabled by Imp, so a parked animal takes no contacts.
    /// </summary>
    private Collider cldr;

    private Vector3 pos;
    /// <summary>
    /// True while the Rigidbody is frozen by Don. Update skips all behaviour until DonCoz clears
    /// it.
    /// </summary>
    private bool don_b;
    /// <summary>
    /// 0 is dead, 1 is idle and 2 is active. Imp starts at 2, and energy reaching zero sets 0.
    /// </summary>
    private int mode;

    /// <summary>
    /// Set by OnCollisionEnter for the kaya and agac prefixes, and cleared when RotKontrol handles
    /// it.
    /// </summary>
    private bool carpma;
    /// <summary>
    /// Seconds spent off-screen. Freezing happens when it passes Ana.donma_t.
    /// </summary>
    private float c_don;

    private bool yavaslatma_b;
    /// <summary>
    /// Seconds of the current slowdown. It ends after 0.5 s.
    /// </summary>
    private float yavaslatma_c;

    /// <summary>
    /// Set only by agac collisions. Update applies a one-frame knock-back and clears it.
    /// </summary>
    private bool carpzip;

    // Cetveller //
    public bool sleep;

    // Waka
    private AudioSource as_1;
    /// <summary>
    /// as_1 is the first AudioSource on the object and as_2 the second. Au plays at most one of
    /// them at a time.
    /// </summary>
    private AudioSource as_2;
    private float c_au;
    /// <summary>
    /// Interval before Au makes its next sound decision. It is redrawn per case.
    /// </summary>
    private float t_au;

    /// <summary>
    /// Clip names assigned in Start. Several hold the same name, so branches that differ only in
    /// variable play the same clip.
    /// </summary>
    private string an0;
    private string an1;
    private string an2;
    private string an3;
    private string an4;
    private string an5;
    private string an6;
    private string an7;
    private string an8;
    private string an9;

    /// <summary>
    /// Attack intent, decided in Saldiri. It steers the animal toward Ana.yilannokta and, in band
    /// 1, selects mov_mode 3.
    /// </summary>
    private bool saldiri_b;

    /// <summary>
    /// Hit reaction flag: for 0.7 s Anim plays the getHit clip, and MovCtrl forces mov_mode 3.
    /// </summary>
    private bool hit_b;

    /// <summary>
    /// Approach flag from Mov case 3. While it is set, the stop distance is 3 units shorter, which
    /// gives the approach hysteresis.
    /// </summary>
    private bool ykn_b;

    private float saldiri_c;
    /// <summary>
    /// Interval between attack decisions in Saldiri. The integer Random.Range(2, 5) yields 2, 3 or
    /// 4 seconds.
    /// </summary>
    private float saldiri_t;

    private float hit_c;

    /// <summary>
    /// Chooses the attack variant 0 to 2. Each variant pushes in a different direction: forward,
    /// left or right.
    /// </summary>
    private int saldiri_anim;

    /// <summary>
    /// Energy: Imp sets it to 1, HitFromAAAA subtracts hitpower and Vuruldun subtracts 1.6.
    /// Reaching zero sets mode 0.
    /// </summary>
    private float eng;

    /// <summary>
    /// Copied into Ana.darbe_t when an attack starts. Imp computes it from the level entry's ekA.
    /// </summary>
    private float anger;
    /// <summary>
    /// Passed to Ana.Sans when deciding to start an attack. 1 - courage is used when deciding to
    /// stop one.
    /// </summary>
    private float courage;
    /// <summary>
    /// Seconds since the death clip started. After 3 s the animal scores and is parked.
    /// </summary>
    private float olu_c;

    /// <summary>
    /// Receives the Exp and Imp messages. It must be set through Meco before either method runs.
    /// </summary>
    private GameObject meco_go;

    /// <summary>
    /// Caches components. It requires a Rigidbody, at least two AudioSource components (audios[1]
    /// is read), and an Animation with a default clip for the log line.
    /// </summary>
    void Start()
    {
        expimp = false;

        rende = gameObject.GetComponentInChildren<Renderer>();

        rb = gameObject.GetComponent<Rigidbody>() as Rigidbody;
        rb.mass = 100;

        cldr = gameObject.GetComponentInChildren<Collider>();

        // Start position, stored once and not changed afterwards.
        pos = transform.position;

        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
        as_1 = audios[0];
        as_2 = audios[1];

        an0 = "idle1";
        an1 = "idle2";
        an2 = an1;
        an3 = "run";
        an4 = "death";
        an5 = "death";
        an6 = "hornAttack1";
        an7 = "hornAttack1";
        an8 = "hornAttack1";
        an9 = "getHit";

        Debug.Log(GetComponent<Animation>().clip.name + "...");
    }

    void Update()
    {
        // Nothing runs while the game is not active or the animal is parked, and timers do not
        // advance either.
        if (!Ana.game_b)
        {
            return;
        }
        if (!expimp)
        {
            return;
        }

        EngBar();
        Radar();
        // A frozen animal stays frozen while off-screen. It thaws once visible or once dead, so
        // the death sequence can complete.
        if (don_b)
        {
            if (rende.isVisible || mode == 0)
            {
                DonCoz();
            }
            else
            {
                return;
            }
        }
        else if (!rende.isVisible && mode != 0)
        {
            // Off-screen and within 0.7 of the terrain, bands 0 and 3 set the counter to 10, so it
            // passes Ana.donma_t at once if that is below 10. In the air the counter is reset
            // every frame, so freezing waits for landing.
            if (transform.position.y - Ana.TerH(transform.position.x, transform.position.z) < 0.7f)
            {
                if (mode_yilana == 0 || mode_yilana == 3)
                {
                    c_don = 10f;
                }
            }
            else
            {
                c_don = 0f;
            }
            c_don += Time.deltaTime;
            if (c_don > Ana.donma_t)
            {
                c_don = 0f;
                // Returning right after Don skips the rest of this frame, including animation and
                // sound.
                Don();
                return;
            }
        }
        // Tilt correction and velocity damping run every frame, even for idle and dead animals.
        Duzeltme();
        // Only living animals update their band and mode. Steering and movement run only in mode
        // 2.
        if (mode != 0)
        {
            Yilana();
            IdleCtrl();
            if (mode == 2)
            {
                // RotKontrol runs before Rot, so an order posted this frame starts turning in the
                // same frame. MovCtrl must likewise precede Mov.
                RotKontrol();
                Rot();
                MovCtrl();
                Mov();
                // After a tree hit, the animal gets a force up and back and is moved 0.5 back and
                // 0.3 up. rot_t is set 0.3 s beyond rot_c, so RotSerbest's next free turn comes
                // 0.3 s later.
                if (carpzip)
                {
                    GetComponent<Rigidbody>().AddForce((Vector3.up * 30) + transform.TransformDirection(Vector3.back * 200));
                    transform.position += transform.TransformDirection(Vector3.back * 0.5f);
                    transform.position += transform.TransformDirection(Vector3.up * 0.3f);
                    carpzip = false;
                    rot_t = rot_c + 0.3f;
                }
            }
        }

        Anim();

        Au();
    }

    /// <summary>
    /// Measures from a point 0.1 ahead of the animal, updates the shared nearest distance and
    /// attacker slot, then sets mode_yilana.
    /// </summary>
    private void Yilana()
    {
        Vector3 pcek = transform.position;
        pcek += transform.TransformDirection(Vector3.forward * 0.1f);
        float mes = Vector3.Distance(pcek, Ana.yilannokta.transform.position);
        // Ana.enkuc_mes is only lowered here, so across all instances it keeps the smallest
        // distance seen.
        if (mes < Ana.enkuc_mes)
        {
            Ana.enkuc_mes = mes;
        }

        // Only one attacker is tracked globally. A zebra claims the slot only when no attack is
        // running, and clears yakin_av_var only if it holds the slot.
        if (mes < Ana.yakin_mesa)
        {
            if (!Ana.saldiri_var_b)
            {
                Ana.saldiran_go = gameObject;
                Ana.yakin_av_var = true;
            }
        }
        else
        {
            if (Ana.saldiran_go == gameObject)
            {
                Ana.yakin_av_var = false;
            }
        }

        // The nearest band is tested first, which assumes Ana.yakin_mesa < Ana.kova_mesa. For
        // example, with 5, 10 and 30 for yakin, kova and uzak, a distance of 7 gives band 2, 20
        // gives band 0 and 40 gives band 3.
        if (mes < Ana.yakin_mesa)
        {
            mode_yilana = 1;
            // A zero block time lets a running bk block in RotKontrol end on its next frame, so
            // the animal reacts at once.
            bk_t = 0f;
        }
        else if (mes < Ana.kova_mesa)
        {
            mode_yilana = 2;
        }
        else if (mes > Ana.uzak_mesa)
        {
            mode_yilana = 3;
        }
        else
        {
            mode_yilana = 0;
        }
    }


    /// <summary>
    /// Every t_au seconds, Au picks silence or one of the two sources from the band. Dead animals
    /// are silenced every frame.
    /// </summary>
    private void Au()
    {
        if (mode == 0)
        {
            if (as_1.isPlaying)
            {
                as_1.Stop();
            }
            if (as_2.isPlaying)
            {
                as_2.Stop();
            }

            return;
        }

        // Volume follows Ana.set_sound every frame, so setting changes apply to sounds already
        // playing.
        as_1.volume = 0.9f * Ana.set_sound;
        as_2.volume = 0.9f * Ana.set_sound;

        c_au += Time.deltaTime;
        if (c_au > t_au)
        {
            c_au = 0f;
            // Bands 0 and 3 map to silence. Bands 1 and 2 map to a sound, though the random pick
            // below overrides which one.
            int t = 0;
            if (mode_yilana == 0)
            {
                t = 0;
            }
            else if (mode_yilana == 1)
            {
                t = 2;
            }
            else if (mode_yilana == 2)
            {
                t = 1;
            }
            else if (mode_yilana == 3)
            {
                t = 0;
            }
            // When the distance asks for a sound, a random pick chooses clip 1 or 2.
            if (t != 0)
            {
                // The random pick overrides the band mapping, so bands 1 and 2 behave the same.
                if (Ana.Sans(0.5f))
                {
                    t = 1;
                }
                else
                {
                    t = 2;
                }
            }
            // Each case draws its own next interval: 0.5 to 1 s of silence, 0.5 to 1.5 s for as_1,
            // or 0.3 to 0.9 s for as_2. Starting one source always stops the other.
            switch (t)
            {
                case 0:
                    if (as_1.isPlaying)
                    {
                        as_1.Stop();
                    }
                    if (as_2.isPlaying)
                    {
                        as_2.Stop();
                    }

                    t_au = Random.Range(0.5f, 1f);
                    break;
                case 1:
                    t_au = Random.Range(0.5f, 1.5f);
                    if (as_2.isPlaying)
                    {
                        as_2.Stop();
                    }
                    if (!as_1.isPlaying)
                    {
                        as_1.Play();
                    }
                    break;
                case 2:
                    t_au = Random.Range(0.3f, 0.9f);
                    if (as_1.isPlaying)
                    {
                        as_1.Stop();
                    }
                    if (!as_2.isPlaying)
                    {
                        as_2.Play();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Decides at most one new turn order per call, in priority order: an active block, idle, out
    /// of bounds, water ahead, a collision, attack facing, the near bands, a tree ahead, and
    /// finally free wandering. Each order starts a bk block, so later calls wait while it plays
    /// out.
    /// </summary>
    private void RotKontrol()
    {
        if (bk)
        {
            bk_c += Time.deltaTime;
            if (bk_c > bk_t)
            {
                bk_c = 0f;
                bk = false;
            }

            return;
        }
        // IdleCtrl runs earlier in the same frame and may have just set mode 1. Idle animals post
        // no new orders.
        if (mode == 1)
        {
            return;
        }

        bool sinir_disi = false;
        bool yilan_yakin = false;
        bool su_onde = false;

        // Out of bounds means |x| or |z| beyond Ana.TH, checked on the current position.
        if (Mathf.Abs(transform.position.x) > Ana.TH)
        {
            sinir_disi = true;
        }
        if (Mathf.Abs(transform.position.z) > Ana.TH)
        {
            sinir_disi = true;
        }
        Vector3 pcek;
        float yc;
        Quaternion q;
        RaycastHit hit;
        Vector3 origin;
        Vector3 direction;
        Ray ray;
        float a;
        float b;
        string agac_go;
        int k;
        Transform dumen;
        if (sinir_disi)
        {
            // Sinirdan geri donme
            rot_t = 3f;

            // The search starts at a random yaw offset of 10 to 319 degrees (integer Random.Range
            // excludes 320). It then steps 30 degrees up to 11 times, trying 12 headings that
            // cover the whole circle, and keeps the last one if none leads inside.
            k = 0;
            a = Random.Range(10, 320);
            Quaternion ilk_rot = transform.rotation;
            // dumen is the same Transform as transform, so each Rotate really turns the animal and
            // moves every later TransformDirection with it.
            dumen = transform;
            dumen.Rotate(0f, a, 0f);

            pcek = transform.position + dumen.TransformDirection(Vector3.forward * LIM_SINIR);
            while ((Mathf.Abs(pcek.z) > Ana.TH || Mathf.Abs(pcek.x) > Ana.TH) && k < 11)
            {
                dumen.Rotate(0f, 30f, 0f);
                k++;
                pcek = transform.position + dumen.TransformDirection(Vector3.forward * LIM_SINIR);
            }
            // After the probe the zebra's heading is put back, and the order turns it to the
            // chosen yaw.
            float hedef_y = dumen.rotation.eulerAngles.y;
            transform.rotation = ilk_rot;
            // Rot applies this turn over 0.9 s, and the 2 s block stops re-evaluation meanwhile.
            RotEmirVerEuler(hedef_y, 0.9f);
            bk = true;
            bk_c = 0f;
            bk_t = 2f;
            return;
        }
        else
        {
            // Water is detected when the terrain height LIM_SU ahead is below Ana.su_y.
            pcek = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
            yc = Ana.TerHLimitsiz(pcek.x, pcek.z);
            if (yc < Ana.su_y)
            {
                su_onde = true;
            }

            if (mode_yilana == 1 || mode_yilana == 2)
            {
                yilan_yakin = true;
            }

            // An attacking animal is not treated as near, so it skips the flee branch and falls
            // through to facing its target.
            if (saldiri_b)
            {
                yilan_yakin = false;
            }

            if (su_onde)
            {
                // The same search, until a point LIM_SU ahead lies above water level plus 0.1.
                rot_t *= 5f;

                k = 0;
                a = Random.Range(10, 320);
                Quaternion ilk_rot = transform.rotation;
                dumen = transform;
                dumen.Rotate(0f, a, 0f);

                pcek = transform.position + dumen.TransformDirection(Vector3.forward * LIM_SU);
                b = Ana.TerHLimitsiz(pcek.x, pcek.z);
                while (b < Ana.su_y + 0.1f && k < 11)
                {
                    dumen.Rotate(0f, 30f, 0f);
                    k++;
                    pcek = transform.position + dumen.TransformDirection(Vector3.forward * LIM_SU);
                    b = Ana.TerHLimitsiz(pcek.x, pcek.z);
                }
                float hedef_y = dumen.rotation.eulerAngles.y;
                transform.rotation = ilk_rot;
                // The turn away from water takes 0.3 s, faster than the 0.9 s boundary turn.
                RotEmirVerEuler(hedef_y, 0.3f);
                bk = true;
                bk_c = 0f;
                bk_t = 2f;
                return;
            }

            // Without a near band, the animal turns 150 to 210 degrees relative, roughly
            // reversing. With band 1 or 2, the new yaw must fall in two windows at once: near
            // Ana.aaaaBas's heading and behind the animal.
            if (carpma)
            {
                carpma = false;
                if (!yilan_yakin)
                {
                    float dir = Random.Range(150f, 210f);
                    RotEmirVerSagaSola(dir, 0.3f);
                    bk = true;
                    bk_c = 0f;
                    bk_t = 1f;
                    return;
                }

                // Window one lies within 75 degrees of Ana.aaaaBas's yaw, expressed around the
                // animal's yaw plus 180. For example, with an own yaw of 0 and a yaw of 90 for
                // Ana.aaaaBas, if Ana.Aci180 leaves -90 unchanged then yon_y is 90 and the window
                // is 15 to 165.
                float yon_y = transform.rotation.eulerAngles.y + 180f + Ana.Aci180(Ana.aaaaBas.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y - 180f);
                float uc_a = yon_y + 75f;
                float uc_b = yon_y - 75f;
                float bas_min, bas_max;
                if (uc_b < uc_a)
                {
                    bas_min = uc_b;
                    bas_max = uc_a;
                }
                else
                {
                    bas_min = uc_a;
                    bas_max = uc_b;
                }
                // Window two spans 100 to 260 degrees past the current yaw, the back half. With an
                // own yaw of 0 this is 100 to 260.
                yon_y = transform.rotation.eulerAngles.y;
                uc_a = yon_y + 260f;
                uc_b = yon_y + 100f;
                float geri_min, geri_max;
                if (uc_b < uc_a)
                {
                    geri_min = uc_b;
                    geri_max = uc_a;
                }
                else
                {
                    geri_min = uc_a;
                    geri_max = uc_b;
                }

                // The overlap is the larger minimum to the smaller maximum. In the example above
                // that gives 100 to 165.
                float ortak_min, ortak_max;
                if (bas_min < geri_min)
                {
                    ortak_min = geri_min;
                }
                else
                {
                    ortak_min = bas_min;
                }
                if (bas_max < geri_max)
                {
                    ortak_max = bas_max;
                }
                else
                {
                    ortak_max = geri_max;
                }

                // If the windows do not overlap, the back window alone is used.
                float ac;
                if (ortak_min < ortak_max)
                {
                    ac = Random.Range(ortak_min, ortak_max);
                }
                else
                {
                    ac = Random.Range(geri_min, geri_max);
                }

                RotEmirVerEuler(ac, 0.9f);
                bk = true;
                bk_c = 0f;
                bk_t = 1f;
                return;
            }

            // Saldiri runs before saldiri_b is read, so the attack decision of this frame steers
            // this frame.
            Saldiri();
            // Both offsets are scaled by 0, so the look direction runs straight from the animal to
            // Ana.yilannokta. Because the block of 0.45 s outlasts the 0.4 s turn, the aim is
            // refreshed about twice a second.
            if (saldiri_b)
            {
                // Zebra dondurme  //
                Vector3 direction2 = Ana.yilannokta.transform.position;
                direction2 += Ana.yilannokta.transform.TransformDirection(Vector3.forward * 0f);
                Vector3 pcek2 = transform.position;
                pcek2 += transform.TransformDirection(Vector3.forward * 0f);
                q = Quaternion.LookRotation(direction2 - pcek2);
                RotEmirVerQuad(q, 0.4f);
                bk = true;
                bk_c = 0f;
                bk_t = 0.45f;
                return;
            }

            if (yilan_yakin)
            {
                // If a step of 0.2 forward gets closer to Ana.aaaaBas, the animal is heading
                // toward it. It then turns to Ana.aaaaBas's own yaw with a random offset of -75 to
                // 74 degrees. Otherwise it wanders.
                Vector3 pcek2 = transform.position + transform.TransformDirection(Vector3.forward * 0.2f);
                if (Vector3.Distance(pcek2, Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position, Ana.aaaaBas.transform.position))
                {
                    float dir;
                    dir = Ana.aaaaBas.transform.rotation.eulerAngles.y;
                    a = Random.Range(-75, 75); // Tekleme
                    dir += a;
                    RotEmirVerEuler(dir, 0.9f);

                    bk = true;
                    bk_c = 0f;
                    bk_t = 1.2f;
                    return;
                }
                else
                {
                    RotSerbest();
                    return;
                }
            }

            origin = transform.position;
            direction = transform.TransformDirection(Vector3.forward);
            ray = new Ray(origin, direction);
            Debug.DrawRay(origin, direction);

            if (Physics.Raycast(ray, out hit, AGAC_MESAFE))
            {
                // Appending 12345 guarantees at least four characters, so Substring(0, 4) cannot
                // throw on short collider names.
                agac_go = hit.collider.name + "12345";
                if (agac_go.Substring(0, 4) == "agac")
                {
                    // Saga Sola Don
                    float rndm = Random.Range(10f, 30f);
                    // The tree turn is always a positive relative yaw of 10 to 30 degrees, taking
                    // 0.3 s, with a block of 0.35 s.
                    RotEmirVerSagaSola(rndm, 0.3f);
                    bk = true;
                    bk_c = 0f;
                    bk_t = 0.35f;
                    return;
                }
            }

            RotSerbest();
            return;
        }
    }

    /// <summary>
    /// Every rot_t seconds, RotSerbest posts a relative turn with a magnitude between
    /// roty_genis_min and roty_genis_max, lasting roty_sertlik times 10 seconds. For example, an
    /// Imp oran of 0.5 for rot_t gives roty_sertlik (0.1 + 0.95) * 0.1 = 0.105, so turns last 1.05
    /// s.
    /// </summary>
    private void RotSerbest()
    {
        rot_c += Time.deltaTime;
        if (rot_c > rot_t)
        {
            rot_c = 0f;
            rot_t = Random.Range(rot_min_t, rot_max_t);
            float dir;
            float koy = roty_sertlik * 10f;
            float yg = Random.Range(roty_genis_min, roty_genis_max);
            if (Ana.Sans(rot_denge_o))
            {
                yg *= -1f;
            }
            dir = yg;
            RotEmirVerSagaSola(dir, koy);
        }
    }

    /// <summary>
    /// The angle is taken as relative to the current heading. Clearing rot_sureci_b abandons any
    /// turn in progress, so Rot restarts from zero with the new order.
    /// </summary>
    private void RotEmirVerSagaSola(float y, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    /// <summary>
    /// Converts a target rotation into a relative yaw: the target's y minus the current y, folded
    /// by Ana.Aci180. Pitch and roll of q are ignored.
    /// </summary>
    private void RotEmirVerQuad(Quaternion q, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(q.eulerAngles.y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    private void RotEmirVerEuler(float y, float t)
    {
        rot_sureci_b = false;
        // The absolute target yaw becomes relative here. For example, a current yaw of 350 and a
        // target of 10 give -340 before Ana.Aci180 folds it.
        rot_nihai_y = Ana.Aci180(y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    /// <summary>
    /// Turns at a constant rate of rot_nihai_y / rot_hedef_t degrees per second. For example, 60
    /// degrees over 0.3 s is 200 degrees per second, about 3.33 degrees per frame at 60 fps.
    /// </summary>
    private void Rot()
    {
        #region Y_EKSENI_Rot
        // A new order is picked up only when no turn is active. The RotEmirVer methods clear
        // rot_sureci_b for exactly this reason.
        if (!rot_sureci_b && rot_emir_b)
        {
            rot_emir_b = false;
            rot_sureci_b = true;
            rot_top_y = 0f; // nihai Y
        }

        if (rot_sureci_b)
        {
            rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t;
            // The remaining yaw is computed on magnitudes, and the final step keeps rot_dy's sign,
            // so the total applied equals rot_nihai_y exactly.
            float kalan = Mathf.Abs(rot_nihai_y) - Mathf.Abs(rot_top_y);
            if (kalan < Mathf.Abs(rot_dy))
            {
                rot_dy = Mathf.Sign(rot_dy) * kalan;
                rot_sureci_b = false;
            }
            float bas_y = transform.rotation.eulerAngles.y;
            // Only the yaw is rewritten. The current pitch and roll left by physics and Duzeltme
            // are kept.
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, bas_y + rot_dy, transform.rotation.eulerAngles.z);

            rot_top_y += rot_dy;
        }
        #endregion
    }

    /// <summary>
    /// In idle, band 1 or 2 activates the animal at once. Otherwise, each idle_t seconds, a false
    /// Ana.Sans result activates it. While active, the hiz timer sends it back to idle unless it is
    /// near.
    /// </summary>
    private void IdleCtrl()
    {
        if (mode == 1)
        {
            if (mode_yilana == 1 || mode_yilana == 2)
            {
                mode = 2;
            }
            else
            {
                idle_c += Time.deltaTime;
                if (idle_c > idle_t)
                {
                    float rndm = idle_o;
                    if (mode_yilana == 3)
                    {
                        rndm = 0.3f;
                    }
                    idle_c = 0f;
                    idle_t = Random.Range(idle_min_t, idle_max_t);
                    if (!Ana.Sans(rndm))
                    {
                        mode = 2;
                    }
                }
                else
                {
                    // Between idle checks nothing else runs. On a check frame, control falls
                    // through to the hiz timer below.
                    return;
                }
            }
        }

        // After hiz_t seconds, an active animal turns idle unless it is in band 1 or 2. The timer
        // keeps running in those bands and simply retries next time.
        hiz_c += Time.deltaTime;
        if (hiz_c > hiz_t)
        {
            hiz_c = 0f;
            hiz_t = Random.Range(hiz_min_t, hiz_max_t);
            float rndm = idle_o;
            if (mode_yilana == 3)
            {
                rndm = 0.3f;
            }
            else if (mode_yilana == 1 || mode_yilana == 2)
            {
                return;
            }
            mode = 1;
            return;
        }
    }

    /// <summary>
    /// MovCtrl writes mov_mode for Mov and Anim: 0 is full speed, 1 is slowed, 2 is standing and 3
    /// is the attack approach. Later checks only run if earlier ones did not return.
    /// </summary>
    private void MovCtrl()
    {
        if (hit_b)
        {
            mov_mode = 3;
            return;
        }

        mov_mode = 0;

        // The animal stands still when the point LIM_SU ahead is beyond Ana.THLIM on x or z. The
        // short bk_t lets RotKontrol pick a way back almost immediately.
        Vector3 pcek = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
        if (Mathf.Abs(pcek.x) > Ana.THLIM || Mathf.Abs(pcek.z) > Ana.THLIM)
        {
            mov_mode = 2;
            bk_t = 0.1f;
            return;
        }

        if (mode_yilana == 1)
        {
            if (saldiri_b)
            {
                mov_mode = 3;
                return;
            }
        }

        // While any animal's attack is running, the remaining checks are skipped and mov_mode
        // stays 0.
        if (Ana.saldiri_var_b)
        {
            return;
        }
        // If the point 13.5 ahead is closer to Ana.aaaaBas than the animal itself, the animal is
        // heading toward it and stands still instead.
        if (mode_yilana == 1 || mode_yilana == 1)
        {
            float anlik = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
            pcek = transform.position + transform.TransformDirection(Vector3.forward * 13.5f);
            float kestirimli = Vector3.Distance(Ana.aaaaBas.transform.position, pcek);
            if (kestirimli < anlik)
            {
                mov_mode = 2;
                return;
            }
        }

        // The slowdown set by a collision lasts 0.5 s, counted only in frames that reach this
        // point.
        if (yavaslatma_b)
        {
            mov_mode = 1;
            yavaslatma_c += Time.deltaTime;
            if (yavaslatma_c > 0.5f)
            {
                yavaslatma_b = false;
                yavaslatma_c = 0f;
            }
        }
    }

    private void Mov()
    {
        // Every movement is a direct position change along the facing direction, not a physics
        // force.
        switch (mov_mode)
        {
            case 0:
                Vector3 ileri = transform.position;
                ileri += transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
                transform.position = ileri;
                break;
            case 1:
                ileri = transform.position;
                ileri += transform.TransformDirection(Vector3.forward * hiz_sinirli * Time.deltaTime);
                transform.position = ileri;
                break;
            case 2:
                // Hareketsiz durma
                break;
            case 3:
                // Hysteresis: the approach starts beyond Ana.LIM_SALDIRI_MES and, once started,
                // continues until within that distance minus 3. For example, with a limit of 6 the
                // animal starts moving at more than 6 and stops at 3.
                float ki = Ana.LIM_SALDIRI_MES;
                if (ykn_b)
                {
                    ki -= 3f;
                }
                if (Vector3.Distance(Ana.aaaaBas.transform.position, transform.position) > ki)
                {
                    if (Ana.saldiri_var_b && Ana.saldiran_go == gameObject)
                    {
                        // The current attacker holds still for the first 0.35 s of Ana.darbe_c,
                        // leaving ykn_b as it was.
                        if (Ana.darbe_c < 0.35f)
                        {
                            break;
                        }
                    }

                    ileri = transform.position;
                    ileri += transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
                    transform.position = ileri;
                    ykn_b = true;
                }
                else
                {
                    ykn_b = false;
                }

                break;
        }
    }

    /// <summary>
    /// Ana.rn is treated as a list ordered by the mes field of its entries. This distance to
    /// Ana.aaaa is inserted before the first larger entry among the first 10, and index 10 is
    /// removed to restore the length. For example, with entries 2, 5 and 9 and a distance of 6, the
    /// new entry goes to index 2.
    /// </summary>
    private void Radar()
    {
        float mesa = Vector3.Distance(transform.position, Ana.aaaa.transform.position);
        radarnesne rn = new radarnesne();
        for (int i = 0; i < 10; i++)
        {
            if (Ana.rn[i].mes > mesa)
            {
                rn.tur = 0;
                rn.mes = mesa;
                rn.pos = transform.position;
                Ana.rn.Insert(i, rn);
                // RemoveAt(10) needs at least 11 entries after the insert, so Ana.rn must hold at
                // least 10 beforehand.
                Ana.rn.RemoveAt(10);
                break;
            }
        }
    }

    private void Don()
    {
        // Freezing turns off gravity, clears both velocities and puts the body to sleep, so an
        // off-screen animal costs no physics.
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
        GetComponent<Rigidbody>().Sleep();
        don_b = true;
    }

    private void DonCoz()
    {
        // Only gravity is restored here. Velocities stay zero until physics or movement changes
        // them.
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        don_b = false;
    }

    /// <summary>
    /// Band 1 always attacks. Elsewhere, within MesafeLim range, a decision every saldiri_t seconds
    /// may flip the intent: an attacker keeps attacking only if Ana.Sans(1 - courage) is false, and
    /// a non-attacker starts if Ana.Sans(courage) is true. Out of range, intent is cleared and the
    /// next decision is 1 s after re-entry.
    /// </summary>
    private void Saldiri()
    {
        if (mode_yilana == 1)
        {
            saldiri_b = true;
        }
        else
        {
            if (MesafeLim())
            {
                saldiri_c += Time.deltaTime;
                // The timer keeps counting while another attack runs, so a decision fires as soon
                // as the slot frees.
                if (Ana.saldiri_var_b)
                {
                    return;
                }
                if (saldiri_c > saldiri_t)
                {
                    saldiri_c = 0f;
                    saldiri_t = Random.Range(2, 5);
                    if (saldiri_b)
                    {
                        float dumen = 1f - courage;
                        if (Ana.Sans(dumen))
                        {
                            saldiri_b = false;
                        }
                    }
                    else
                    {
                        float dumen = courage;
                        if (Ana.Sans(dumen))
                        {
                            saldiri_b = true;
                        }
                    }
                }
            }
            else
            {
                saldiri_b = false;
                saldiri_c = 0f;
                saldiri_t = 1f;
            }
        }
    }

    private bool MesafeLim() // Saldiri yapip yapmayacak
    {
        float ret = Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
        // The range is 20% of Ana.uzak_mesa. For example, 50 gives 10 units from Ana.aaaaBas.
        float app = Ana.uzak_mesa * 0.2f;
        if (ret < app)
        {
            return true;
        }
        return false;
    }

    private float MesafeKac()
    {
        return Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
    }


    /// <summary>
    /// Projects a point 4 units above the animal into a 1280 by 720 reference layout centred on the
    /// screen. It is skipped when the animal is off-screen or in bands 0 and 3.
    /// </summary>
    private void EngBar()
    {
        if (!rende.isVisible || mode_yilana == 3 || mode_yilana == 0)
        {
            return;
        }
        Vector3 pos2 = transform.position + transform.TransformDirection(Vector3.up * 4f);
        Vector3 screenPos = Ana.play_cam.WorldToViewportPoint(pos2); // screen poz
        float w;
        float h = Screen.height;
        w = Screen.width;

        // For example, 1920 by 1080 gives os = dez = 0.5625 and ff = 1, so 1280 by 720. A 2560 by
        // 1080 screen gives ff of about 1.333, so w is about 1707 and h is 720. A 1024 by 768
        // screen gives ff = 0.75, so h is 960 and w is 1280.
        float os = h / w;
        float dez = 9f / 16f;
        float ff = dez / os;

        if (os <= dez)
        {
            w = 1280f * ff;
            h = 720f;
        }
        else
        {
            h = 720f * (1f / ff);
            w = 1280f;
        }
        // Viewport coordinates run from 0 to 1. Scaling by the layout size and subtracting half
        // puts the screen centre at 0.
        screenPos.x *= w;
        screenPos.x -= w / 2f;
        screenPos.y *= h;
        screenPos.y -= h / 2f;
    }

    /// <summary>
    /// Chooses the clip by priority: the hit reaction first, then death, then active by mov_mode,
    /// then idle. Clips are crossfaded only when not already playing, so a running clip is never
    /// restarted.
    /// </summary>
    private void Anim()
    {
        if (hit_b)
        {
            hit_c += Time.deltaTime;
            // The hit reaction lasts 0.7 s. Its frames return early, so death and movement clips
            // wait.
            if (hit_c > 0.7f)
            {
                hit_b = false;
            }
            else
            {
                if (!GetComponent<Animation>().IsPlaying(an9))
                {
                    GetComponent<Animation>().CrossFade(an9, 0.03f);
                }

                return;
            }
        }
        if (mode == 0)
        {
            if (!GetComponent<Animation>().IsPlaying(an4))
            {
                GetComponent<Animation>().CrossFade(an4, 0.03f);
                // olu_c restarts whenever the death clip is not playing, so the 3 s count begins
                // when it starts.
                olu_c = 0f;
            }
            else if (GetComponent<Animation>()[an4].normalizedTime > 0.85f)
            {
                // Pinning normalizedTime at 0.86 once past 0.85 holds the clip near its last pose.
                GetComponent<Animation>()[an4].normalizedTime = 0.86f; // Animasyonu kesiyor
            }

            olu_c += Time.deltaTime;
            if (olu_c > 3f)
            {
                // After 3 s the animal awards 100 points and counts toward Ana.gorev_c, then calls
                // Ana.LevelOk when the count reaches Ana.gorev_h. Exp clears expimp, so Update
                // stops and this runs once.
                Ana.PuanAdd(100);
                Ana.gorev_c++;
                if (Ana.gorev_c >= Ana.gorev_h)
                {
                    Ana.LevelOk();
                }
                Exp();
            }
        }
        else if (mode == 2)
        {
            if (mov_mode == 0)
            {
                if (!GetComponent<Animation>().IsPlaying(an3))
                {
                    // The run clip's speed scales with hiz and is set only when the clip starts.
                    // For example, hiz 7.5 gives about 1.0.
                    GetComponent<Animation>()[an3].speed = 0.133f * hiz;
                    GetComponent<Animation>().CrossFade(an3, 0.05f);
                }
            }
            else if (mov_mode == 1)
            {
                if (!GetComponent<Animation>().IsPlaying(an2))
                {
                    GetComponent<Animation>().CrossFade(an2, 0.05f);
                }
            }
            else if (mov_mode == 2)
            {
                // A standing animal that is turning plays an2, otherwise an1.
                if (rot_sureci_b)
                {
                    if (!GetComponent<Animation>().IsPlaying(an2))
                    {
                        GetComponent<Animation>().CrossFade(an2, 0.1f);
                    }
                }
                else
                {
                    if (!GetComponent<Animation>().IsPlaying(an1))
                    {
                        GetComponent<Animation>().CrossFade(an1, 0.1f);
                    }
                }
            }
            else if (mov_mode == 3)
            {
                // While still approaching, the animal plays the run clip and does not strike.
                if (ykn_b)
                {
                    if (!GetComponent<Animation>().IsPlaying(an3))
                    {
                        GetComponent<Animation>().CrossFade(an3, 0.05f);
                    }

                    return;
                }
                // The three variants differ only in push direction, at a magnitude of 150:
                // forward, left or right in the animal's frame. A strike starts only when no
                // attack is running, claiming Ana's shared slot and resetting Ana.darbe_c.
                switch (saldiri_anim)
                {
                    case 0:
                        if (!GetComponent<Animation>().IsPlaying(an6)) // horn 
                        {
                            if (!Ana.saldiri_var_b)
                            {
                                // These shared fields describe the strike for code elsewhere: its
                                // owner, a running flag, timer start, duration (anger) and push
                                // vector.
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0f;
                                Ana.darbe_t = anger;
                                Ana.darbe_kuvvet = (Vector3.up * 0f) + transform.TransformDirection(Vector3.forward * 150f);
                                GetComponent<Animation>().CrossFade(an6, 0.1f);
                            }
                        }
                        else
                        {
                            // Near the clip's end the strike stops, idle is crossfaded in, and the
                            // next variant is drawn from 0 to 2 (the upper bound is exclusive).
                            if (GetComponent<Animation>()[an6].normalizedTime > 0.85f)
                            {
                                GetComponent<Animation>().Stop(an6);
                                if (!GetComponent<Animation>().IsPlaying(an1))
                                {
                                    GetComponent<Animation>().CrossFade(an1, 0.05f);
                                }
                                saldiri_anim = Random.RandomRange(0, 3);
                            }
                        }
                        break;
                    case 1:
                        if (!GetComponent<Animation>().IsPlaying(an7)) // horn 
                        {
                            if (!Ana.saldiri_var_b)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0f;
                                Ana.darbe_t = anger;
                                Ana.darbe_kuvvet = (Vector3.up * 0f) + transform.TransformDirection(Vector3.left * 150f);
                                GetComponent<Animation>().CrossFade(an7, 0.1f);
                            }
                        }
                        else
                        {
                            if (GetComponent<Animation>()[an7].normalizedTime > 0.85f)
                            {
                                GetComponent<Animation>().Stop(an7);
                                if (!GetComponent<Animation>().IsPlaying(an1))
                                {
                                    GetComponent<Animation>().CrossFade(an1, 0.05f);
                                }
                                saldiri_anim = Random.RandomRange(0, 3);
                            }
                        }
                        break;
                    case 2:
                        if (!GetComponent<Animation>().IsPlaying(an8)) // horn 
                        {
                            if (!Ana.saldiri_var_b)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0f;
                                Ana.darbe_t = anger;
                                Ana.darbe_kuvvet = (Vector3.up * 0f) + transform.TransformDirection(Vector3.right * 150f);
                                GetComponent<Animation>().CrossFade(an8, 0.1f);
                            }
                        }
                        else
                        {
                            if (GetComponent<Animation>()[an8].normalizedTime > 0.85f)
                            {
                                GetComponent<Animation>().Stop(an8);
                                if (!GetComponent<Animation>().IsPlaying(an1))
                                {
                                    GetComponent<Animation>().CrossFade(an1, 0.05f);
                                }
                                saldiri_anim = Random.RandomRange(0, 3);
                            }
                        }
                        break;
                }
            }
        }
        else if (mode == 1)
        {
            // In idle, a turning animal plays an2. Otherwise the random pick matters only when
            // neither idle clip is playing, so each idle clip finishes before the next is chosen.
            if (rot_sureci_b)
            {
                if (!GetComponent<Animation>().IsPlaying(an2))
                {
                    GetComponent<Animation>().CrossFade(an2, 0.1f);
                }
                return;
            }
            if (Ana.Sans(0.3f))
            {
                if (!GetComponent<Animation>().IsPlaying(an0) && !GetComponent<Animation>().IsPlaying(an1))
                {
                    GetComponent<Animation>().CrossFade(an1, 0.2f);
                }
            }
            else
            {
                if (!GetComponent<Animation>().IsPlaying(an1) && !GetComponent<Animation>().IsPlaying(an0))
                {
                    GetComponent<Animation>().CrossFade(an0, 0.2f);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the body roughly upright and damps physics motion each frame. Pitch and roll are
    /// folded by Ana.Aci180 and read once before any correction.
    /// </summary>
    private void Duzeltme()
    {
        float gec, sag, ust;
        gec = Ana.Aci180(transform.rotation.eulerAngles.x);
        sag = Ana.Aci180(transform.rotation.eulerAngles.z);

        #region Z_eksen
        // Beyond 45 degrees the pitch is nudged back 1 degree per frame. Beyond 74 it is also
        // rotated back by 74. For example, a pitch of 80 gets both corrections, ending near 5 in
        // one frame.
        ust = 45f;
        float sp_gec = 1f;
        float lim_gec = 74f;

        if (gec > ust)
        {
            transform.Rotate(-sp_gec, 0, 0);
        }
        if (gec < -ust)
        {
            transform.Rotate(sp_gec, 0, 0);
        }
        if (gec > lim_gec)
        {
            transform.Rotate(-lim_gec, 0, 0);
        }
        if (gec < -lim_gec)
        {
            transform.Rotate(lim_gec, 0, 0);
        }
        #endregion
        #region x_eksen
        ust = 45f;
        float sp_sag = 1f;
        // Roll uses the same scheme with a hard limit of 60 degrees. A roll of 70 ends near 9.
        float lim_sag = 60f; // Asiri sar

        if (sag > ust)
        {
            transform.Rotate(0, 0, -sp_sag);
        }
        if (sag < -ust)
        {
            transform.Rotate(0, 0, sp_sag);
        }
        if (sag > lim_sag)
        {
            transform.Rotate(0, 0, -lim_sag);
        }
        if (sag < -lim_sag)
        {
            transform.Rotate(0, 0, lim_sag);
        }
        #endregion

        GetComponent<Rigidbody>().angularVelocity *= 0.9f; // Perk toz alma
        // These per-frame factors shrink horizontal speed more than vertical speed.
        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.987f, GetComponent<Rigidbody>().velocity.y * 0.998f, GetComponent<Rigidbody>().velocity.z * 0.987f); // Yer Cekimi
        if (GetComponent<Rigidbody>().velocity.y < 0)
        {
            // While falling, downward speed grows by 1.4 per frame and horizontal speed shrinks
            // further, so the animal drops quickly back to the ground.
            GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.97f, GetComponent<Rigidbody>().velocity.y * 1.4f, GetComponent<Rigidbody>().velocity.z * 0.97f);
        }
    }

    void OnCollisionEnter(Collision co)
    {
        // Names starting with T are ignored entirely, so they never set carpma or a slowdown.
        if (co.collider.name[0] == 'T') // Terrain
        {
            return;
        }
        // Padding with 12345 guarantees at least five characters, so name1[4] and Substring(0, 4)
        // cannot throw.
        string name1 = co.collider.name + "12345";
        char numara_son = name1[4];
        name1 = name1.Substring(0, 4);

        if (name1 == "kaya")
        {
            carpma = true;
        }
        else if (name1 == "agac")
        {
            // A tree hit also sets carpzip for Update's knock-back. A rock hit only sets the turn
            // in RotKontrol.
            carpma = true;
            carpzip = true;
        }

        // Any name whose first two characters are av causes the 0.5 s slowdown.
        name1 = name1.Substring(0, 2);
        if (name1 == "av") // avc av cit
        {
            yavaslatma_b = true;
        }

        // carpma may still be set from an earlier collision that RotKontrol has not yet handled,
        // so such contacts also trigger a slowdown.
        if (carpma)
        {
            yavaslatma_b = true;
        }

    }

    void OnTriggerEnter(Collider co)
    {
        // Padding keeps Substring(0, 5) valid for short names. Only names whose first five
        // characters are arrow count as a hit.
        string name1 = co.name + "abcde";
        name1 = name1.Substring(0, 5);
        if (name1 == "arrow")
        {
            Vuruldun();
        }
    }

    /// <summary>
    /// Subtracts hitpower from eng and adds 10 points. At zero the animal dies, adding 5 to
    /// Ana.select_gold. Otherwise the 0.7 s hit reaction starts.
    /// </summary>
    private void HitFromAAAA(float hitpower)
    {
        Debug.Log("opo");
        if (mode == 0)
        {
            return;
        }

        if (mode == 0)
        {
            return;
        }

        eng -= hitpower;
        // Puan
        if (mode != 0)
        {
            Ana.PuanAdd(10);
        }

        if (eng <= 0)
        {
            eng = 0f;
            mode = 0;
            Ana.select_gold += 5;
        }

        if (mode != 0)
        {
            hit_b = true;
            hit_c = 0f;
        }
    }

    public void Vuruldun()
    {
        if (mode == 0)
        {
            return;
        }

        // With eng at 1 from Imp, one call takes it to -0.6 and kills the animal.
        eng -= 1.6f;
        // A surviving animal bursts to hiz_max plus 4. Resetting hiz_c also restarts the timer
        // that would send it to idle.
        hiz = hiz_max + 4f;
        hiz_c = 0f;
        // The score is 10 plus Ana.vurus_puan, converted to uint.
        Ana.PuanAdd((uint)(10 + Ana.vurus_puan));
        if (eng <= 0)
        {
            eng = 0f;
            mode = 0;
        }

        if (mode != 0)
        {
            hit_b = true;
            hit_c = 0f;
        }
    }

    private void Meco(GameObject go)
    {
        // Stores the receiver for the Exp and Imp messages. It must be called before either of
        // them.
        meco_go = go;
    }

    /// <summary>
    /// Parks the animal: it notifies meco_go, stops updates and animation, moves far from play, and
    /// disables gravity, collider and motion.
    /// </summary>
    private void Exp()
    {
        meco_go.SendMessage("Exp");

        expimp = false; // Donduruldu

        GetComponent<Animation>().Stop();
        gameObject.transform.position = new Vector3(0f, 1234567f, 0f);
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        cldr.enabled = false;

        GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
        GetComponent<Rigidbody>().Sleep();
    }

    /// <summary>
    /// Revives and re-tunes the animal from one level entry. renk_zorluk packs the level and entry
    /// index. For example, 2005 gives level 2 and index 5.
    /// </summary>
    private void Imp(uint renk_zorluk)
    {
        meco_go.SendMessage("Imp");

        uint level = renk_zorluk / 1000;
        uint index = renk_zorluk % 1000;

        eng = 1f;
        // The texture index comes from the entry's renk value, so tx must contain it.
        rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
        cldr.enabled = true;
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        expimp = true;

        // Clearing carpma and don_b drops any collision or freeze state left over from before
        // parking.
        carpma = false;
        don_b = false;
        mode = 2;
        hiz_sinirli = 1f;
        mov_mode = 0;

        idle_o = 0.8f;
        idle_min_t = 0.5f;
        idle_max_t = 2.0f;

        float ham;
        // Each rate is the entry's value times (0.5 + Ana.man_zorluk), clamped above at 1 but not
        // below. Higher oran means shorter timers and wider turns.
        float carpan = 0.5f + Ana.man_zorluk;

        ham = Ana.levs[level].avlar[index].hiz_p;
        float oran = carpan * ham;
        if (oran > 1f)
        {
            oran = 1f;
        }
        // For example, oran 0.5 gives hiz_min_t 0.5 + 1 = 1.5 s and hiz_max_t 6 s between idle
        // spells.
        hiz_min_t = 0.5f + 2.0f * (1f - oran);
        hiz_max_t = hiz_min_t * 4f;
        hiz_t = 1f;

        ham = Ana.levs[level].avlar[index].hiz_v;
        oran = carpan * ham;
        if (oran > 1f)
        {
            oran = 1f;
        }
        // For example, oran 0.5 gives hiz_min 0.75 times Ana.speedrun and hiz_max 1.125 times it.
        // The starting hiz is Ana.speedrun itself.
        hiz_min = (0.4f + 0.7f * oran) * Ana.speedrun;
        hiz_max = hiz_min * 1.5f;

        hiz = Ana.speedrun;

        ham = Ana.levs[level].avlar[index].rot_p;
        oran = carpan * ham;
        if (oran > 1f)
        {
            oran = 1f;
        }
        // For example, oran 0.5 gives rot_min_t 0.9 s and rot_max_t 2.7 s between free turns.
        rot_min_t = 0.1f + 1.6f * (1f - oran);
        rot_max_t = rot_min_t * 3f;
        rot_t = 1f;

        ham = Ana.levs[level].avlar[index].rot_t;
        oran = carpan * ham;
        if (oran > 1f)
        {
            oran = 1f;
        }
        roty_sertlik = 0.1f + 1.9f * (1f - oran);
        roty_sertlik *= 0.1f;

        ham = Ana.levs[level].avlar[index].rot_y;
        oran = carpan * ham;
        if (oran > 1f)
        {
            oran = 1f;
        }
        // For example, oran 0.5 gives turns of 13.5 to 54 degrees.
        roty_genis_min = 5f + 17f * oran;
        roty_genis_max = roty_genis_min * 4f;

        ham = Ana.levs[level].avlar[index].rot_o;
        // Unlike the other rates, rot_o is used unscaled and unclamped. For example, 0.5 gives
        // rot_denge_o 0.5.
        oran = ham;
        rot_denge_o = 0.1f + 0.8f * (1f - oran);

        transform.rotation = Quaternion.Euler(Vector3.zero);
        // Level orientation and a downward speed of 20 make the revived animal drop straight to
        // the ground.
        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, -20, GetComponent<Rigidbody>().velocity.z);

        // For example, ekA 0.5 gives anger 0.7 + 1 = 1.7, which becomes Ana.darbe_t for this
        // animal's strikes.
        anger = 0.7f + ((1f - Ana.levs[level].avlar[index].ekA) * 2f);
        courage = Ana.levs[level].avlar[index].ekB;
        // This replaces the mass of 100 set in Start with twice the object's x scale.
        rb.mass = 2f * transform.lossyScale.x;
    }
}
