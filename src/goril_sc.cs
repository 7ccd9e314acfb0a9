/*
 * Drives one pooled, animated character that wanders the terrain, turns away from the area edge,
 * water, rocks and trees, and closes in to bite when Ana.yilannokta comes near. It dies once its
 * energy is gone. Imp configures it from a level table and switches it on. Each Update then runs
 * freeze handling, Duzeltme, Yilana and IdleCtrl in that order; in moving mode it also runs
 * RotKontrol, Rot, MovCtrl and Mov, and Anim and Au come last. Steering decisions hand a yaw to a
 * RotEmirVer method, Rot plays that turn out over the given seconds, and the bk lock keeps
 * RotKontrol from replacing it meanwhile. Static members of Ana carry shared state: saldiri_var_b
 * and saldiran_go let only one instance start a bite at a time.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Needs a Rigidbody, an Animation component holding the clips named in Start, at least two
/// AudioSources, and a child Renderer and Collider. Meco must be called before Imp or Exp, because
/// both send messages to the object it stores.
/// </summary>
public class goril_sc : MonoBehaviour
{
    /// <summary>
    /// rot_emir_b marks an order that Rot has not started yet; rot_sureci_b stays true while Rot is
    /// still stepping a turn.
    /// </summary>
    private bool rot_sureci_b, rot_emir_b;
    /// <summary>
    /// rot_nihai_y is the whole relative yaw of the current turn in degrees, rot_hedef_t its
    /// duration in seconds, rot_dy this frame's step and rot_top_y the sum already applied.
    /// </summary>
    private float rot_nihai_y, rot_hedef_t, rot_dy, rot_top_y;


    // ------------------------------ HAREKET -----------------------------------------

    int mov_mode;
    /// <summary>
    /// idle_o is the chance IdleCtrl passes to Ana.Sans when deciding to stay idle; idle_c counts
    /// toward idle_t, which is drawn from idle_min_t to idle_max_t.
    /// </summary>
    float idle_o, idle_min_t, idle_max_t, idle_t, idle_c;
    /// <summary>
    /// hiz is the full forward speed and hiz_sinirli the slowed one. hiz_c counts toward hiz_t, the
    /// running time before IdleCtrl drops to idle, which is drawn from hiz_min_t to hiz_max_t.
    /// </summary>
    float hiz, hiz_c, hiz_t, hiz_min, hiz_max, hiz_min_t, hiz_max_t, hiz_sinirli;
    /// <summary>
    /// rot_c counts toward rot_t, the wait between free random turns in RotSerbest.
    /// </summary>
    float rot_t, rot_c, rot_min_t, rot_max_t;
    /// <summary>
    /// Chance, given to Ana.Sans, that a free turn's direction is flipped.
    /// </summary>
    float rot_denge_o;
    /// <summary>
    /// Ten times this value is the duration in seconds of a free turn.
    /// </summary>
    float roty_sertlik;
    float roty_genis_min, roty_genis_max; // bunlara bağlı roy

    private Renderer rende;
    public bool expimp;

    // -----------------------
    // BARLIK ÇALIŞMALARI !!
    // ----------------------

    float bk_c;
    /// <summary>
    /// While bk is true, RotKontrol only advances bk_c until it passes bk_t, so the last steering
    /// order runs for that long without being replaced.
    /// </summary>
    float bk_t;
    bool bk;


    // -----------------------
    // DİĞER NESNELER
    // ----------------------

    public Rigidbody rb;
    /// <summary>
    /// Indexed by the level table's renk value in Imp.
    /// </summary>
    public Texture[] tx;
    private Collider cldr;

    /// <summary>
    /// Distance ahead at which MovCtrl and RotKontrol probe for water or the area limit.
    /// </summary>
    const float LIM_SU = 7.0f;
    /// <summary>
    /// Probe distance used when searching for a heading that leads out of water.
    /// </summary>
    const float LIM_SU_RED = 7.0f;
    /// <summary>
    /// Probe distance used when searching for a heading back inside Ana.TH.
    /// </summary>
    const float LIM_SINIR = 9.0f;
    /// <summary>
    /// Range of the forward ray that looks for trees.
    /// </summary>
    const float AGAC_MESAFE = 29.0f;

    int mode_yilana; // 0 -normal, 1 - çok yakın = ısırma hazır, 2 -  yakın, 3 - uzak

    private Vector3 pos;
    /// <summary>
    /// True while Don has frozen the body.
    /// </summary>
    private bool don_b;
    /// <summary>
    /// 0 after energy is gone (death clip, then Exp), 1 idle, 2 moving and steering; Imp sets 2.
    /// </summary>
    private int mode;
    /// <summary>
    /// Set by rock and tree collisions and cleared by RotKontrol when it reacts, so each hit gets
    /// one turn.
    /// </summary>
    private bool carpma;
    /// <summary>
    /// Seconds spent off-screen, compared with Ana.donma_t.
    /// </summary>
    private float c_don;
    /// <summary>
    /// Slow-down flag and its timer; MovCtrl ends the slow-down after 0.5 s.
    /// </summary>
    private bool yavaslatma_b;
    private float yavaslatma_c;
    /// <summary>
    /// Set by a tree collision; Update applies one push-back and clears it.
    /// </summary>
    private bool carpzip;
    public bool sleep;
    /// <summary>
    /// as_1 and as_2 are the first two AudioSources; Au keeps at most one of them playing.
    /// </summary>
    private AudioSource as_1;
    private AudioSource as_2;
    private float c_au;
    private float t_au;
    /// <summary>
    /// Clip names set in Start; several of them name the same clip.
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
    /// Decided by Saldiri; while true, RotKontrol keeps facing Ana.yilannokta.
    /// </summary>
    private bool saldiri_b;
    /// <summary>
    /// Flinch flag, held for 0.7 s by Anim; it also forces mov_mode 3 in MovCtrl.
    /// </summary>
    private bool hit_b;
    /// <summary>
    /// True while Mov is closing in under mov_mode 3; it lowers the stop distance by 3.
    /// </summary>
    private bool ykn_b;
    private float saldiri_c;
    private float saldiri_t;
    private float hit_c;
    /// <summary>
    /// Which of the three bite variants (0 to 2) Anim plays next.
    /// </summary>
    private int saldiri_anim;
    /// <summary>
    /// Energy: Imp sets it to 1.0 and hits reduce it.
    /// </summary>
    private float eng;
    /// <summary>
    /// Copied into Ana.darbe_t whenever this instance starts a bite.
    /// </summary>
    private float anger;
    /// <summary>
    /// Chance used by Saldiri to start an attack; its complement is the chance to stop one.
    /// </summary>
    private float courage;
    /// <summary>
    /// Seconds since the death clip started; at 3 s Anim scores and calls Exp.
    /// </summary>
    private float olu_c;

    void Start()
    {
        expimp = false;

        // The first child Renderer is used for visibility tests and for the texture chosen in Imp.
        rende = gameObject.GetComponentInChildren<Renderer>();
        rb = (Rigidbody)gameObject.GetComponent("Rigidbody");
        // This mass only holds until Imp replaces it with twice the x scale.
        rb.mass = 100;
        cldr = gameObject.GetComponentInChildren<Collider>();

        pos = transform.position;
        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
        // Indexes 0 and 1 are read directly, so fewer than two AudioSources throws here.
        as_1 = audios[0];
        as_2 = audios[1];

        an0 = "idle1";
        an1 = "idle2";
        // an2 names the same clip as an1, so the 0.5 speed set for an2 below overrides the 0.9 set
        // for an1 and the clip plays at half speed.
        an2 = an1;
        an3 = "run";
        an4 = "death";
        an5 = "death";
        an6 = "bite";
        an7 = "bite";
        an8 = "bite";
        an9 = "death";

        GetComponent<Animation>()[an0].speed = 0.9f;
        GetComponent<Animation>()[an1].speed = 0.9f;
        GetComponent<Animation>()[an2].speed = 0.5f;
        // Anim overwrites this speed with 0.133 × hiz each time the run clip is started.
        GetComponent<Animation>()[an3].speed = 1f;
        GetComponent<Animation>()[an4].speed = 0.5f;
        GetComponent<Animation>()[an5].speed = 0.5f;
        GetComponent<Animation>()[an6].speed = 1f;
        GetComponent<Animation>()[an7].speed = 1f;
        GetComponent<Animation>()[an8].speed = 1f;
        GetComponent<Animation>()[an9].speed = 0.5f;
    }
    private void Update()
    {
        // Nothing runs until Ana.game_b is set and Imp has switched this instance on; Exp clears
        // expimp, so a parked instance stops here.
        if (!Ana.game_b)
        {
            return;
        }
        if (!expimp)
        {
            return;
        }
        // EngBar and Radar run before the freeze test, so a frozen instance still reports its
        // distance to Ana.rn.
        EngBar();

        Radar();

        if (don_b)
        {
            // A frozen instance wakes only when seen again or once mode is 0, so the death
            // sequence still runs off-screen; otherwise the rest of the frame is skipped.
            if (rende.isVisible || mode == 0)
            {
                DonCoz();
            }
            else
            {
                return;
            }
        }
        else
        {
            // Only a living instance that is off-screen can freeze.
            if (!rende.isVisible && mode != 0)
            {
                // Less than 0.7 above the terrain counts as grounded.
                if (transform.position.y - Ana.TerH(transform.position.x, transform.position.z) < 0.7f)
                {
                    if (mode_yilana == 0 || mode_yilana == 3)
                    {
                        // Setting the counter to 10 freezes a grounded instance in band 0 or 3 on
                        // this frame whenever Ana.donma_t is below 10; in bands 1 and 2 the
                        // counter only grows by frame time.
                        c_don = 10f;
                    }
                }
                else
                {
                    // The counter restarts while airborne, so the body is not frozen mid-fall.
                    c_don = 0f;
                }
                c_don += Time.deltaTime;
                if (c_don > Ana.donma_t)
                {
                    c_don = 0f;
                    Don();
                    return;
                }
            }
        }
        // Duzeltme runs even in mode 0, so tilt correction and velocity damping also act on the
        // dying body.
        Duzeltme();
        if (mode != 0)
        {
            // Yilana must come first, because IdleCtrl, RotKontrol, MovCtrl and Au read the
            // mode_yilana it sets this frame.
            Yilana();
            IdleCtrl();
            // IdleCtrl may have just switched to idle, which stops steering and movement on the
            // same frame.
            if (mode == 2)
            {
                // RotKontrol issues orders that Rot applies at once; MovCtrl picks the mov_mode
                // that Mov applies.
                RotKontrol();
                Rot();
                MovCtrl();
                Mov();
                // After a tree hit, the body gets one shove backward and up, both as a force and
                // by moving the transform 0.5 back and 0.3 up. Setting rot_t to rot_c + 0.3 brings
                // the next free turn within 0.3 s of RotSerbest time.
                if (carpzip)
                {
                    GetComponent<Rigidbody>().AddForce(Vector3.up * 30f + transform.TransformDirection(Vector3.back * 200f));
                    transform.position += transform.TransformDirection(Vector3.back * 0.5f);
                    transform.position += transform.TransformDirection(Vector3.up * 0.3f);
                    carpzip = false;
                    rot_t = rot_c + 0.3f;
                }
            }
        }
        // Anim and Au run in every mode, including 0.
        Anim();
        Au();
    }
    // ------------------------------ YILANA -----------------------------------------

    void Yilana()
    {

        // The distance is measured from a point 0.1 ahead of the pivot.
        Vector3 yilan_q = transform.position;
        yilan_q += transform.TransformDirection(Vector3.forward * (0.1f));

        float yilan_m = Vector3.Distance(yilan_q, Ana.yilannokta.transform.position);


        // Ana.enkuc_mes keeps the smallest distance reported by any instance; this only ever
        // lowers it.
        if (yilan_m < Ana.enkuc_mes)
        {
            Ana.enkuc_mes = yilan_m;
        }
        if (yilan_m < Ana.yakin_mesa)
        {
            // Inside Ana.yakin_mesa with no bite in progress, this instance becomes
            // Ana.saldiran_go. Leaving clears Ana.yakin_av_var only if this instance holds the
            // claim, so another instance's claim stays.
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

        // Bands are tested nearest first; distances between Ana.kova_mesa and Ana.uzak_mesa fall
        // to band 0. Zeroing bk_t ends any steering lock on the next RotKontrol call, so the
        // reaction is immediate.
        if (yilan_m < Ana.yakin_mesa)
        {
            mode_yilana = 1;
            bk_t = 0.0f;
        }
        else if (yilan_m < Ana.kova_mesa)
        {
            mode_yilana = 2;
        }
        else if (yilan_m > Ana.uzak_mesa)
        {
            mode_yilana = 3;
        }
        else
        {
            mode_yilana = 0;
        }
    }
    void Au()
    {
        // In mode 0 both sources are silenced every frame.
        if (mode == 0)
        {
            if (as_1.isPlaying) as_1.Stop();
            if (as_2.isPlaying) as_2.Stop();
            return;
        }

        // Volumes follow Ana.set_sound every frame, so a settings change applies to a clip already
        // playing.
        as_1.volume = 0.9f * Ana.set_sound;
        as_2.volume = 0.9f * Ana.set_sound;

        // The sound choice is remade only every t_au seconds; each case below draws the next
        // interval.
        c_au += Time.deltaTime;
        if (c_au > t_au)
        {
            c_au = 0;
            int sansla = 0;
            if (mode_yilana == 0)
            {
                sansla = 0;
            }
            else if (mode_yilana == 1)
            {
                sansla = 2;
            }
            else if (mode_yilana == 2)
            {
                sansla = 1;
            }
            else if (mode_yilana == 3)
            {
                sansla = 0;
            }
            // Any nonzero band result is replaced here by the outcome of Ana.Sans(0.5f), so the
            // band only decides between silence (bands 0 and 3) and sound.
            if (sansla != 0)
            {
                if (Ana.Sans(0.5f))
                {
                    sansla = 1;
                }
                else
                {
                    sansla = 2;
                }
            }
            // Each case stops the other source before starting its own, and Play is skipped when
            // the source already plays, so a running clip is not restarted. The next check comes
            // after 0.5–1 s of silence, 0.5–1.5 s for the first clip or 0.3–0.9 s for the second.
            switch (sansla)
            {
                case 0:
                    if (as_1.isPlaying) as_1.Stop();
                    if (as_2.isPlaying) as_2.Stop();
                    t_au = UnityEngine.Random.Range(0.5f, 1.0f);
                    break;
                case 1:
                    t_au = UnityEngine.Random.Range(0.5f, 1.5f);
                    if (as_2.isPlaying) as_2.Stop();
                    if (!as_1.isPlaying) as_1.Play();
                    break;
                case 2:
                    t_au = UnityEngine.Random.Range(0.3f, 0.9f);
                    if (as_1.isPlaying) as_1.Stop();
                    if (!as_2.isPlaying) as_2.Play();
                    break;
            }
        }

    }
    // ------------------------------ ROT -----------------------------------------

    private void RotKontrol()
    {
        // While the lock runs, no new steering is decided.
        if (bk)
        {
            bk_c += Time.deltaTime;
            if (bk_c > bk_t)
            {
                bk_c = 0;
                bk = false;
            }
            return;
        }
        if (mode == 1)
        {
            return;
        }
        bool sinir_disi = false;
        // The area is the square where both |x| and |z| stay within Ana.TH.
        if(Mathf.Abs(transform.position.x) > Ana.TH)
        {
            sinir_disi = true;
        }
        if(Mathf.Abs(transform.position.z) > Ana.TH)
        {
            sinir_disi = true;
        }
        if (sinir_disi)
        {
            // The next free turn waits until rot_c passes 3 s.
            rot_t = 3f;
            int sayac = 0;
            // The integer overload gives whole degrees from 10 to 319.
            float aci = UnityEngine.Random.Range(10, 320);
            Quaternion ilk_rot = transform.rotation;
            // tr is the same Transform, so the search below turns the object itself; the saved
            // rotation is restored before any turn is ordered.
            Transform tr = transform;
            tr.Rotate(0, aci, 0);
            
            // The probe looks LIM_SINIR ahead and turns 30° at a time, for at most 11 more tries,
            // until the point is back inside. Starting at 100°, it tries 100, 130 and so on up to
            // 430 (70°). If none is inside, the last heading is kept.
            do
            {
                Vector3 q = transform.position + tr.TransformDirection(Vector3.forward * LIM_SINIR);
                if (Mathf.Abs(q.z) > Ana.TH || Mathf.Abs(q.x) > Ana.TH)
                {
                    if (sayac < 11)
                    {
                        tr.Rotate(0, 30, 0);
                        ++sayac;
                        continue;
                    }
                }
                break;
            }
            while (true);

            // RotEmirVerEuler turns this absolute yaw into a turn relative to the restored
            // rotation: 0.9 s to turn, 2 s locked.
            float hedef_y = tr.rotation.eulerAngles.y;
            transform.rotation = ilk_rot;
            RotEmirVerEuler(hedef_y, 0.9f);
            bk = true;
            bk_c = 0;
            bk_t = 2.0f;
            return;
        }

        // Water ahead means the terrain LIM_SU in front lies below Ana.su_y.
        Vector3 duz = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
        float yg_duz = Ana.TerHLimitsiz(duz.x, duz.z);
        bool su_onde = false;
        if (yg_duz < Ana.su_y)
        {
            su_onde = true;
        }
        bool yilan_yakin=false;
        if (mode_yilana == 1 || mode_yilana == 2)
        {
            yilan_yakin = true;
        }
        // During an attack, closeness is ignored: a collision then gets the plain turn-around, and
        // without one the attack branch below takes over.
        if (saldiri_b)
        {
            yilan_yakin = false;
        }
        if (!su_onde)
        {
            // A collision with nothing near gives a reversal of 150–210° relative to the current
            // heading, over 0.3 s with a 1 s lock.
            if (!yilan_yakin && carpma)
            {
                carpma = false;
                float aci = UnityEngine.Random.Range(150f, 210f);
                RotEmirVerSagaSola(aci, 0.3f);
                bk = true;
                bk_c = 0;
                bk_t = 1.0f;
                return;
            }
            // A collision with something near picks a heading that lies in two windows: one around
            // yon_y and one in its own rear arc.
            if (yilan_yakin && carpma)
            {
                carpma = false;
                // The first window is 75° either side of yon_y, which is built from its own yaw
                // and Ana.aaaaBas's yaw. If yon_y comes out as 180, the window is 105 to 255.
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
                // The second window is its own yaw +100 to +260, the rear 160° arc.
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

                // The overlap is the larger minimum and the smaller maximum, compared as plain
                // numbers. When they do not overlap that way, a heading is drawn from the rear
                // window alone. Own yaw 0 with yon_y 180 gives 105 to 255.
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
                float ac;
                if (ortak_min < ortak_max)
                {
                    ac = UnityEngine.Random.Range(ortak_min, ortak_max);
                }
                else
                {
                    ac = UnityEngine.Random.Range(geri_min, geri_max);
                }


                // The chosen value is an absolute yaw: 0.9 s to turn, 1 s locked.
                RotEmirVerEuler(ac, 0.9f);
                bk = true;
                bk_c = 0;
                bk_t = 1.0f;
                return;
            }
            else
            {
                // Saldiri updates saldiri_b before the test below reads it.
                Saldiri();


                if (saldiri_b)
                {
                    // Aim at Ana.yilannokta; the short 0.45 s lock refreshes the aim about twice a
                    // second while the 0.4 s turn runs.
                    Vector3 li = Ana.yilannokta.transform.position;
                    li += Ana.yilannokta.transform.TransformDirection(Vector3.forward * (0.0f));
                    Vector3 curp = transform.position;
                    curp += transform.TransformDirection(Vector3.forward * (0.0f));
                    Quaternion gitek = Quaternion.LookRotation(li - curp);

                    RotEmirVerQuad(gitek, 0.4f);
                    bk = true;
                    bk_c = 0;
                    bk_t = 0.45f;
                    return;
                }
                if (yilan_yakin)
                {
                    // If a 0.2 step forward brings it closer to Ana.aaaaBas, it turns to
                    // Ana.aaaaBas's own yaw plus up to 75° either way (the int range gives -75 to
                    // 74). Otherwise it is already moving away and free turning continues.
                    Vector3 d = transform.position + transform.TransformDirection(Vector3.forward *(0.2f));
                    if(Vector3.Distance(d, Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position, Ana.aaaaBas.transform.position))
                    {
                        float zorla;
                        float aci;
                        aci = Ana.aaaaBas.transform.rotation.eulerAngles.y;
                        zorla = UnityEngine.Random.Range(-75, 75);
                        aci += zorla;
                        RotEmirVerEuler(aci, 0.9f);
                        bk = true;
                        bk_c = 0;
                        bk_t = 1.2f;
                    }
                    else
                    {
                        RotSerbest();
                    }
                    return;

                    
                }


                Vector3 pos = transform.position;
                Vector3 dir = transform.TransformDirection(Vector3.forward * 1);
                Ray ray = new Ray(pos, dir);

                Debug.DrawRay(pos, dir);
                RaycastHit rch_v;
                // Padding the name with five characters lets Substring(0, 4) work on short names.
                // A collider whose name starts with "agac" within AGAC_MESAFE brings a 10–30° turn
                // over 0.3 s with a 0.35 s lock.
                if (Physics.Raycast(ray, out rch_v, AGAC_MESAFE))
                {
                    string ark = rch_v.collider.name + "12345";
                    if (ark.Substring(0, 4) == "agac")
                    {
                        float zorla = UnityEngine.Random.Range(10f, 30f);
                        RotEmirVerSagaSola(zorla, 0.3f);
                        bk = true;
                        bk_c = 0;
                        bk_t = 0.35f;
                        return;
                    }
                }
                // With nothing in the way, control passes to free turning.
                RotSerbest();
                return;
            }
        }
        // Water ahead: rot_t is multiplied by 5 to delay the next free turn. The same 30° search
        // as at the edge then runs, probing at LIM_SU_RED and treating ground up to 0.1 above
        // Ana.su_y as water. The turn takes 0.3 s with a 2 s lock.
        rot_t *= 5f;
        int sayac2 = 0;
        float aci2 = UnityEngine.Random.Range(10, 320);
        Quaternion ilk_rot2 = transform.rotation;
        Transform tr2 = transform;
        tr2.Rotate(0, aci2, 0);

        do
        {
            Vector3 q = transform.position + tr2.TransformDirection(Vector3.forward * LIM_SU_RED);
            float yg = Ana.TerHLimitsiz(q.x, q.z);
            if (yg < Ana.su_y + 0.1f && sayac2 < 11)
            {
                tr2.Rotate(0, 30, 0);
                ++sayac2;
                continue;
            }
            break;
        }
        while (true);

        float hedef_y2 = tr2.rotation.eulerAngles.y;
        transform.rotation = ilk_rot2;
        RotEmirVerEuler(hedef_y2, 0.3f);
        bk = true;
        bk_c = 0;
        bk_t = 2.0f;

    }
    private void RotSerbest()
    {
        // When the timer fires, it draws the next wait and issues a relative turn. With Imp's
        // values, the duration is 0.1 + 1.9 × (1 − oran) seconds, so oran 0.5 gives 1.05 s.
        rot_c += Time.deltaTime;
        if (rot_c > rot_t)
        {
            rot_c = 0;
            rot_t = UnityEngine.Random.Range(rot_min_t, rot_max_t);
            float aci, sertlik;

            sertlik = roty_sertlik * 10f;

            float y = UnityEngine.Random.Range(roty_genis_min, roty_genis_max);
            // The width comes from roty_genis_min to roty_genis_max, and its sign flips when
            // Ana.Sans(rot_denge_o) returns true.
            if (Ana.Sans(rot_denge_o))
            {
                y = y * (-1);
            }

            aci = y;

            RotEmirVerSagaSola(aci, sertlik);

        }
    }
    void RotEmirVerSagaSola(float y, float t)
    {
        // y is already relative to the current heading. Every RotEmirVer clears rot_sureci_b, so a
        // turn in progress is dropped and Rot starts the new order from zero.
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }
    void RotEmirVerQuad(Quaternion q, float t)
    {
        rot_sureci_b = false;
        // The turn is the target rotation's yaw minus the current yaw.
        rot_nihai_y = Ana.Aci180(q.eulerAngles.y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }
    void RotEmirVerEuler(float y, float t)
    {
        rot_sureci_b = false;
        // y is an absolute yaw, converted here into a turn from the current heading.
        rot_nihai_y = Ana.Aci180(y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    private void Rot()
    {
        // A pending order starts here with nothing yet applied.
        if (!rot_sureci_b && rot_emir_b)
        {
            rot_emir_b = false;
            rot_sureci_b = true;
            rot_top_y = 0;
        }
        if (rot_sureci_b)
        {
            // The step is constant, so the whole turn takes rot_hedef_t seconds. At 60 fps, 90°
            // over 0.3 s is 5° a frame, done in 18 frames.
            rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t;

            float x0 = Mathf.Abs(rot_nihai_y) - Mathf.Abs(rot_top_y);
            // The last step is cut to what remains, so the total never passes rot_nihai_y.
            if (x0 < Mathf.Abs(rot_dy))
            {
                rot_dy = Mathf.Sign(rot_dy) * x0;
                rot_sureci_b = false;
            }
            // Only yaw changes; pitch and roll are carried over from the current Euler angles.
            float o = transform.rotation.eulerAngles.y;
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, o + rot_dy, transform.rotation.eulerAngles.z);
            rot_top_y += rot_dy;

        }

    }
    private void IdleCtrl()
    {
        // While idle, band 1 or 2 sends it straight back to moving.
        if (mode == 1)
        {
            if(mode_yilana == 1 || mode_yilana == 2)
            {
                mode = 2;
            }
            else
            {
                idle_c += Time.deltaTime;
                if (idle_c > idle_t)
                {
                    // When the idle wait expires, san goes to Ana.Sans and a false result ends
                    // idling. A far instance (band 3) uses 0.3 instead of idle_o.
                    float san = idle_o;
                    if (mode_yilana == 3)
                    {
                        san = 0.3f;
                    }
                    idle_c = 0;
                    idle_t = UnityEngine.Random.Range(idle_min_t, idle_max_t);
                    if (!Ana.Sans(san))
                    {
                        mode = 2;
                    }

                }
                else
                {
                    // Until the idle wait expires, the run timer below does not advance.
                    return;
                }
            }

        }
        // Every hiz_t seconds of running it drops to idle, except in band 1 or 2.
        hiz_c += Time.deltaTime;
        if (hiz_c > hiz_t)
        {
            hiz_c = 0;
            hiz_t = UnityEngine.Random.Range(hiz_min_t, hiz_max_t);

            float san = idle_o;
            if (mode_yilana == 3)
            {
                san = 0.3f;
            }
            else if (mode_yilana == 1 || mode_yilana == 2)
            {
                return;
            }
            mode = 1;
        }

    }

    void MovCtrl()
    {
        // A flinching instance uses the approach mode.
        if (hit_b)
        {
            mov_mode = 3;
            return;
        }

        mov_mode = 0;

        // If the point LIM_SU ahead is past Ana.THLIM, it stands still and cuts the lock to 0.1 s,
        // so RotKontrol soon steers back.
        Vector3 duz = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
        if (Mathf.Abs(duz.x) > Ana.THLIM || Mathf.Abs(duz.z) > Ana.THLIM)
        {
            mov_mode = 2;
            bk_t = 0.1f;
            return;
        }
        
        // Very close and attacking: approach.
        if (mode_yilana == 1 && saldiri_b)
        {
            mov_mode = 3;
            return;
        }
        // While any bite is in progress, full speed is kept and the checks below are skipped.
        if (Ana.saldiri_var_b)
        {
            return;
        }
        // In band 1, if 13.5 units ahead is nearer to Ana.aaaaBas than now, it stops instead of
        // running in.
        if (mode_yilana == 1 || mode_yilana == 1)
        {
            float simdiki = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
            duz = transform.position + transform.TransformDirection(Vector3.forward * 13.5f);
            float rota_lim = Vector3.Distance(Ana.aaaaBas.transform.position, duz);
            if (rota_lim < simdiki)
            {
                mov_mode = 2;
                return;
            }
        }


        // Reached only when no earlier case returned: 0.5 s of slowed walking after a collision.
        if (yavaslatma_b)
        {
            mov_mode = 1;
            yavaslatma_c += Time.deltaTime;
            if (yavaslatma_c > 0.5f)
            {
                yavaslatma_b = false;
                yavaslatma_c = 0;
            }
        }
    }
    private void Mov()
    {
        switch (mov_mode)
        {
            // Mode 0 walks at hiz, mode 1 at hiz_sinirli, mode 2 stands, and mode 3 approaches.
            case 0:
                Vector3 yeni_dusuk = transform.position + transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
                transform.position = yeni_dusuk;
                break;
            case 1:
                Vector3 yeni_dusuk_yavas = transform.position + transform.TransformDirection(Vector3.forward * hiz_sinirli * Time.deltaTime);
                transform.position = yeni_dusuk_yavas;
                break;
            case 2:
                break;
            case 3:
                // Hysteresis: if Ana.LIM_SALDIRI_MES were 8, it starts closing in beyond 8, keeps
                // going until within 5, then waits until the distance exceeds 8 again.
                float mes = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
                float lim = Ana.LIM_SALDIRI_MES;
                if (ykn_b)
                {
                    lim = lim - 3;
                }
                if (mes > lim)
                {
                    // It holds still while it owns the attack and Ana.darbe_c is below 0.35.
                    if (Ana.saldiri_var_b && Ana.saldiran_go == gameObject && Ana.darbe_c < 0.35f)
                    {
                        break;
                    }
                    yeni_dusuk = transform.position + transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
                    transform.position = yeni_dusuk;
                    ykn_b = true;
                }
                else
                {
                    ykn_b = false;
                }
                break;
        }
    }
    void Radar()
    {
        // Ana.rn is kept as 10 entries ordered by rising mes. This distance is inserted before the
        // first farther entry, and index 10 is then dropped. The list must already hold 10
        // entries.
        float mes = Vector3.Distance(transform.position, Ana.aaaa.transform.position);

        radarnesne rn = new radarnesne();
        for (int i = 0; i < 10; ++i)
        {
            if (Ana.rn[i].mes > mes)
            {
                rn.tur = 0;
                rn.mes = mes;
                rn.pos = transform.position;
                Ana.rn.Insert(i, rn);
                Ana.rn.RemoveAt(10);
                break;
            }
        }

    }
    void Don()
    {
        // Gravity off, velocities zeroed and the body put to sleep, so an unseen instance costs
        // little physics.
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().Sleep();
        don_b = true;
    }
    void DonCoz()
    {
        // Only gravity is restored; the velocities stay zero as Don left them.
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        don_b = false;
    }
    void Saldiri()
    {
        // In band 1 an attack is forced on.
        if (mode_yilana == 1)
        {
            saldiri_b = true;
            return;
        }
        // In range, the timer runs, but no decision is made while any bite is in progress.
        if (MesafeLim())
        {
            saldiri_c += Time.deltaTime;
            if (Ana.saldiri_var_b)
            {
                return;
            }
            if (saldiri_c > saldiri_t)
            {
                saldiri_c = 0;
                // The integer overload gives 2, 3 or 4 seconds until the next decision.
                saldiri_t = UnityEngine.Random.Range(2, 5);
                if (saldiri_b)
                {
                    // An attack stops with the chance 1 − courage and starts with the chance
                    // courage.
                    float of = 1.0f - courage;
                    if (Ana.Sans(of))
                    {
                        saldiri_b = false;
                    }
                }
                else
                {
                    float o = courage;
                    if (Ana.Sans(o))
                    {
                        saldiri_b = true;
                    }
                }
            }
        }
        else
        {
            // Out of range, the attack ends; saldiri_t of 1 puts the first decision 1 s after
            // coming back into range.
            saldiri_b = false;
            saldiri_c = 0;
            saldiri_t = 1;
        }

    }
    bool MesafeLim()
    {
        float mes = Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
        // In range means within 20% of Ana.uzak_mesa from Ana.aaaaBas; 50 would give 10.
        float mes_lim = Ana.uzak_mesa * 0.20f;
        if (mes < mes_lim)
        {
            return true;
        }
        return false;
    }
    float MesafeKac()
    {
        float mes = Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
        return mes;
    }
    void EngBar()
    {
        // Works only for a visible instance in band 1 or 2.
        if (!rende.isVisible)
        {
            return;
        }
        if (mode_yilana == 3 || mode_yilana == 0)
        {
            return;
        }
        Vector3 pos = transform.position + transform.TransformDirection(Vector3.up * 4.0f);
        
        Vector2 vpos = Ana.play_cam.WorldToViewportPoint(pos);
        float inid = Screen.height;
        float inis = Screen.width;
        float inioran = inid / inis;
        float gamid = 720;
        float gamis = 1280;
        float gamioran = gamid / gamis;
        // The reference size keeps 1280×720 on the narrow side. 1920×1080 gives 1280×720; 1024×768
        // (ratio 0.75) gives 720 × 0.75 / 0.5625 = 960 high by 1280 wide.
        if (inioran <= gamioran)
        {
            inis = 1280 * (gamioran / inioran);
            inid = 720;
        }
        else
        {
            inid = 720 * (1 / (gamioran / inioran));
            inis = 1280;
        }

        // The viewport point is scaled to that size, with its origin moved to the centre.
        vpos.x *= inis;
        vpos.x -= inis / 2;
        vpos.y *= inid;
        vpos.y -= inid / 2;

    }
    void Anim()
    {
        // A hit plays the death clip as a 0.7 s flinch and overrides every other clip.
        if (hit_b)
        {
            hit_c += Time.deltaTime;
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
                olu_c = 0;
            }
            else
            {
                // The death clip is held near its end by pinning normalizedTime at 0.86.
                if (GetComponent<Animation>()[an4].normalizedTime > 0.85f)
                {
                    GetComponent<Animation>()[an4].normalizedTime = 0.86f;
                }
            }
            olu_c += Time.deltaTime;
            // After 3 s it scores 100 and counts toward Ana.gorev_h, which may finish the level.
            // Exp then clears expimp, so Update, and with it this scoring, does not run again.
            if (olu_c > 3)
            {
                Ana.PuanAdd(100);
                ++Ana.gorev_c;
                if (Ana.gorev_c >= Ana.gorev_h)
                {
                    Ana.LevelOk();
                }
                Exp();
            }
        }
        else if (mode == 2) //run
        {
            if (mov_mode == 0)
            {
                if (!GetComponent<Animation>().IsPlaying(an3))
                {
                    // The speed is set only when the clip starts; hiz 7.5 gives about 1.0.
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
                // Standing still: the slow clip while turning, otherwise idle.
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
                // While closing in, the run clip plays.
                if (ykn_b)
                {
                    if (!GetComponent<Animation>().IsPlaying(an3))
                    {
                        GetComponent<Animation>().CrossFade(an3, 0.05f);
                    }
                    return;
                }
                // A bite starts only when no bite is in progress anywhere. It claims the attack
                // and fills Ana.darbe_*: the duration is anger and the force is 150 forward, left
                // or right in local space, depending on the variant.
                switch (saldiri_anim)
                {
                    case 0:
                        if (!GetComponent<Animation>().IsPlaying(an6))
                        {
                            if (!Ana.saldiri_var_b)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0.0f;
                                Ana.darbe_t = anger;
                                Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection(Vector3.forward * 150);
                                GetComponent<Animation>().CrossFade(an6, 0.1f);
                            }
                        }
                        else
                        {
                            // Past 85% the bite stops and idle resumes. The int RandomRange picks
                            // the next variant from 0, 1 and 2.
                            if (GetComponent<Animation>()[an6].normalizedTime > 0.85f)
                            {
                                GetComponent<Animation>().Stop(an6);
                                if (!GetComponent<Animation>().IsPlaying(an1))
                                {
                                    GetComponent<Animation>().CrossFade(an1, 0.05f);
                                }
                                saldiri_anim = UnityEngine.Random.RandomRange(0, 3);
                            }
                        }
                        break;
                    case 1:
                        if (!GetComponent<Animation>().IsPlaying(an7))
                        {
                            if (!Ana.saldiri_var_b)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0.0f;
                                Ana.darbe_t = anger;
                                Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection(Vector3.left * 150);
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
                                saldiri_anim = UnityEngine.Random.RandomRange(0, 3);
                            }
                        }
                        break;
                    case 2:
                        if (!GetComponent<Animation>().IsPlaying(an8))
                        {
                            if (!Ana.saldiri_var_b)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0.0f;
                                Ana.darbe_t = anger;
                                Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection(Vector3.right * 150);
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
                                saldiri_anim = UnityEngine.Random.RandomRange(0, 3);
                            }
                        }
                        break;
                }
            }
        }
        else if (mode == 1)
        {
            // Idle: the slow clip while turning. Ana.Sans(0.3f) is rolled every frame but only
            // acted on when no idle clip is playing, so a running idle clip is never cut.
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
    void Duzeltme()
    {
        // Signed pitch and roll in degrees.
        float x = Ana.Aci180(transform.rotation.eulerAngles.x);
        float z = Ana.Aci180(transform.rotation.eulerAngles.z);

        float a, b;

        a = 45;
        b = 1;
        float c = 74;

        // x is read once, so both limits can act in one frame. Pitch 80 gets −1 and −74, ending at
        // 5; roll 65 gets −1 and −60, ending at 4.
        if (x > a)
        {
            transform.Rotate(-b, 0, 0);
        }
        if (x < -a)
        {
            transform.Rotate(-(-b / 1.0f), 0, 0);
        }
        if (x > c)
        {
            transform.Rotate(-c, 0, 0);
        }
        if (x < -c)
        {
            transform.Rotate(-(-c / 1.0f), 0, 0);
        }
        a = 45;
        b = 1;
        c = 60;
        if (z > a)
        {
            transform.Rotate(0, 0, -b);
        }
        if (z < -a)
        {
            transform.Rotate(0, 0, -(-b));
        }
        if (z > c)
        {
            transform.Rotate(0, 0, -c);
        }
        if (z < -c)
        {
            transform.Rotate(0, 0, -(-c));
        }


        // The damping factors apply per frame. When falling, the vertical speed is multiplied by
        // 0.998 and then by 1.4, about 1.397 a frame, so a fall speeds up quickly; the horizontal
        // speed gets 0.987 × 0.97.
        GetComponent<Rigidbody>().angularVelocity *= 0.9f;
        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.987f, GetComponent<Rigidbody>().velocity.y * 0.998f, GetComponent<Rigidbody>().velocity.z * 0.987f);
        if (GetComponent<Rigidbody>().velocity.y < 0)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.97f, GetComponent<Rigidbody>().velocity.y * 1.4f, GetComponent<Rigidbody>().velocity.z * 0.97f);
        }

    }
    private void OnCollisionEnter(Collision co)
    {
        // Colliders whose names start with 'T' are ignored.
        if (co.collider.name[0] == 'T')
        {
            return;
        }
        // The padding allows Substring(0, 4); "kaya" and "agac" prefixes set carpma, and "agac"
        // also sets the push-back.
        string ark = co.collider.name + "12345";
        char p = ark[4];
        ark = ark.Substring(0, 4);
        if (ark == "kaya")
        {
            carpma = true;
        }
        else if (ark == "agac")
        {
            carpma = true;
            carpzip = true;
        }
        
        // The four-character prefix is cut to two, so names starting with "av" bring a slow-down;
        // so does any collision while carpma is set.
        ark = ark.Substring(0, 2);
        if (ark == "av")
        {
            yavaslatma_b = true;
        }
        if (carpma)
        {
            yavaslatma_b = true;
        }
    }
    private void OnTriggerEnter(Collider co)
    {
        // The padding lets Substring(0, 5) work; trigger names starting with "arrow" count as an
        // arrow hit.
        string ark = co.name+"abcde";
        ark = ark.Substring(0, 5);
        if(ark == "arrow")
        {
            Vuruldun();
        }
    }
    private void HitFromAAAA(float hitpower)
    {
        Debug.Log("opo");
        if (mode == 0)
        {
            return;
        }
        // Any hit while alive scores 10. Reaching zero clamps eng, switches to mode 0 and adds 5
        // to Ana.select_gold; otherwise it flinches. From 1.0, hits of 0.4 leave 0.6, then 0.2,
        // and the third kills.
        eng -= hitpower;

        if (mode != 0)
        {
            Ana.PuanAdd(10);
        }
        if (eng <= 0)
        {
            eng = 0;
            mode = 0;
            Ana.select_gold += 5;
        }
        if (mode != 0)
        {
            hit_b = true;
            hit_c = 0;
        }
    }
    public void Vuruldun()
    {
        if (mode == 0)
        {
            return;
        }
        // Starting from Imp's 1.0, one arrow gives −0.6, so any arrow kills an instance that has
        // not lost energy in other ways.
        eng = eng - 1.6f;
        // Speeds up to hiz_max + 4, and restarting hiz_c puts off the next idle pause.
        hiz = hiz_max + 4f;
        hiz_c = 0f;

        Ana.PuanAdd((uint)(10 + Ana.vurus_puan));
        if (eng <= 0)
        {
            eng = 0;
            mode = 0;
        }
        if (mode != 0)
        {
            hit_b = true;
            hit_c = 0;
        }
    }

    GameObject meco_go;
    void Meco(GameObject go)
    {
        // Stores the object that receives the "Exp" and "Imp" messages.
        meco_go = go;
    }
    void Exp()
    {
        // Parks the instance: its clips are stopped, it is moved to y 1234567, and its collider,
        // gravity and motion are switched off. Clearing expimp stops Update until the next Imp.
        meco_go.SendMessage("Exp");
        expimp = false;
        GetComponent<Animation>().Stop();
        gameObject.transform.position = new Vector3(0.0f, 1234567.0f, 0.0f);
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        cldr.enabled = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().Sleep();
    }
    private void Imp(uint renk_zorluk)
    {
        meco_go.SendMessage("Imp");
        // The argument packs level × 1000 + index; 2015 gives level 2, index 15.
        uint level = renk_zorluk / 1000;
        uint index = renk_zorluk % 1000;

        eng = 1.0f;
        rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
        cldr.enabled = true;
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        // Turns Update on and clears the collision and freeze flags, so nothing from the previous
        // life carries over.
        expimp = true;
        carpma = false;
        don_b = false;
        mode = 2;
        hiz_sinirli = 1.0f;
        mov_mode = 0;
        idle_o = 0.8f;
        idle_min_t = 0.5f;
        idle_max_t = 2f;
        float ham;
        float oran;

        // carpan scales each table factor by the manual difficulty, and every product is clamped to 1.
        // With man_zorluk 0.5 and hiz_p 0.5, carpan is 1 and oran is 0.5, so hiz_min_t = 1.5 s and
        // hiz_max_t = 6 s.
        float carpan = Ana.man_zorluk + 0.5f;

        ham = Ana.levs[level].avlar[index].hiz_p;
        oran = carpan * ham;
        if (oran > 1)
        {
            oran = 1;
        }
        hiz_min_t = 0.5f + 2.0f * (1.0f - oran);
        hiz_max_t = hiz_min_t * 4.0f;
        // The first idle check comes after 1 s.
        hiz_t = 1.0f;

        ham = Ana.levs[level].avlar[index].hiz_v;
        oran = carpan * ham;
        if (oran > 1)
        {
            oran = 1;
        }
        // With oran = 1 and speedrun 1, hiz_min is 1.1 and hiz_max is 1.65. Higher difficulty gives a
        // faster walk.
        hiz_min = (0.4f + 0.7f * oran) * Ana.speedrun;
        hiz_max = hiz_min * 1.5f;
        // Walking starts at Ana.speedrun; Vuruldun later raises it to hiz_max + 4.
        hiz = Ana.speedrun;

        ham = Ana.levs[level].avlar[index].rot_p;
        oran = carpan * ham;
        if (oran > 1)
        {
            oran = 1;
        }
        // Higher rot_p shortens the wait between random turns: oran = 0 gives 1.7 to 5.1 s, and oran = 1
        // gives 0.1 to 0.3 s.
        rot_min_t = 0.1f + 1.6f * (1.0f - oran);
        rot_max_t = rot_min_t * 3f;
        // The first free turn comes after 1 s.
        rot_t = 1f;

        ham = Ana.levs[level].avlar[index].rot_t;
        oran = carpan * ham;
        if (oran > 1)
        {
            oran = 1;
        }
        // The result spans 0.01 to 0.2; RotSerbest multiplies it by 10 to get seconds.
        roty_sertlik = 0.1f + 1.9f * (1.0f - oran);
        roty_sertlik *= 0.1f;
        ham = Ana.levs[level].avlar[index].rot_y;
        oran = carpan * ham;
        if (oran > 1)
        {
            oran = 1;
        }
        // Random turn width runs from 5 to 20 degrees at oran = 0, and from 22 to 88 degrees at oran =
        // 1.
        roty_genis_min = 5f + 17f * oran;
        roty_genis_max = roty_genis_min * 4f;

        ham = Ana.levs[level].avlar[index].rot_o;
        // Not scaled by carpan: rot_o 0 gives 0.9 and rot_o 1 gives 0.1.
        rot_denge_o = 0.1f + 0.8f * (1.0f - ham);

        // Facing starts at yaw 0.
        transform.rotation = Quaternion.Euler(Vector3.zero);


        // A downward speed of 20 settles the body onto the ground quickly.
        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, -20, GetComponent<Rigidbody>().velocity.z);

        // ekA 1 gives 0.7 and ekA 0 gives 2.7, later used as Ana.darbe_t.
        anger = 0.7f + (1f-Ana.levs[level].avlar[index].ekA) * 2f;
        courage = Ana.levs[level].avlar[index].ekB;

        // Replaces the mass of 100 set in Start.
        rb.mass = 2f * transform.lossyScale.x;
    }
}
