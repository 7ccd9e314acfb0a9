/*
 * Drives one roaming creature that can attack, once per frame. Update first checks Ana.game_b and
 * expimp. It then adds itself to the shared radar list, freezes physics while off-screen and
 * steadies tilt and velocity. For a live creature it grades the distance to Ana.yilannokta
 * (Yilana) and switches between idle and moving (IdleCtrl); while moving it chooses a turn order
 * (RotKontrol), applies it over time (Rot) and moves (MovCtrl, Mov), after which Anim and Au read
 * the modes these steps set. State is shared through fields on Ana: the nearest distance, a single
 * attacker slot (saldiran_go, saldiri_var_b), the darbe_* hit values, score and level progress.
 * Exp parks the creature and Imp revives it with tuning read from Ana.levs; both message the
 * object stored by Meco, and Update does nothing until Imp sets expimp.
 */
using UnityEngine;



public class buffalo_sc : MonoBehaviour
{
    /// <summary>
    /// rot_sureci_b is true while Rot is applying a turn; rot_emir_b marks a new order that Rot has
    /// not yet started.
    /// </summary>
    private bool rot_sureci_b = false;
    private bool rot_emir_b   = false;
    /// <summary>
    /// rot_nihai_y is the signed yaw change an order asks for, in degrees, and rot_hedef_t is the
    /// seconds it should take. Rot divides by rot_hedef_t, and every caller passes a positive
    /// constant or roty_sertlik*10.
    /// </summary>
    private float rot_nihai_y, rot_hedef_t;
    private float rot_dy;
    /// <summary>
    /// Sums the yaw already applied in the current turn, so Rot can stop exactly at rot_nihai_y.
    /// </summary>
    private float rot_top_y;


    /// <summary>
    /// Set each frame by MovCtrl and read by Mov and Anim: 0 moves at hiz, 1 moves at hiz_sinirli,
    /// 2 stands, 3 closes in on Ana.aaaaBas to attack.
    /// </summary>
    private int   mov_mode;

    /// <summary>
    /// idle_o goes to Ana.Sans in IdleCtrl; a true result keeps the creature idle for another
    /// idle_t, which is drawn from idle_min_t..idle_max_t.
    /// </summary>
    private float idle_o;
    private float idle_min_t, idle_max_t;
    private float idle_t, idle_c;

    private float hiz;
    /// <summary>
    /// hiz_c counts toward hiz_t; when it passes, IdleCtrl may drop the creature into idle. Imp
    /// sets hiz_min and hiz_max, and hiz_max also feeds the speed boost in Vuruldun.
    /// </summary>
    private float hiz_c, hiz_t, hiz_min, hiz_max, hiz_min_t, hiz_max_t;
    private float hiz_sinirli;

    /// <summary>
    /// Timer for RotSerbest's random turns; rot_denge_o is the chance passed to Ana.Sans that
    /// decides whether a free turn's angle is negated.
    /// </summary>
    private float rot_t, rot_c, rot_min_t, rot_max_t;
    private float rot_denge_o;

    /// <summary>
    /// roty_sertlik sets how long a free turn takes (times 10, in seconds); roty_genis_min..max is
    /// the range of its angle in degrees.
    /// </summary>
    private float roty_sertlik;
    private float roty_genis_min, roty_genis_max;

    private Renderer rende;
    /// <summary>
    /// Update runs only while this is true: Start clears it, Imp sets it and Exp clears it again.
    /// </summary>
    public  bool expimp = true;
    
    /// <summary>
    /// While bk is set, RotKontrol issues no new order until bk_c passes bk_t, so a turn just
    /// ordered gets time to play out.
    /// </summary>
    private float bk_c = 0f;
    private float bk_t = 0f;
    private bool  bk = false;
    public  Rigidbody rb;

    public  Texture[] tx;

    private Collider cldr;

    /// <summary>
    /// LIM_SU is how far ahead the water and boundary probes look, LIM_SINIR the probe length of
    /// the out-of-bounds scan, and AGAC_MESAFE the length of the tree raycast.
    /// </summary>
    private const float LIM_SU     = 7f;
    private const float LIM_SU_RED = 7f;
    private const float LIM_SINIR  = 9f;
    private const float AGAC_MESAFE= 29f;


    /// <summary>
    /// Set by Yilana: 1 near, 2 within kova_mesa, 3 beyond uzak_mesa, 0 in between.
    /// </summary>
    private int   mode_yilana;
    private Vector3 pos;
    /// <summary>
    /// True while Don has stopped the Rigidbody and turned off its gravity.
    /// </summary>
    private bool  don_b = false;
    /// <summary>
    /// 0 is dead (Death clip, then Exp), 1 idle, 2 moving; Imp starts at 2.
    /// </summary>
    private int   mode;
    /// <summary>
    /// carpma comes from rock or tree hits and is used up by RotKontrol. yavaslatma_b starts a
    /// half-second slowdown in MovCtrl. carpzip asks Update for a single knockback.
    /// </summary>
    private bool  carpma;
    private float c_don;
    private bool  yavaslatma_b;
    private float yavaslatma_c;
    private bool carpzip = false;


    public  bool  sleep;

    void Start()
    {
        // Keeps Update inert until Imp configures the creature.
        expimp = false;

        rende = gameObject.GetComponentInChildren<Renderer>();
        // This mass is replaced by Imp, which scales it by lossyScale.x.
        rb    = gameObject.GetComponent("Rigidbody") as Rigidbody;
        rb.mass = 100.0f;


        cldr = gameObject.GetComponentInChildren<Collider>();

        pos = transform.position;

        // The object needs at least two AudioSources: as_1 and as_2 are the two calls Au switches
        // between.
        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
        as_1 = audios[0];
        as_2 = audios[1];

        // Several indices name the same clip: an1/an2 are both "Fight Idle", an4/an5 "Death",
        // an6..an8 "Attack Head".
        an0 = "Idle01";
        an1 = "Fight Idle";//Fight Idle
        an2 = "Fight Idle";
        an3 = "Runing";
        an4 = "Death";
        an5 = "Death";
        an6 = "Attack Head";
        an7 = "Attack Head";
        an8 = "Attack Head";
        an9 = "Hit Back";
        
        // Indices that share a clip set the same AnimationState, so the last write wins: "Fight
        // Idle" ends at 0.5. Anim later overwrites the speed of an3.
        GetComponent<Animation>()[an0].speed = 0.9f;
        GetComponent<Animation>()[an1].speed = 0.9f;
        GetComponent<Animation>()[an2].speed = 0.5f;
        GetComponent<Animation>()[an3].speed = 1f;
        GetComponent<Animation>()[an4].speed = 0.9f;
        GetComponent<Animation>()[an5].speed = 0.9f;
        GetComponent<Animation>()[an6].speed = 0.9f;
        GetComponent<Animation>()[an7].speed = 0.9f;
        GetComponent<Animation>()[an8].speed = 0.9f;
        GetComponent<Animation>()[an9].speed = 0.9f;
        
    }

    string an0;
    string an1, an2, an3, an4, an5;
    string an6, an7, an8, an9;





    /// <summary>
    /// saldiri_b is the decision to attack, updated by Saldiri; saldiri_c counts toward saldiri_t,
    /// the next moment to reconsider it.
    /// </summary>
    bool saldiri_b;
    float saldiri_c, saldiri_t;







    void Update()
    {
        if (Ana.game_b  == false) return;
        if (expimp == false) return;



        // EngBar and Radar run before the freeze check, so they also run on frames that return
        // early.
        EngBar();
        

        Radar();
        

        // A frozen creature thaws once it is visible or dead. Until then the frame ends here,
        // skipping movement, animation and sound.
        if (don_b)
        {
            if (rende.isVisible || mode == 0)DonCoz();
            else return;
        }
        else
        {
            // Off-screen and alive: a creature within 0.7 of the terrain and in band 0 or 3 has
            // c_don set to 10, which freezes it at once whenever Ana.donma_t is below 10. A
            // creature higher up has c_don reset to 0, so it is never frozen mid-fall. In bands 1
            // and 2 the counter just accumulates.
            if (rende.isVisible == false && mode != 0)
            {
                if (transform.position.y - Ana.TerH(transform.position.x, transform.position.z)< 0.7f)
                {
                    if (mode_yilana == 0 || mode_yilana == 3) c_don = 10.0f;
                }
                else
                {
                    c_don = 0.0f;
                }

                c_don += Time.deltaTime;
                if (c_don > Ana.donma_t)
                {
                    c_don = 0.0f;
                    Don();
                    return;
                }
            }
        }




        // Runs even for dead creatures, so tilt and velocity stay limited while the death clip
        // plays.
        Duzeltme();

        if (mode != 0)
        {
            Yilana();

            IdleCtrl();
            
            if (mode == 2)
            {


                // Order matters: RotKontrol may queue a turn that Rot starts on the same frame,
                // and MovCtrl decides mov_mode before Mov uses it.
                RotKontrol();
                Rot();

                MovCtrl();
                Mov();

                // Knockback from a tree hit: a backward and upward force plus an immediate shift
                // of 0.5 back and 0.3 up.
                if (carpzip)
                {
                    GetComponent<Rigidbody>().AddForce(Vector3.up * 30 + transform.TransformDirection(Vector3.back * 200));
                    transform.position += transform.TransformDirection(Vector3.back * 0.5f);
                    transform.position += transform.TransformDirection(Vector3.up * 0.3f);
                    carpzip = false;
                    // Makes RotSerbest's next free turn fire 0.3 s from now.
                    rot_t = rot_c + 0.3f;
                }
            }
        }

        Anim();
        Au();
    }


    /// <summary>
    /// Classifies distance to the player point, probed 0.1 ahead of this creature. It also updates
    /// shared Ana state: enkuc_mes holds the minimum over all creatures, and saldiran_go/yakin_av_var
    /// claim the nearby attacker slot when no attack is active.
    /// </summary>
    void Yilana()
    {
        Vector3 p = transform.position;
        p += transform.TransformDirection(Vector3.forward * 0.1f);


        float mes = Vector3.Distance(p, Ana.yilannokta.transform.position);

        // Only lowers Ana.enkuc_mes, so it holds the smallest distance any creature reported since
        // it was last set.
        if (mes < Ana.enkuc_mes) Ana.enkuc_mes = mes;

        if (mes < Ana.yakin_mesa)
        {
            if (Ana.saldiri_var_b == false)
            {
                Ana.saldiran_go = gameObject;
                Ana.yakin_av_var   = true;
            }
        }
        else
        {
            // Only the creature that owns the slot may clear yakin_av_var. A far creature must not
            // cancel a near one's flag.
            if(Ana.saldiran_go == gameObject) Ana.yakin_av_var = false;
        }

        // Tests run from nearest to farthest, so a creature within yakin_mesa is always band 1
        // even if it is also within kova_mesa.
        if (mes < Ana.yakin_mesa)
        {
            mode_yilana = 1;
            bk_t = 0;
        }
        else if (mes < Ana.kova_mesa)
        {
            mode_yilana = 2;
        }
        else if (mes > Ana.uzak_mesa)
            mode_yilana = 3;
        else
            mode_yilana = 0;
    }


    AudioSource as_1;
    AudioSource as_2;

    float c_au = 0.0f;
    float t_au = 0.0f;
    void Au()
    {
        // Dead creatures go silent every frame.
        if (mode == 0)
        {
            if (as_1.isPlaying) as_1.Stop();
            if (as_2.isPlaying) as_2.Stop();
            return;
        }
        as_1.volume = Ana.set_sound*0.9f;
        as_2.volume = Ana.set_sound*0.9f;

        // The sound choice is revisited every t_au seconds, not every frame.
        c_au += Time.deltaTime;

        if (c_au > t_au)
        {
            c_au = 0.0f;
            int no = 0;

            // Only whether no is zero matters here, because any nonzero value is redrawn below: a
            // near creature plays one of the two sources, while bands 0 and 3 play neither.
            if (mode_yilana == 0) no = 0;
            else if (mode_yilana == 1) no = 2;
            else if (mode_yilana == 2) no = 1;
            else if (mode_yilana == 3) no = 0;

            if (no != 0)
            {
                if (Ana.Sans(0.5f)) no = 1;
                else no = 2;
            }

            switch (no)
            {
                case 0:
                    if (as_1.isPlaying) as_1.Stop();
                    if (as_2.isPlaying) as_2.Stop();
                    // Each case draws its own wait until the next choice; case 2 gets the shortest
                    // window, 0.3 to 0.9 s.
                    t_au = Random.Range(0.5f, 1f);
                    break;
                case 1:
                    t_au = Random.Range(0.5f, 1.5f);
                    if (as_2.isPlaying) as_2.Stop();
                    if(as_1.isPlaying == false)as_1.Play();
                    break;
                case 2:
                    t_au = Random.Range(0.3f, 0.9f);
                    if (as_1.isPlaying) as_1.Stop();
                    if (as_2.isPlaying == false)as_2.Play();
                    break;
            }
        }
    }



    /// <summary>
    /// Chooses a single turn order per call, in priority order: wait out the bk lock, escape the
    /// map edge, avoid water ahead, react to a collision, face the target while attacking, avoid
    /// trees, flee when close, otherwise turn freely. Each branch that orders a turn sets bk so the
    /// turn has time to play.
    /// </summary>
    void RotKontrol()
    {
        if (bk)
        {
            bk_c += Time.deltaTime;
            if (bk_c > bk_t)
            {
                bk_c = 0.0f;
                bk = false;
            }
            return;
        }



        if (mode == 1) return;





        // A creature is out of bounds when either coordinate exceeds Ana.TH in absolute value.
        bool sinir_disi = false;
        if (Mathf.Abs(transform.position.x) > Ana.TH) sinir_disi = true;
        if (Mathf.Abs(transform.position.z) > Ana.TH) sinir_disi = true;




        // Out of bounds: start at a random yaw offset of 10..320 degrees and step by 30 degrees,
        // up to 11 times, until a point 9 ahead lies inside ±Ana.TH. buyuk is the object's own
        // transform, so the test rotations turn the creature; its heading is put back before
        // RotEmirVerEuler orders the turn to the yaw found.
        if (sinir_disi)
        {
            // Also pushes RotSerbest's next free turn to 3 s after its timer started.
            rot_t = 3;

            int son = 0;
            // The integer overload of Random.Range excludes its upper end, giving 10..319.
            float k = Random.Range(10, 320);

            Quaternion ilk_rot = transform.rotation;
            Transform buyuk = transform;

            buyuk.Rotate(0, k, 0);
            while (true)
            {
                Vector3 p = transform.position + buyuk.TransformDirection(Vector3.forward * LIM_SINIR);
                if (Mathf.Abs(p.z) > Ana.TH || Mathf.Abs(p.x) > Ana.TH)
                {
                    // If all 12 headings tried still point outside, the loop keeps the last one.
                    if (son < 11)
                    {
                        buyuk.Rotate(0, 30, 0);
                        son++;
                    }
                    else break;
                }
                else
                    break;
            }


            float hedef_y = buyuk.rotation.eulerAngles.y;
            transform.rotation = ilk_rot;
            RotEmirVerEuler(hedef_y, 0.9f);
            bk = true;
            bk_c = 0;
            bk_t = 2;
            return;
        }



        Vector3 test;
        float olceklendirilmis;


        bool su_onde = false;

        float ac, ac2;


        test    = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);//bu noktanın sudan ne kadar yukarıda olduğunu öğrenmek için
        olceklendirilmis = Ana.TerHLimitsiz(test.x, test.z);

        // su_onde is true when the ground 7 ahead lies below the water level Ana.su_y.
        if (olceklendirilmis < Ana.su_y) su_onde = true;



        bool yilan_yakin = false;
        if (mode_yilana == 1 || mode_yilana == 2) yilan_yakin = true;

        // An attacking creature is treated as not near, so it takes the plain collision turn or
        // the face-target branch instead of fleeing.
        if (saldiri_b) yilan_yakin = false;

        if(su_onde == false)
        {
            if (yilan_yakin == false && carpma)
            {
                carpma = false;

                // A relative turn of 150..210 degrees, roughly reversing away from the rock or
                // tree, done in 0.3 s.
                ac = Random.Range(150.0f, 210.0f);
                RotEmirVerSagaSola(ac, 0.3f);
                bk = true;
                bk_c = 0.0f;
                bk_t = 1.0f;
                return;
            }
            else if (yilan_yakin == true && carpma)
            {
                carpma = false;

                // bas_y is built from the creature's own yaw plus a term passed through
                // Ana.Aci180, and the geri window is built from own yaw too, so the two ranges can
                // be compared as plain numbers.
                float bas_y = transform.rotation.eulerAngles.y + 180 + Ana.Aci180(Ana.aaaaBas.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y - 180);
                float bas_a = bas_y + 75;
                float bas_b = bas_y - 75;
                float bas_min, bas_max;
                if (bas_b < bas_a)
                {
                    bas_min = bas_b;
                    bas_max = bas_a;
                }
                else
                {
                    bas_min = bas_a;
                    bas_max = bas_b;
                }

                float kendi_y = transform.rotation.eulerAngles.y;
                float geri_a = kendi_y + 260;
                float geri_b = kendi_y + 100;
                float geri_min, geri_max;
                if (geri_b < geri_a)
                {
                    geri_min = geri_b;
                    geri_max = geri_a;
                }
                else
                {
                    geri_min = geri_a;
                    geri_max = geri_b;
                }

                // The pick is taken from where ±75 around bas_y overlaps the window 100..260
                // behind the creature. Example: own yaw 0 and bas_y 200 give 125..275 and
                // 100..260, so the pick comes from 125..260. With no overlap, any heading from the
                // back window is used.
                float ortak_min = Mathf.Max(bas_min, geri_min);
                float ortak_max = Mathf.Min(bas_max, geri_max);

                if (ortak_min < ortak_max) ac = Random.Range(ortak_min, ortak_max);
                else ac = Random.Range(geri_min, geri_max);

                RotEmirVerEuler(ac, 0.9f);
                bk = true;
                bk_c = 0.0f;
                bk_t = 1.0f;
                return;
            }
            else
            {
                // Saldiri refreshes saldiri_b every frame before it is checked below.
                Saldiri();

                if (saldiri_b)
                {
                    Vector3 p1 = Ana.yilannokta.transform.position;
                    p1 += Ana.yilannokta.transform.TransformDirection(Vector3.forward * 0);
                    Vector3 p2 = transform.position;
                    p2 += transform.TransformDirection(Vector3.forward * 0);
                    Quaternion q = Quaternion.LookRotation(p1 - p2);
                    // Turns toward Ana.yilannokta over 0.4 s; the 0.45 s lock makes it aim again
                    // every 0.45 s while the attack lasts.
                    RotEmirVerQuad(q, 0.4f);
                    bk = true;
                    bk_c = 0.0f;
                    bk_t = 0.45f;
                    return;
                }




                if (yilan_yakin == false)
                {
                    Vector3 v1 = transform.position;
                    Vector3 v2 = transform.TransformDirection(Vector3.forward * 1);
                    Ray r = new Ray(v1, v2);

                    {
                        Debug.DrawRay(v1, v2);
                        RaycastHit hit;
                        if (Physics.Raycast(r, out hit, AGAC_MESAFE))
                        {
                            // The padding lets Substring(0, 4) work on collider names shorter than
                            // four characters.
                            string ha = hit.collider.name + "12345";
                            if (ha.Substring(0, 4) == "agac")
                            {
                                // A small relative turn of 10..30 degrees to steer past the tree,
                                // then a short 0.35 s lock.
                                ac2 = Random.Range(10.0f, 30.0f);
                                RotEmirVerSagaSola(ac2, 0.3f);
                                bk = true;
                                bk_c = 0.0f;
                                bk_t = 0.35f;
                                return;
                            }

                        }
                    }

                    RotSerbest();
                    return;
                }
                else
                {
                    Vector3 xx;
                    xx = transform.position + transform.TransformDirection(Vector3.forward * 0.2f);

                    // True when a step 0.2 ahead brings the creature closer to Ana.aaaaBas, that
                    // is, when it is heading toward it.
                    if (Vector3.Distance(xx, Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position, Ana.aaaaBas.transform.position))
                    {
                        float gg = Ana.aaaaBas.transform.rotation.eulerAngles.y;
                        // The integer overload gives -75..74. The new heading follows
                        // Ana.aaaaBas's yaw within that spread, and a 1.2 s lock lets the turn
                        // finish.
                        float ff = Random.Range(-75, 75);

                        gg += ff;

                        RotEmirVerEuler(gg, 0.9f);
                        bk = true;
                        bk_c = 0.0f;
                        bk_t = 1.2f;
                        return;
                    }

                    RotSerbest();
                    return;
                }
            }
        }
        else
        {
            // Water ahead: same scan as the bounds case, with 7-unit probes and the water level +
            // 0.1 as the limit, and the heading put back before the order.
            rot_t *= 5.0f;


            int son = 0;
            float k = Random.Range(10, 320);

            Quaternion ilk_rot = transform.rotation;
            Transform buyuk = transform;

            buyuk.Rotate(0, k, 0);
            while (true)
            {
                Vector3 p = transform.position + buyuk.TransformDirection(Vector3.forward * LIM_SU);


                olceklendirilmis = Ana.TerHLimitsiz(p.x, p.z);

                // Unlike the bounds scan, the step limit is tested inside the same condition;
                // after 11 extra turns the current heading is used.
                if (olceklendirilmis < Ana.su_y+0.1f && son < 11)
                {
                    buyuk.Rotate(0, 30, 0);
                    son++;
                }
                else break;
            }
            

            float hedef_y = buyuk.rotation.eulerAngles.y;
            transform.rotation = ilk_rot;
            RotEmirVerEuler(hedef_y, 0.3f);
            bk = true;
            bk_c = 0.0f;
            bk_t = 2.0f;
            return;
        }
    }


    /// <summary>
    /// Every rot_t seconds, orders a relative turn whose angle is drawn from roty_genis_min..max,
    /// negated when Ana.Sans(rot_denge_o) is true.
    /// </summary>
    void RotSerbest()
    {
        rot_c += Time.deltaTime;

        if (rot_c > rot_t)
        {
            rot_c = 0.0f;
            rot_t = Random.Range(rot_min_t, rot_max_t);

            // roty_sertlik is at most 0.2 after Imp, so t ranges from 0.1 s (oran 1) to 2 s (oran
            // 0).
            float t = roty_sertlik * 1.0f*10.0f;
            float y = Random.Range(roty_genis_min, roty_genis_max);
            if (Ana.Sans (rot_denge_o)) y *= -1.0f;
            RotEmirVerSagaSola(y, t);
        }
    }

    /// <summary>
    /// Takes y as a change relative to the current heading. Like the two methods after it, it
    /// clears rot_sureci_b, so the next Rot call replaces any turn in progress.
    /// </summary>
    void RotEmirVerSagaSola(float y, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    /// <summary>
    /// Converts the quaternion's absolute yaw into a change from the current yaw.
    /// </summary>
    void RotEmirVerQuad(Quaternion q, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(q.eulerAngles.y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    /// <summary>
    /// Takes an absolute world yaw and stores the change from the current yaw, passed through
    /// Ana.Aci180.
    /// </summary>
    void RotEmirVerEuler(float y, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }

    /// <summary>
    /// Spreads the ordered yaw change evenly over rot_hedef_t seconds, one slice per frame.
    /// </summary>
    void Rot()
    {
        if (rot_sureci_b == false && rot_emir_b)
        {
            rot_emir_b   = false;
            rot_sureci_b = true;
            rot_top_y = 0.0f;
        }

        if (rot_sureci_b)
        {
            // Example: rot_nihai_y 90 and rot_hedef_t 0.9 at deltaTime 0.02 give 2 degrees per
            // frame, about 45 frames in all.
            rot_dy = (Time.deltaTime) * rot_nihai_y / rot_hedef_t;

            float mutlak_nihai_y = Mathf.Abs(rot_nihai_y);
            float mutlak_top_y   = Mathf.Abs(rot_top_y);
            float kalan_y = mutlak_nihai_y - mutlak_top_y;
            // The last slice is cut to the remaining angle and ends the turn, so the total never
            // overshoots rot_nihai_y.
            if (kalan_y < Mathf.Abs(rot_dy))
            {
                rot_dy = Mathf.Sign(rot_dy) * kalan_y;
                rot_sureci_b = false;
            }


            float onceki_ac = transform.rotation.eulerAngles.y;
            // Only yaw changes; pitch and roll are carried over from the current rotation.
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
                                                       onceki_ac + rot_dy,
                                                       transform.rotation.eulerAngles.z);
            rot_top_y += rot_dy;
        }
    }


    /// <summary>
    /// Switches between idle (mode 1) and moving (mode 2). A near creature always moves. An idle
    /// one leaves idle when its timer runs out and Ana.Sans(temp_o) is false. A moving one goes
    /// idle each time the hiz timer runs out, unless it is near.
    /// </summary>
    void IdleCtrl()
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
                    float temp_o = idle_o;
                    // A far creature uses 0.3 in place of idle_o.
                    if (mode_yilana == 3) temp_o = 0.3f;

                    idle_c = 0.0f;
                    idle_t = Random.Range(idle_min_t, idle_max_t);
                    if (Ana.Sans(temp_o) == false)
                    {
                        mode = 2;
                    }
                }

                else return;
            }
        }





        hiz_c += Time.deltaTime;
        if (hiz_c > hiz_t)
        {
            hiz_c = 0.0f;
            hiz_t = Random.Range(hiz_min_t, hiz_max_t);

            {
                // Near creatures keep moving; the hiz timer has still been reset.
                if (mode_yilana == 1 || mode_yilana == 2) return;
                mode = 1;
            }
        }

    }


    void MovCtrl()
    {
        // While the Hit Back reaction lasts, mov_mode is 3.
        if (hit_b)
        {
            mov_mode = 3;
            return;
        }

        mov_mode = 0;
        Vector3 ileri = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
        
        // Stops the creature if 7 ahead crosses Ana.THLIM. Setting bk_t to 0.1 ends a turn lock
        // older than 0.1 s at the next RotKontrol, so the creature can turn away soon.
        if (Mathf.Abs(ileri.x) > Ana.THLIM || Mathf.Abs(ileri.z) > Ana.THLIM)
        {
            mov_mode = 2;
            bk_t = 0.1f;
            return;
        }



        if (mode_yilana == 1 && saldiri_b)
        {
            mov_mode = 3;
            return;
        }

        // While any creature's attack is active, this one keeps mov_mode 0 and moves at full
        // speed.
        if (Ana.saldiri_var_b) return;



        if (mode_yilana == 1 || mode_yilana == 1)
        {
            float mes1 = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
            ileri = transform.position + transform.TransformDirection(Vector3.forward * 13.5f);
            float mes2 = Vector3.Distance(Ana.aaaaBas.transform.position, ileri);
            // A near creature whose point 13.5 ahead is closer to Ana.aaaaBas stands still.
            if (mes2 < mes1)
            {
                mov_mode = 2;
                return;
            }
        }

        



        // Half a second at hiz_sinirli after a collision, then the flag clears.
        if (yavaslatma_b)
        {
            mov_mode = 1;
            yavaslatma_c += Time.deltaTime;

            if (yavaslatma_c > 0.5f)
            {
                yavaslatma_b = false;
                yavaslatma_c = 0.0f;
            }
        }
    }

    /// <summary>
    /// Picks which attack push comes next: 0 forward, 1 left, 2 right.
    /// </summary>
    int saldiri_anim = 0;


    /// <summary>
    /// True while a mode-3 approach is moving. It lowers the stop distance by 3, and Anim plays
    /// Runing while it holds.
    /// </summary>
    bool ykn_b;
    void Mov()
    {
        switch (mov_mode)
        {
            case 0:
                Vector3 ileri = transform.position + transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
                transform.position = ileri;
                break;
            case 1:
                Vector3 ileri2 = transform.position + transform.TransformDirection(Vector3.forward * hiz_sinirli * Time.deltaTime);
                transform.position = ileri2;
                break;
            case 2:
                break;
            case 3:
                float met = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
                float kac_metre_kaldi = Ana.LIM_SALDIRI_MES;
                // Hysteresis: with LIM_SALDIRI_MES 5, a creature starts closing in above 5, keeps
                // going until it is within 2, and only starts again past 5.
                if (ykn_b) kac_metre_kaldi -= 3.0f;
                if (met > kac_metre_kaldi)
                {
                    // The creature holds still during the first 0.35 s of its own hit.
                    if (Ana.saldiri_var_b && Ana.saldiran_go == gameObject && Ana.darbe_c < 0.35f) break;

                    ileri = transform.position + transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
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

    private void Radar()
    {
        // Distance to Ana.aaaa, not to Ana.aaaaBas as used elsewhere.
        float mes = Vector3.Distance(transform.position, Ana.aaaa.transform.position);
        radarnesne rnes = new radarnesne();

        // Ana.rn is read as ascending by mes: the creature goes in before the first farther entry,
        // and RemoveAt(10) drops the tail so the count stays the same. The list needs at least ten
        // entries.
        for(int n = 0; n < 10; n++)
        {
            if (Ana.rn[n].mes > mes)
            {
                rnes.tur = 0;
                rnes.mes = mes;
                rnes.pos = transform.position;

                Ana.rn.Insert(n, rnes);
                Ana.rn.RemoveAt(10);
                break;
            }
        }
    }

    /// <summary>
    /// Freezes the creature without disabling its collider; DonCoz only turns gravity back on, and
    /// the Rigidbody wakes from the sleep the usual way.
    /// </summary>
    private void Don()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity        = new Vector3(0.0f, 0f, 0f);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0f, 0f, 0f);
        GetComponent<Rigidbody>().Sleep();

        don_b = true;
    }

    private void DonCoz()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        don_b = false;
    }

    /// <summary>
    /// Band 1 always attacks. Within 20% of uzak_mesa the choice is revisited every 2..4 s: an
    /// attacker stops when Ana.Sans(1 - courage) is true, and a non-attacker starts when
    /// Ana.Sans(courage) is true. Farther away the attack is cancelled and the next check comes
    /// after 1 s.
    /// </summary>
    private void Saldiri()
    {
        if (mode_yilana == 1)
        {
            saldiri_b = true;
            return;
        }

        if (MesafeLim())
        {
            saldiri_c += Time.deltaTime;

            // The timer keeps running during another creature's attack, so a decision can come
            // right after it ends.
            if (Ana.saldiri_var_b) return;

            if (saldiri_c > saldiri_t)
            {
                saldiri_c = 0.0f;
                saldiri_t = Random.Range(2, 5);

                if (saldiri_b)
                {
                    float p = 1.0f - courage;
                    if (Ana.Sans(p))
                    {
                        saldiri_b = false;
                    }
                }
                else
                {
                    float p = courage;
                    if (Ana.Sans(p)) saldiri_b = true;

                }
            }
        }
        else
        {
            saldiri_b = false;
            saldiri_c = 0.0f;
            saldiri_t = 1.0f;
        }
    }

    private bool MesafeLim()
    {
        float met = Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
        // Example: uzak_mesa 100 gives a limit of 20.
        float lim = (Ana.uzak_mesa * 0.2f);
        if (met < lim) return true;
        return false;
    }

    /// <summary>
    /// eng is set to 1 by Imp and lowered by hits. anger becomes Ana.darbe_t when this creature
    /// strikes. courage is the start-attack chance in Saldiri.
    /// </summary>
    float eng = 20.0f;       //canı var
    float anger = 1.0f;      //öfke
    float courage = 0.5f;  //saldırgan

    private float MesafeKac()
    {
        return Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
    }

    private float olu_c;

    /// <summary>
    /// Projects a point 4 above the creature to viewport space and rescales it to a 1280x720 layout
    /// centred on zero. Example: 2560x1080 gives oran 0.42 and width 1280*1.333 ≈ 1707 at height
    /// 720, while 1920x1080 gives exactly 1280x720.
    /// </summary>
    void EngBar()
    {
        if (rende.isVisible == false) return;
        if (mode_yilana == 3) return;
        if (mode_yilana == 0) return;
        Vector3 p = transform.position + transform.TransformDirection(Vector3.up * 4.0f);
        Vector3 v = Ana.play_cam.WorldToViewportPoint(p);


        float width = Screen.width;
        float height = Screen.height;
        float oran = height / width;
        float toplam_genislik = 0.5625f;
        float oran2 = toplam_genislik / oran;
        if (oran <= toplam_genislik)
        {
            width = 1280 * oran2;
            height = 720;
        }
        else
        {
            height = 720 * (1/oran2);
            width = 1280;
        }


        v.x *= width;
        v.x -= width / 2.0f;
        v.y *= height;
        v.y -= height / 2.0f;
    }

    private bool hit_b = false;
    private float hit_c = 0.0f;

    private GameObject meco_go;

    void Anim()
    {
        // For 0.7 s after a hit, Hit Back overrides every other clip, death included.
        if (hit_b)
        {
            hit_c += Time.deltaTime;

            if (hit_c > 0.7f)
            {
                hit_b = false;
            }
            else
            {
                if (GetComponent<Animation>().IsPlaying(an9) == false)
                {
                    GetComponent<Animation>().CrossFade(an9, 0.03f);
                }
                return;
            }
        }
        
        // Death plays once and is held at 0.86 of its length. After 3 s the reward is paid and Exp
        // runs. Exp clears expimp, which stops Update, so the reward is paid only once.
        if (mode == 0)
        {
            if (GetComponent<Animation>().IsPlaying(an4) == false)
            {
                GetComponent<Animation>().CrossFade(an4, 0.03f);
                olu_c = 0;
            }
            else if (GetComponent<Animation>()[an4].normalizedTime > 0.85f)
            {
                GetComponent<Animation>()[an4].normalizedTime = 0.86f;
            }
            

            olu_c += Time.deltaTime;
            if (olu_c > 3.0f)
            {
                Ana.PuanAdd(100);
                Ana.gorev_c++;
                if (Ana.gorev_c >= Ana.gorev_h)
                {
                    Ana.LevelOk();
                }

                Exp();
            }
            return;
        }


        if (mode == 2)
        {
            if (mov_mode == 0)
            {
                if (GetComponent<Animation>().IsPlaying(an3) == false)
                {
                    // The run speed is 0.133 per unit of hiz (hiz 7.5 gives about 1.0) and is set
                    // only when the clip starts.
                    GetComponent<Animation>()[an3].speed = 0.133f * hiz;
                    GetComponent<Animation>().CrossFade(an3, 0.05f);
                }
            }
            else if(mov_mode == 1)
            {
                if (GetComponent<Animation>().IsPlaying(an2) == false)
                {
                    GetComponent<Animation>().CrossFade(an2, 0.05f);
                }
            }
            else if (mov_mode == 2)
            {

                // Standing still plays Fight Idle; turning in place uses the same clip, since an1
                // and an2 name one clip.
                if (rot_sureci_b)
                {
                    if (GetComponent<Animation>().IsPlaying(an2) == false)
                    {
                        GetComponent<Animation>().CrossFade(an2, 0.1f);
                    }
                }
                else
                {
                    if (GetComponent<Animation>().IsPlaying(an1) == false)
                    {
                        GetComponent<Animation>().CrossFade(an1, 0.1f);
                    }
                }
            }
            else if( mov_mode == 3)
            {
                if (ykn_b)
                {
                    if (GetComponent<Animation>().IsPlaying(an3) == false)
                    {
                        GetComponent<Animation>().CrossFade(an3, 0.05f);
                    }
                    return;
                }

                switch (saldiri_anim)
                {
                    case 0:
                        if (GetComponent<Animation>().IsPlaying(an6) == false)
                        {
                            // A strike starts only if no creature holds the attack slot. It claims
                            // the slot and sets Ana's hit values: the hit lasts anger seconds and
                            // pushes 150 along this creature's forward axis.
                            if (Ana.saldiri_var_b== false)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0;
                                Ana.darbe_t = anger;

                                Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection(Vector3.forward * 150);

                                GetComponent<Animation>().CrossFade(an6, 0.1f);
                            }
                        }

                        else if (GetComponent<Animation>()[an6].normalizedTime > 0.85f)
                        {
                            // At 85% of the clip the strike ends; the idle clip takes over and the
                            // next push direction is drawn from 0..2.
                            GetComponent<Animation>().Stop(an6);
                            if (GetComponent<Animation>().IsPlaying(an1) == false)
                            {
                                GetComponent<Animation>().CrossFade(an1, 0.05f);
                            }
                            saldiri_anim = Random.RandomRange(0, 3);
                        }
                        break;
                    case 1:
                        if (GetComponent<Animation>().IsPlaying(an7) == false)
                        {
                            if (Ana.saldiri_var_b == false)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0;
                                Ana.darbe_t = anger;

                                // Same as case 0, but the push is along the creature's left axis.
                                Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection(Vector3.left * 150);

                                GetComponent<Animation>().CrossFade(an7, 0.1f);
                            }
                        }

                        else if (GetComponent<Animation>()[an7].normalizedTime > 0.85f)
                        {
                            GetComponent<Animation>().Stop(an7);
                            if (GetComponent<Animation>().IsPlaying(an1) == false)
                            {
                                GetComponent<Animation>().CrossFade(an1, 0.05f);
                            }
                            saldiri_anim = Random.RandomRange(0, 3);
                        }
                        break;
                    case 2:
                        if (GetComponent<Animation>().IsPlaying(an8) == false)
                        {
                            if (Ana.saldiri_var_b == false)
                            {
                                Ana.saldiran_go = gameObject;
                                Ana.saldiri_var_b = true;
                                Ana.darbe_direk_b = true;
                                Ana.darbe_c = 0;
                                Ana.darbe_t = anger;

                                // Same again, with the push along the right axis.
                                Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection(Vector3.right * 150);

                                GetComponent<Animation>().CrossFade(an8, 0.1f);
                            }
                        }

                        else if (GetComponent<Animation>()[an8].normalizedTime > 0.85f)
                        {
                            GetComponent<Animation>().Stop(an8);
                            if (GetComponent<Animation>().IsPlaying(an1) == false)
                            {
                                GetComponent<Animation>().CrossFade(an1, 0.05f);
                            }
                            saldiri_anim = Random.RandomRange(0, 3);
                        }
                        break;
                }
            }
        }

        else if (mode == 1)
        {
            if (rot_sureci_b)
            {
                if (GetComponent<Animation>().IsPlaying(an2) == false)
                {
                    GetComponent<Animation>().CrossFade(an2, 0.1f);
                }
            }
            else if (Ana.Sans(0.3f))
            {
                // Both idle branches start a clip only when neither idle clip is playing, so a
                // clip once begun runs to its end.
                if (GetComponent<Animation>().IsPlaying(an0) == false && GetComponent<Animation>().IsPlaying(an1) == false)
                {
                    GetComponent<Animation>().CrossFade(an1, 0.2f);
                }
            }
            else
            {
                if (GetComponent<Animation>().IsPlaying(an1) == false && GetComponent<Animation>().IsPlaying(an0) == false)
                {
                    GetComponent<Animation>().CrossFade(an0, 0.2f);
                }
            }
        }
        

    }

    /// <summary>
    /// Keeps the creature from tipping over and damps its motion. Pitch beyond ±45 is eased back 1
    /// degree per frame, and beyond ±74 it snaps back by 74. Roll has the same limits at ±45 and
    /// ±60.
    /// </summary>
    void Duzeltme()
    {
        float xac, zac;
        float l, l2;
        float f;



        xac = Ana.Aci180(transform.rotation.eulerAngles.x);
        zac = Ana.Aci180(transform.rotation.eulerAngles.z);

        l  = 45;
        f  = 1;
        l2 = 74;

        if (xac > l) transform.Rotate(-f, 0, 0);
        if (xac < -l) transform.Rotate(-(-f / f), 0, 0);
        if (xac > l2) transform.Rotate(-l2, 0, 0);
        if (xac < -l2) transform.Rotate(-(-l2 / f), 0, 0);



        l  = 45;
        f  = 1;
        l2 = 60;

        if (zac > l) transform.Rotate(0, 0, -f);
        if (zac < -l) transform.Rotate(0, 0, -(-f));
        if (zac > l2) transform.Rotate(0, 0, -l2);
        if (zac < -l2) transform.Rotate(0, 0, -(-l2));









        // Damps spin and horizontal drift each frame.
        GetComponent<Rigidbody>().angularVelocity *= 0.9f;

        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.987f,
                              GetComponent<Rigidbody>().velocity.y*0.998f,
                              GetComponent<Rigidbody>().velocity.z * 0.987f);


        // Speeds up falling: vy -1 becomes -0.998, then -1.397. Horizontal speed is damped again
        // to 0.97.
        if(GetComponent<Rigidbody>().velocity.y < 0) GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.97f,
                              GetComponent<Rigidbody>().velocity.y * 1.4f,
                              GetComponent<Rigidbody>().velocity.z * 0.97f);

    }

    void OnCollisionEnter(Collision co)
    {
        // Colliders whose names start with 'T' are ignored.
        if (co.collider.name[0] == 'T') return;

        // The padding lets Substring(0, 4) work on names shorter than four characters.
        string isim = co.collider.name + "12345";
        char son = isim[4];
        isim = isim.Substring(0, 4);

        if(isim == "kaya")
        {
            carpma = true;
        }
        else if (isim == "agac")
        {
            carpma = true;
            // Only trees also cause the knockback in Update.
            carpzip = true;
        }

        isim = isim.Substring(0, 2);
        // Touching a collider whose name starts with "av" triggers the slowdown without a turn.
        if (isim == "av") yavaslatma_b = true;

        if (carpma) yavaslatma_b = true;
    }

    void OnTriggerEnter(Collider co)
    {
        string isim = co.name + "abcde";
        isim = isim.Substring(0, 5);
        // A trigger whose name starts with "arrow" counts as a hit.
        if (isim == "arrow")
        {
            Debug.Log("mllll");
            Vuruldun();
        }
    }

    /// <summary>
    /// Takes hitpower off eng and adds 10 points. At zero eng it marks the creature dead and adds 5
    /// to Ana.select_gold; otherwise it starts the Hit Back reaction.
    /// </summary>
    void HitFromAAAA(float hitpower)
    {
        Debug.Log("opo");
        if (mode == 0) return;
        if (mode == 0) return;
        eng -= hitpower;
        if(mode != 0) Ana.PuanAdd(10);

        if (eng <= 0.0f)
        {
            eng = 0.0f;
            mode = 0;


            Ana.select_gold += 5;
        }

        if (mode != 0)
        {
            hit_b = true;
            hit_c = 0;
        }
    }

    /// <summary>
    /// Each arrow costs 1.6 eng. After Imp sets eng to 1, a single arrow kills.
    /// </summary>
    public void Vuruldun()
    {


        if (mode == 0) return;
        eng -= 1.6f;



        // A surviving creature speeds up to hiz_max + 4, and the hiz timer restarts.
        hiz = hiz_max + 4;
        hiz_c = 0;

        // Adds 10 plus Ana.vurus_puan points, even for the killing hit.
        Ana.PuanAdd((uint)(10+Ana.vurus_puan));

        if (eng <= 0.0f)
        {
            eng = 0.0f;
            mode = 0;
        }

        if (mode != 0)
        {
            hit_b = true;
            hit_c = 0;
        }
    }



    /// <summary>
    /// Stores the object that Exp and Imp send their messages to.
    /// </summary>
    void Meco(GameObject go)
    {
        meco_go = go;
    }

    /// <summary>
    /// Parks the creature: it messages meco_go, stops Update and animation, moves the object to a
    /// fixed spot far above the origin, disables its collider and puts the Rigidbody to sleep.
    /// </summary>
    void Exp()
    {
        meco_go.SendMessage("Exp");
        expimp = false;
        GetComponent<Animation>().Stop();
        gameObject.transform.position = new Vector3(0, 1.234567e6f, 0);
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        cldr.enabled = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 0, 0.0f);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0f, 0f, 0f);
        GetComponent<Rigidbody>().Sleep();
    }

    /// <summary>
    /// Revives the creature from an encoded index.
    /// </summary>
    void Imp(uint renk_zorluk)
    {
        meco_go.SendMessage("Imp");

        // Example: 2015 gives level 2 and entry 15 of Ana.levs[2].avlar.
        uint level = renk_zorluk / 1000;
        uint index = renk_zorluk % 1000;

        


        eng = 1.0f;
        rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
        cldr.enabled = true;
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        expimp                       = true;
        carpma                       = false;
        don_b                        = false;
        mode                         = 2;
        hiz_sinirli                  = 1.0f;
        mov_mode                     = 0;
        idle_o                       = 0.8f;
        idle_min_t                   = 0.5f;
        idle_max_t                   = 2f;
        float ham, oran;
        // Each tuning value ham is scaled by man_zorluk + 0.5 and capped at 1 as oran.
        float carpan                 = Ana.man_zorluk + 0.5f;
        ham                        = Ana.levs[level].avlar[index].hiz_p;
        oran                      = carpan * ham;
        if (oran > 1) oran     = 1;
        // Example: oran 0.5 gives 1.5 s and a maximum of 6 s before the hiz timer may drop into
        // idle; oran 1 gives 0.5..2 s.
        hiz_min_t                    = 0.5f + 2.0f * (1.0f - oran);
        hiz_max_t                    = hiz_min_t * 4.0f;
        hiz_t                        = 1;



        ham                        = Ana.levs[level].avlar[index].hiz_v;
        oran                      = carpan * ham;
        if (oran > 1) oran     = 1;
        // oran 0 gives 0.4 times speedrun, oran 1 gives 1.1 times. The current speed hiz starts at
        // speedrun itself.
        hiz_min                      = (0.4f + 0.7f * (oran)) * Ana.speedrun;
        hiz_max                      = hiz_min * 1.5f;
        hiz                          = Ana.speedrun;
        ham                        = Ana.levs[level].avlar[index].rot_p;
        oran                      = carpan * ham;
        if (oran > 1) oran     = 1;
        // A higher rot_p gives more frequent free turns: oran 1 gives 0.1..0.3 s, oran 0 gives
        // 1.7..5.1 s.
        rot_min_t                    = 0.1f + 1.6f * (1.0f - oran);
        rot_max_t                    = rot_min_t * 3.0f;
        rot_t                        = 1.0f;



        ham                        = Ana.levs[level].avlar[index].rot_t;
        oran                      = carpan * ham;
        if (oran > 1) oran     = 1;
        // Ends between 0.01 and 0.2, so free turns take 0.1..2 s.
        roty_sertlik                 = 0.1f + 1.9f * (1.0f - oran);
        roty_sertlik                *= 0.1f;
        
        ham                        = Ana.levs[level].avlar[index].rot_y;
        oran                      = carpan * ham;
        if (oran > 1) oran     = 1;
        // oran 0 gives free turns of 5..20 degrees, oran 1 gives 22..88.
        roty_genis_min               = 5.0f + 17.0f * oran;
        roty_genis_max               = roty_genis_min * 4.0f;
        

        ham                        = Ana.levs[level].avlar[index].rot_o;
        // Not scaled by carpan: rot_o 0 gives 0.9, rot_o 1 gives 0.1.
        rot_denge_o                  = 0.1f + 0.8f*(1.0f-ham);

        transform.rotation      = Quaternion.Euler(Vector3.zero);
        // Resets the heading and sends the creature downward at 20.
        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, -20.0f, GetComponent<Rigidbody>().velocity.z);

        // ekA 1 gives a 0.7 s hit and ekA 0 gives 2.7 s.
        anger = 0.7f + (1.0f-Ana.levs[level].avlar[index].ekA)*2.0f;
        courage = Ana.levs[level].avlar[index].ekB;

        rb.mass = 2.0f * transform.lossyScale.x;
    }
}
