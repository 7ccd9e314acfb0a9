/*
 * Runs one flying duck target: each frame while the game runs and the duck is active, it reports
 * its distance to the radar list, sorts its distance from Ana.aaaaBas into a band, steers by
 * queuing turn orders that Rot spreads over time, moves forward at a speed re-rolled on a timer,
 * and plays animation and sound. Collisions set flags that RotKontrol and MovCtrl read on later
 * frames, or call Vuruldun, which sets mode to 0. Five seconds after that, Anim awards the score
 * and Exp parks the duck. Imp loads tuning values from Ana.levs and reactivates it. Off-screen
 * ducks are frozen by Don and released by DonCoz.
 */
using UnityEngine;
using UnityEngine.UI;

public class duck_sc : MonoBehaviour
{
    /// <summary>
    /// rot_emir_b marks a turn order queued by a RotEmirVer method; Rot turns it into rot_sureci_b,
    /// which stays true while that turn is being applied.
    /// </summary>
    private bool rot_sureci_b;
    private bool rot_emir_b;
    private float x_max;
    private float x_min;
    private float y_max;
    private float y_min;
    private float z_max;
    private float z_min;
    /// <summary>
    /// Total pitch and yaw change, in degrees, of the current order; Rot adds to rot_top_x and
    /// rot_top_y until their sizes reach these.
    /// </summary>
    private float rot_nihai_x;
    private float rot_nihai_y;
    private float rot_hedef_t;
    private float rot_dx;
    private float rot_dy;
    private float rot_top_x;
    private float rot_top_y;
    /// <summary>
    /// Set by MovCtrl every frame: 0 normal speed, 1 slowed to hiz_sinirli, 2 no forward motion.
    /// </summary>
    private int mov_mode;
    private float idle_o;
    private float idle_min_t;
    private float idle_max_t;
    private float idle_t;
    private float idle_c;
    public float hiz;
    public float hiz_c;
    public float hiz_t;
    public float hiz_min;
    public float hiz_max;
    public float hiz_min_t;
    public float hiz_max_t;
    public float hiz_sinirli;
    public float rot_t;
    public float rot_c;
    public float rot_min_t;
    public float rot_max_t;
    public float rot_denge_o;
    public float roty_sertlik;
    public float roty_genis_min;
    public float roty_genis_max;
    public float rot_genis_min;
    public float rot_genis_max;

    private Renderer rende;
    public bool expimp;

    /// <summary>
    /// While bk is true, RotKontrol orders no new turn until bk_c passes bk_t, so the turn just
    /// ordered can run.
    /// </summary>
    private float bk_c;
    private float bk_t;
    private bool bk;
    public Rigidbody rb;
    public Texture[] tx;
    private Collider cldr;
    private Collider ates_col;

    //YÖNLENDİRME KARARI
    private const float LIM_SU = 9f;
    private const float LIM_SU_RED = 6f;
    private const float LIM_KARADAN = 3f;
    /// <summary>
    /// Band set by Yilana: 1 nearest, 2 next, 3 far, 0 in between.
    /// </summary>
    int mode_yilana;
    private Vector3 pos;
    private bool don_b;
    /// <summary>
    /// Imp sets 2 for a living, flying duck and Vuruldun sets 0 after a hit; steering and movement
    /// run only in mode 2.
    /// </summary>
    private int mode;
    private bool carpma;
    private float c_don;
    private bool yavaslatma_b;
    private float yavaslatma_c;
    private Vector3 sonkara_pos;
    private bool denizde;
    private float rotself_c;
    private float rotself_t;
    private float rotself_z;
    private float rotself_dz;

    public float rot_hiz;
    public float animmovehiz;
    public int mod;
    public int rot_cy;
    public float c;
    public float rot_i;
    public float rot_iy;
    public bool rot_yon;
    private Quaternion q;
    private float t_x;
    private float t_y;
    private float t_z;
    private float c_x;
    private float c_y;
    private float c_z;
    private float ax;
    private float ay;
    private float az;
    private float vv;
    private float px;
    private float py;
    private float pz;
    private float lx;
    private float ly;
    private float lz;
    private float cl_x;
    private float cl_y;
    private float cl_z;

    private bool carptidon_b;
    private bool beyaz_b;
    private float zor_x;

    /// <summary>
    /// Set by OnCollisionEnter for a bump; Update pushes the duck back and up once, then clears it.
    /// </summary>
    private bool carpzip;
    //AUDIO
    private AudioSource as_1;
    private AudioSource as_2;
    private AudioSource as_3;
    private float c_au;
    private float t_au;
    private float c_dead;
    /// <summary>
    /// Seconds since the hit, counted by Anim; past 5 the duck is scored and removed.
    /// </summary>
    private float olu_c;
    /// <summary>
    /// Animation clip names; an2 is given the same clip as an1.
    /// </summary>
    private string an0;
    private string an1;
    private string an2;
    private string an3;
    private string an4;
    private ParticleSystem alev_ps;
    private ParticleSystem patla_ps;

    void Start()
    {
        // The duck stays inactive, and Update does nothing, until Imp sets expimp.
        expimp = false;
        rende = gameObject.GetComponentInChildren<Renderer>();
        rb = gameObject.GetComponent("Rigidbody") as Rigidbody;
        rb.mass = 10;
        cldr = gameObject.GetComponentInChildren<Collider>();
        pos = transform.position;
        denizde = false;
        an0 = "inAirDeath";
        an1 = "fly";
        an2 = an1;
        an3 = "groundedDeath";
        an4 = "swim";

        // Needs at least two ParticleSystem children and two AudioSource components, or indexing
        // throws here.
        var pss = gameObject.GetComponentsInChildren<ParticleSystem>();
        alev_ps = pss[0];
        patla_ps = pss[1];

        var ass = gameObject.GetComponents<AudioSource>();
        as_1 = ass[0];
        as_2 = ass[1];
    }

    void Update()
    {
        // Nothing runs while Ana.game_b is false or the duck is inactive.
        if (!Ana.game_b) return;
        if (!expimp) return;
        Radar();
        // A frozen duck is released once visible. A living frozen duck then ends its frame here,
        // so it stays still off screen; a dead one is released and carries on, so it can fall and
        // its death timer keeps counting.
        if (don_b)
        {
            if (rende.isVisible) DonCoz();
            if (mode != 0) return;
            DonCoz();
        }
        else if (mode != 0 & !rende.isVisible)
        {
            float dt;
            // Mid-range or far (mode_yilana 0 or 3) there is no wait; at 1 the wait is 5 seconds;
            // otherwise it is Ana.donma2_t. The duck is frozen only after it has been off screen,
            // and still alive, for longer than that wait.
            if (mode_yilana == 0 || mode_yilana == 3) dt = 0;
            else if (mode_yilana == 1) dt = 5;
            else dt = Ana.donma2_t;
            c_don += Time.deltaTime;
            if (c_don > dt)
            {
                c_don = 0;
                Don();
                return;
            }
        }

        // Band sorting runs for any living duck; turning and moving run only in mode 2.
        if (mode != 0)
        {
            Yilana();
            if (mode == 2)
            {

                RotKontrol();
                Rot();
                RotSelf();

                // Every hiz_t seconds a new speed is drawn from hiz_min..hiz_max and a new
                // interval from hiz_min_t..hiz_max_t.
                hiz_c += Time.deltaTime;
                if (hiz_c > hiz_t)
                {
                    hiz_c = 0;
                    hiz_t = Random.Range(hiz_min_t, hiz_max_t);
                    hiz = Random.Range(hiz_min, hiz_max);
                }
                MovCtrl();
                Mov();
                // After a bump, the duck moves 0.5 units back and 0.5 up in local space and gets
                // an upward force; rot_t set 0.3 past rot_c makes the next free turn come about
                // 0.3 s later.
                if (carpzip)
                {
                    GetComponent<Rigidbody>().AddForce(Vector3.up * 80 + transform.TransformDirection(Vector3.back * 10));
                    transform.position += transform.TransformDirection(Vector3.back * 0.5f);
                    transform.position += transform.TransformDirection(Vector3.up * 0.5f);
                    carpzip = false;
                    rot_t = rot_c + 0.3f;
                }
            }
        }
        Anim();
        //Yön Kontrol
        if (Ana.Aci180(transform.rotation.eulerAngles.z) > 35) transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 35);
        if (Ana.Aci180(transform.rotation.eulerAngles.z) < -35) transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -35);
        //Yön Kontrol


        if (mode != 0)
        {
            GetComponent<Rigidbody>().velocity *= 0;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
        else if (GetComponent<Rigidbody>().velocity.y > 0)
            GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0, 0, GetComponent<Rigidbody>().velocity.z * 0);
        else
        {
            GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z * 0);
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
        Au();

    }

    private void Radar()
    {
        // Ana.enkuc_mes is lowered to this duck's distance when it is smaller, keeping the least
        // distance reported to it.
        float m = Vector3.Distance(transform.position, Ana.aaaa.transform.position);
        if (m < Ana.enkuc_mes)
        {
            Ana.enkuc_mes = m;
        }
        radarnesne rn1 = new radarnesne();
        // With Ana.rn in ascending order of mes, the duck goes in before the first farther entry
        // and the eleventh is dropped, so ten entries remain; if all are nearer, nothing changes.
        // Example: mes 2, 5, 9, … and m 6 inserts at index 2. The list needs at least ten entries.
        for (int i = 0; i < 10; i++)
        {
            if (Ana.rn[i].mes > m)
            {
                rn1.tur = 1;
                rn1.mes = m;
                rn1.pos = transform.position;
                Ana.rn.Insert(i, rn1);
                Ana.rn.RemoveAt(10);
                break;
            }
        }
    }

    private void Yilana()
    {
        float a = Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);

        // Checks run in order, so with yakin_mesa 10, kova_mesa 30 and uzak_mesa 80 a distance of
        // 50 gives 0 and 90 gives 3.
        if (a < Ana.yakin_mesa)
            mode_yilana = 1;
        else if (a < Ana.kova_mesa)
            mode_yilana = 2;
        else if (a > Ana.uzak_mesa)
            mode_yilana = 3;
        else
            mode_yilana = 0;

    }

    private void RotKontrol()
    {
        // While a turn is locked in, only the lock timer runs.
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
        // Allowed height band above the terrain, with y_min kept at least one unit above Ana.su_y.
        y_min = Ana.TerH(transform.position.x, transform.position.z) + Ana.kus_min_y;
        y_max = Ana.TerH(transform.position.x, transform.position.z) + Ana.kus_max_y;
        if (y_min < Ana.su_y + 1) y_min = Ana.su_y + 1;

        // Too low: pitch to a random negative x angle, which in Unity tilts the nose up, over 0.4
        // s, keep the yaw, and snap the height up to y_min.
        if (transform.position.y < y_min)
        {
            float dx = Random.Range(-rot_genis_max, -rot_genis_min);
            RotEmirVerEuler(dx, transform.rotation.eulerAngles.y, 0.4f);
            bk = true;
            bk_c = 0;
            bk_t = 0.5f;
            transform.position = new Vector3(transform.position.x, y_min, transform.position.z);
            return;
        }
        // Too high: pitch to a positive x angle, nose down; the height is not clamped here.
        if (transform.position.y > y_max)
        {
            float dx = Random.Range(rot_genis_min, rot_genis_max);
            RotEmirVerEuler(dx, transform.rotation.eulerAngles.y, 0.4f);
            bk = true;
            bk_c = 0;
            bk_t = 0.5f;
            return;
        }

        // After a collision, a relative turn of 120..239 degrees yaw (integer Random.Range
        // excludes the maximum) and -30..29 pitch over 0.2 s sends it roughly back the way it
        // came.
        if (carpma)
        {
            carpma = false;
            float dx = Random.Range(-30, 30);
            float dy = Random.Range(120, 240);
            RotEmirVerSagaSolaYukariAsagi(dx, dy, 0.2f);
            bk = true;
            bk_c = 0;
            bk_t = 0.3f; return;
        }
        // Outside ±Ana.TH on x or z, it makes the same turn back as after a collision.
        if (transform.position.x < -Ana.TH || transform.position.z < -Ana.TH || transform.position.x > Ana.TH || transform.position.z > Ana.TH)
        {
            float dx = Random.Range(-30, 30);
            float dy = Random.Range(120, 240);
            RotEmirVerSagaSolaYukariAsagi(dx, dy, 0.2f);
            bk = true;
            bk_c = 0;
            bk_t = 0.3f; return;
        }

        //BASE Seach
        if (mode_yilana == 1)
        {

            // In band 1, if a small step forward brings it closer to Ana.aaaaBas, the duck takes
            // that object's yaw -75..74 degrees with level pitch, so it flies roughly the same
            // way; otherwise it turns freely.
            Vector3 o = transform.position + transform.TransformDirection(Vector3.forward * 0.1f);
            if (Vector3.Distance(o, Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position, Ana.aaaaBas.transform.position))
            {
                float dx = Ana.aaaaBas.transform.rotation.eulerAngles.y;

                float d2;
                d2 = Random.Range(-75, 75);
                dx += d2;

                RotEmirVerEuler(0, dx, 0.1f);
                bk = true;
                bk_c = 0;
                bk_t = 0.2f; return;
            }
            else
            {
                RotSerbest();
            }
        }
        else
        {
            //BASE Seach

            RotSerbest();
        }
    }

    private void RotSerbest()
    {
        bool tt = false;
        rot_c += Time.deltaTime;
        // Beyond ±Ana.THLIM the interval is forced to 0.5 s, so free turns come more often.
        if (transform.position.x < -Ana.THLIM || transform.position.z < -Ana.THLIM || transform.position.x > Ana.THLIM || transform.position.z > Ana.THLIM)
        {
            rot_t = 0.5f;
            tt = true;
        }
        if (rot_c > rot_t)
        {
            rot_c = 0;
            rot_t = Random.Range(rot_min_t, rot_max_t);
            float dy; float dx;

            float hedef_rotk_t = roty_sertlik * 10f;
            float randdy = Random.Range(roty_genis_min, roty_genis_max);
            // Yaw direction is negated when Ana.Sans(rot_denge_o) is true, pitch direction when
            // Ana.Sans(0.5f) is.
            if (Ana.Sans(rot_denge_o)) randdy *= -1;
            dy = randdy;
            float randdx = Random.Range(rot_genis_min, rot_genis_max);
            if (Ana.Sans(0.5f)) randdx *= -1;
            dx = randdx;

            RotEmirVerSagaSolaYukariAsagi(dx, dy, hedef_rotk_t);
        }
    }

    /// <summary>
    /// Queues a relative turn: x and y are added to the current pitch and yaw. Clearing
    /// rot_sureci_b stops a turn in progress, and Rot starts this one on its next call.
    /// </summary>
    private void RotEmirVerSagaSolaYukariAsagi(float x, float y, float t)
    {
        rot_sureci_b = false;
        rot_nihai_x = x;
        rot_nihai_y = y;
        rot_hedef_t = t;
        rot_emir_b = true;
        rot_top_x = 0;
        rot_top_y = 0;
    }

    /// <summary>
    /// Turns an absolute target rotation into the pitch and yaw change needed from the current
    /// rotation; Rot resets the running totals when it starts the order.
    /// </summary>
    private void RotEmirVerQuad(Quaternion q, float t)
    {
        rot_sureci_b = false;
        rot_nihai_x = Ana.Aci180(q.eulerAngles.x - transform.rotation.eulerAngles.x);
        rot_nihai_y = Ana.Aci180(q.eulerAngles.y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }
    /// <summary>
    /// Same as RotEmirVerQuad, but the targets are absolute Euler pitch and yaw.
    /// </summary>
    private void RotEmirVerEuler(float x, float y, float t)
    {
        rot_sureci_b = false;
        rot_nihai_x = Ana.Aci180(x - transform.rotation.eulerAngles.x);
        rot_nihai_y = Ana.Aci180(y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    private void RotSelf()
    {
        // Every 1..6 s (integer range) a roll target of 0..14 degrees and a per-frame step of
        // 0.05..0.75 are drawn, both negated half the time; each frame the roll moves by one step
        // while it is short of the target.
        rotself_c += Time.deltaTime;
        if (rotself_c > rotself_t)
        {
            rotself_c = 0;
            rotself_t = Random.Range(1, 7);
            rotself_dz = Random.Range(0.05f, 0.75f);
            rotself_z = Random.Range(0, 15);
            if (Ana.Sans(0.5f))
            {
                rotself_dz *= -1;
                rotself_z *= -1;
            }
        }
        if (rotself_dz < 0)
        {
            if (Ana.Aci180(transform.rotation.eulerAngles.z) > rotself_z) transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + rotself_dz);

        }
        else
        {
            if (Ana.Aci180(transform.rotation.eulerAngles.z) < rotself_z) transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + rotself_dz);
        }
    }

    private void Rot()
    {
        // A queued order starts only when no turn is running.
        if (!rot_sureci_b && rot_emir_b)
        {
            rot_emir_b = false;
            rot_sureci_b = true;
            rot_top_x = 0;
            rot_top_y = 0;
        }
        if (rot_sureci_b)
        {
            // Each frame applies this frame's share of the total; 30 degrees over 0.2 s at
            // deltaTime 0.02 gives 3 degrees.
            rot_dx = Time.deltaTime * rot_nihai_x / rot_hedef_t;
            rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t;
            // When the remainder is smaller than the step, the step is cut to the remainder and
            // the turn ends, so the total does not overshoot; the turn ends for both axes as soon
            // as either one finishes.
            float t = (Mathf.Abs(rot_nihai_x) - Mathf.Abs(rot_top_x));
            if (t < Mathf.Abs(rot_dx))
            {
                rot_dx = Mathf.Sign(rot_dx) * t;
                rot_sureci_b = false;
            }
            t = (Mathf.Abs(rot_nihai_y) - Mathf.Abs(rot_top_y));
            if (t < Mathf.Abs(rot_dy))
            {
                rot_dy = Mathf.Sign(rot_dy) * t;
                rot_sureci_b = false;
            }

            float x; float y;
            x = transform.rotation.eulerAngles.x; y = transform.rotation.eulerAngles.y;
            transform.rotation = Quaternion.Euler(x + rot_dx, y + rot_dy, transform.rotation.eulerAngles.z);
            rot_top_x += rot_dx;
            rot_top_y += rot_dy;
        }
    }

    private void MovCtrl()
    {
        mov_mode = 0;
        // Past ±Ana.THLIMB, forward motion stops and x and z are scaled by 0.99 each frame,
        // pulling the duck toward the world origin.
        if (transform.position.x < -Ana.THLIMB || transform.position.z < -Ana.THLIMB || transform.position.x > Ana.THLIMB || transform.position.z > Ana.THLIMB)
        {
            mov_mode = 2;
            transform.position = new Vector3(transform.position.x * 0.99f, transform.position.y, transform.position.z * 0.99f);

            return;
        }
        // After a collision the duck flies at hiz_sinirli for 0.5 s.
        if (yavaslatma_b)
        {
            mov_mode = 1;
            yavaslatma_c += Time.deltaTime;
            if (yavaslatma_c > 0.5f) { yavaslatma_b = false; yavaslatma_c = 0; }
        }

    }

    private void Mov()
    {
        switch (mov_mode)
        {
            case 0:
                float x = hiz * 1f;
                // In bands 1 and 2, or while Ana.ates_kacismasi_b is set, the drawn speed is
                // replaced by 1.1 × Ana.speedrun.
                if (mode_yilana == 1 || mode_yilana == 2 || Ana.ates_kacismasi_b) x = Ana.speedrun * 1.1f;
                Vector3 ypos = transform.position + transform.TransformDirection(Vector3.forward * x * Time.deltaTime);
                transform.position = ypos;
                break;
            case 1:
                Vector3 ypos2 = transform.position + transform.TransformDirection(Vector3.forward * hiz_sinirli * Time.deltaTime);
                transform.position = ypos2;
                break;
            case 2:
                break;
        }
    }

    /// <summary>
    /// Turns off gravity, stops all motion and puts the Rigidbody to sleep; Update then skips a
    /// living duck until it is visible.
    /// </summary>
    private void Don()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().Sleep();
        don_b = true;
    }

    /// <summary>
    /// Restores only gravity and the flag; velocity stays as Don left it.
    /// </summary>
    private void DonCoz()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        don_b = false;
    }

    private void Anim()
    {
        if (mode == 0)
        {
            // A dead duck within 0.3 units of the terrain plays the grounded death clip, otherwise
            // the in-air one.
            if ((transform.position.y - Ana.TerHLimitsiz(transform.position.x, transform.position.z)) < 0.3f)
            {
                if (!GetComponent<Animation>().IsPlaying(an3))
                {
                    GetComponent<Animation>().CrossFade(an3, 0.05f);
                }
            }
            else
            {
                if (!GetComponent<Animation>().IsPlaying(an0))
                {
                    GetComponent<Animation>().CrossFade(an0, 0.05f);
                }
            }
            // Unscaled time keeps the five-second count independent of Time.timeScale.
            olu_c += Time.unscaledDeltaTime;
            if (olu_c > 5)
            {
                // Scoring happens once per death, since Exp clears expimp and Update then returns
                // early.
                Ana.PuanAdd(200);
                Ana.select_gold += 5;
                Ana.gorev_c++;
                if (Ana.gorev_c >= Ana.gorev_h) Ana.LevelOk();
                Exp();
            }
        }
        else
        {
            // Pitched above 1 degree, the flight clip plays at hiz × 0.2; level flight plays
            // faster in the near bands or while fleeing.
            if (Ana.Aci180(transform.rotation.eulerAngles.x) > 1)
            {

                GetComponent<Animation>()[an2].speed = hiz * 0.2f;
                if (!GetComponent<Animation>().IsPlaying(an2))
                {
                    GetComponent<Animation>().CrossFade(an2, 0.05f);
                }
            }
            else
            {
                if (mode_yilana == 1 || mode_yilana == 2 || Ana.ates_kacismasi_b)
                    GetComponent<Animation>()[an1].speed = hiz * 0.5f;
                else
                    GetComponent<Animation>()[an1].speed = hiz * 0.2f;
                if (!GetComponent<Animation>().IsPlaying(an1))
                {
                    GetComponent<Animation>().CrossFade(an1, 0f);
                }
            }
        }
    }

    private void Au()
    {
        // A dead duck is silent.
        if (mode == 0)
        {
            if (as_1.isPlaying) as_1.Stop();
            if (as_2.isPlaying) as_2.Stop();
        }
        else
        {
            // Every 0.4..0.8 s one of the two sources is picked at random and started if it is
            // idle; volume follows Ana.set_sound, at 80% outside the near bands and when not
            // fleeing.
            c_au += Time.deltaTime;
            if (c_au > t_au)
            {
                if (mode_yilana == 1 || mode_yilana == 2 || Ana.ates_kacismasi_b)
                {
                    as_1.volume = Ana.set_sound;
                    as_2.volume = Ana.set_sound;
                }
                else
                {
                    as_1.volume = Ana.set_sound * 0.8f;
                    as_2.volume = Ana.set_sound * 0.8f;
                }
                c_au = 0;
                t_au = Random.Range(0.4f, 0.8f);
                if (Ana.Sans(0.5f)) { if (!as_1.isPlaying) as_1.Play(); }
                else { if (!as_2.isPlaying) as_2.Play(); }
            }
        }
    }

    void OnCollisionEnter(Collision co)
    {
        // Names starting with 'T' are ignored; an empty name would make this index throw.
        if (co.collider.name[0] == 'T') return;

        // Padding guarantees five characters for short names: "kaya3" gives prefix "kaya" and x
        // '3', while "kaya" gives x '1' from the padding.
        string s = (co.collider.name + "12345");
        var x = s[4];
        s = s.Substring(0, 4);
        if (s == "arro") { Vuruldun(); return; }
        if (s == "kaya")
        {
            // Rocks whose fifth character is 3, 4 or 5 force a turn; other rocks only cause a
            // bump.
            if (x == '3' || x == '4' || x == '5') { carpma = true; }
            else { carpzip = true; yavaslatma_b = true; }
        }
        else if (s == "agac") { carpma = true; }
        else if (s == "odun" || s == "muce" || s == "mant")
        {
            // These objects cause a bump 60% of the time and a turn otherwise.
            if (Ana.Sans(0.6f))
            {
                carpzip = true; yavaslatma_b = true;
            }
            else { carpma = true; }
        }
        // Every turn caused by a collision also slows the duck.
        if (carpma) yavaslatma_b = true;
    }

    void OnTriggerEnter(Collider co)
    {
        // Padding to five characters lets short names be compared without Substring throwing.
        string s = co.name + "abcde";
        s = s.Substring(0, 5);
        if (s == "arrow") { Vuruldun(); return; }
    }

    public void Vuruldun()
    {
        // Hits on a dead duck are ignored, so it scores once: 50 + 2 × Ana.vurus_puan, so
        // vurus_puan 10 gives 70.
        if (mode == 0) return;
        if (mode != 0)
        {
            Ana.PuanAdd((uint)(50 + (2 * Ana.vurus_puan)));
        }
        olu_c = 0;
        mode = 0;
    }
    private void Exp()
    {
        // Once expimp is false, Update returns early. The duck is moved to a fixed distant
        // position with its collider, gravity and motion off.
        expimp = false;
        GetComponent<Animation>().Stop();
        gameObject.transform.position = new Vector3(0, 1234567f, 0);
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        cldr.enabled = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().Sleep();
    }

    private void Imp(uint renk_zorluk)
    {
        // The packed value holds a level and an entry: 3012 gives level 3, index 12.
        uint level = renk_zorluk / 1000;
        uint index = renk_zorluk % 1000;

        if (Ana.levs[level].avlar[index].renk == 2 || Ana.levs[level].avlar[index].renk == 3) beyaz_b = true;
        else beyaz_b = false;
        // renk picks the texture, so it must be a valid index into tx.
        rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
        rende.enabled = true;
        cldr.enabled = true;
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        expimp = true;
        carpma = false;
        don_b = false;
        mode = 2;
        hiz_sinirli = 1f;
        mov_mode = 0;

        idle_o = 0.8f;
        idle_min_t = 0.5f;
        idle_max_t = 2;
        // Each tuning value below is scaled by carpan and capped at 1, so oran is in 0..1 for
        // non-negative inputs. For example, man_zorluk 0.5 and hiz_p 0.6 give oran 0.6, hiz_min_t
        // 1.3 s and hiz_max_t 5.2 s.
        float carpan = Ana.man_zorluk + 0.5f;
        float ham;
        float oran;
        ham = Ana.levs[level].avlar[index].hiz_p;
        oran = carpan * ham; if (oran > 1) oran = 1;
        hiz_min_t = 0.5f + 2 * (1 - oran);
        hiz_max_t = hiz_min_t * 4;
        hiz_t = 1;
        ham = Ana.levs[level].avlar[index].hiz_v;
        oran = carpan * ham; if (oran > 1) oran = 1;
        // oran 0 gives speeds of 0.6..0.9 × Ana.speedrun, and oran 1 gives 1.3..1.95 ×.
        hiz_min = (0.6f + 0.7f * oran) * Ana.speedrun;
        hiz_max = hiz_min * 1.5f;
        hiz = Ana.speedrun;

        ham = Ana.levs[level].avlar[index].rot_p;
        oran = carpan * ham; if (oran > 1) oran = 1;
        // oran 0 gives free-turn intervals of 0.6..1.8 s, and oran 1 gives 0.1..0.3 s.
        rot_min_t = 0.1f + 0.5f * (1 - oran);
        rot_max_t = rot_min_t * 3;
        rot_t = 1;

        ham = Ana.levs[level].avlar[index].rot_t;
        oran = carpan * ham; if (oran > 1) oran = 1;
        // oran 0 gives 0.2 and oran 1 gives 0.01. RotSerbest multiplies this by 10, so a free turn
        // lasts 2 s down to 0.1 s; harder ducks turn faster.
        roty_sertlik = 0.1f + 1.9f * (1f - oran);
        roty_sertlik *= 0.1f;
        ham = Ana.levs[level].avlar[index].rot_y;
        oran = carpan * ham; if (oran > 1) oran = 1;
        // oran 0.5 gives yaw turns of 13.5..54 degrees.
        roty_genis_min = 5 + 17 * oran;
        roty_genis_max = roty_genis_min * 4;
        ham = Ana.levs[level].avlar[index].rot_o;
        // rot_o is neither scaled nor capped: 0 gives 0.9 and 1 gives 0.1 as the chance of a
        // reversed yaw.
        rot_denge_o = 0.1f + 0.8f * (1f - ham);

        ham = Ana.levs[level].avlar[index].ekA;
        oran = carpan * ham; if (oran > 1) oran = 1;
        // oran 0 gives pitch turns of 1..4 degrees, and oran 1 gives 8..32.
        rot_genis_min = 1 + 7 * oran;
        rot_genis_max = rot_genis_min * 4;
        ham = Ana.levs[level].avlar[index].ekB;
        oran = carpan * ham; if (oran > 1) oran = 1;
        zor_x = oran;

        // Any fire or explosion effect still playing from an earlier life is stopped.
        if (alev_ps.isPlaying) alev_ps.Stop();
        if (patla_ps.isPlaying) patla_ps.Stop();
    }
}
