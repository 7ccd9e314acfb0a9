/*
 * Runs one object from its activation in Imp to its removal in Exp. Each Update, while Ana.game_b
 * and expimp are both set, it records its distance in the shared Ana.rn list, may freeze its
 * Rigidbody while it is not rendered, levels its tilt, and sorts its distance to Ana.yilannokta
 * into mode_yilana. In mode 2 it then picks a turn (RotKontrol), carries it out (Rot) and moves
 * (MovCtrl, then Mov). Collision and trigger handlers only set flags that the next RotKontrol and
 * MovCtrl read, and hits lower eng until mode 0 starts the clip in an4. Several static Ana fields
 * are shared with other objects, above all the single attack slot held in Ana.saldiran_go and
 * Ana.saldiri_var_b.
 */
using UnityEngine;

public class elephant_sc : MonoBehaviour
{
    /// <summary>
    /// rot_sureci_b is set while Rot is carrying out a turn. rot_emir_b is set when a RotEmirVer
    /// method has stored an order that Rot has not started yet.
    /// </summary>
    bool rot_sureci_b = false;
    bool rot_emir_b = false;
    /// <summary>
    /// rot_nihai_y is the turn size, relative to the heading at the time of the order. rot_top_y is
    /// the amount of it already applied.
    /// </summary>
    float rot_nihai_y;
    float rot_hedef_t;
    float rot_dy;
    float rot_top_y = 0f;
    /// <summary>
    /// mov_mode is chosen by MovCtrl and read by Mov and Anim: 0 is full speed hiz, 1 is
    /// hiz_sinirli, 2 is standing still and 3 is closing in on Ana.aaaaBas.
    /// </summary>
    int mov_mode;
    float idle_o;
    float idle_min_t;
    float idle_max_t;
    float idle_t = 1f;
    float idle_c = 0f;
    float hiz;
    float hiz_c = 0f;
    float hiz_t = 1f;
    float hiz_min;
    float hiz_max;
    float hiz_min_t;
    float hiz_max_t;
    float hiz_sinirli;
    float rot_t = 1f;
    float rot_c = 0f;
    float rot_min_t;
    float rot_max_t;
    float rot_denge_o;
    float roty_sertlik;
    float roty_genis_min;
    float roty_genis_max;
    Renderer rende;
    public bool expimp = false;
    /// <summary>
    /// bk, bk_c and bk_t form a lock. After RotKontrol issues a turn order, it makes no new
    /// decision until bk_c passes bk_t.
    /// </summary>
    float bk_c = 0f;
    float bk_t = 0f;
    bool bk = false;
    public Rigidbody rb;
    public Texture[] tx;
    Collider cldr;
    const float LIM_SU = 7f;
    const float LIM_SU_RED = 7f;
    const float LIM_SINIR = 9f;
    const float AGAC_MESAFE = 29f;
    int mode_yilana = 0;
    Vector3 pos;
    bool don_b = false;
    /// <summary>
    /// mode 0 is reached only when eng drops to 0. Modes 1 and 2 are switched by IdleCtrl, and only
    /// mode 2 turns and moves.
    /// </summary>
    int mode = 0;
    bool carpma = false;
    float c_don = 0f;
    bool yavaslatma_b = false;
    float yavaslatma_c;
    bool carpzip = false;
    public bool sleep = false;
    AudioSource as_1;
    AudioSource as_2;
    float c_au = 0f;
    float t_au = 0f;
    string an0;
    string an1;
    string an2;
    string an3;
    string an4;
    string an5;
    string an6; string an7; string an8; string an9;
    bool saldiri_b = false;
    bool hit_b = false;
    bool ykn_b = false;
    float saldiri_c = 0f;
    float saldiri_t = 0f;
    float hit_c = 0f;
    int saldiri_anim = 0;
    float eng;
    float anger;
    float courage;
    float olu_c;
    GameObject meco_go;
    /// <summary>
    /// Start needs at least two AudioSource components, or audios[1] throws. Because an1 and an2
    /// name the same clip, as do an4, an5 and an9, and an6 to an8, they share one AnimationState
    /// per clip, so the last speed set wins. The idle_03 clip ends at 0.5 and the death clip at
    /// 0.5.
    /// </summary>
    void Start()
    {
        expimp = false;
        rende = gameObject.GetComponentInChildren<Renderer>();
        rb = gameObject.GetComponent("Rigidbody") as Rigidbody;
        rb.mass = 100f;
        cldr = gameObject.GetComponentInChildren<Collider>();
        pos = transform.position;
        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
        as_1 = audios[0];
        as_2 = audios[1];
        an0 = "idle_eat";
        an1 = "idle_03";
        an2 = "idle_03";
        an3 = "run_fast";
        an4 = "death";
        an5 = "death";
        an6 = "attack_01"; an7 = "attack_01"; an8 = "attack_01";
        an9 = "death";
        GetComponent<Animation>()[an0].speed = 0.9f;
        GetComponent<Animation>()[an1].speed = 0.9f;
        GetComponent<Animation>()[an2].speed = 0.5f;
        GetComponent<Animation>()[an3].speed = 1f;
        GetComponent<Animation>()[an4].speed = 0.9f;
        GetComponent<Animation>()[an5].speed = 0.9f;
        GetComponent<Animation>()[an6].speed = 2f;
        GetComponent<Animation>()[an7].speed = 2f;
        GetComponent<Animation>()[an8].speed = 2f;
        GetComponent<Animation>()[an9].speed = 0.5f;
    }
    /// <summary>
    /// Order matters here. Radar and EngBar run even while the object is frozen, but a frozen
    /// object that is neither visible nor in mode 0 returns before any movement, animation or
    /// sound.
    /// </summary>
    void Update()
    {
        if (!Ana.game_b) { return; }
        if (!expimp) { return; }
        EngBar();
        Radar();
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
        else
        {
            // Near the ground (less than 0.7 above Ana.TerH) with mode_yilana 0 or 3, c_don jumps
            // to 10, so the check below freezes at once unless Ana.donma_t is 10 or more. Near the
            // ground with mode_yilana 1 or 2, c_don builds up over frames. Higher up, it restarts
            // from one frame's deltaTime each time.
            if (!rende.isVisible && mode != 0)
            {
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
                    Don();
                    return;
                }
            }
        }
        Duzeltme();
        if (mode != 0)
        {
            Yilana();
            IdleCtrl();
            if (mode == 2)
            {
                RotKontrol();
                Rot();
                MovCtrl();
                Mov();
                // carpzip comes from hitting a collider whose name starts with "agac". The object
                // gets an upward and backward force plus a direct shift of 0.5 back and 0.3 up.
                // Setting rot_t to rot_c + 0.3 makes RotSerbest issue a new turn after 0.3 more
                // seconds.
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
        Anim();
        Au();
    }
    /// <summary>
    /// The distance is measured from a point 0.1 ahead of the object. The bands are tested in
    /// order, so the first match wins: for example, with yakin_mesa 5 and kova_mesa 15, a distance
    /// of 10 gives mode_yilana 2. A distance above uzak_mesa gives 3, and anything else gives 0.
    /// </summary>
    void Yilana()
    {
        Vector3 pp = transform.position;
        pp += transform.TransformDirection(Vector3.forward * 0.1f);
        float mes = Vector3.Distance(pp, Ana.yilannokta.transform.position);
        // Ana.enkuc_mes keeps the smallest distance reported by any object that runs this method.
        if (mes < Ana.enkuc_mes) { Ana.enkuc_mes = mes; }
        if (mes < Ana.yakin_mesa)
        {
            // This object takes the shared Ana.saldiran_go slot only while no attack is running.
            // It gives up Ana.yakin_av_var only if it still holds that slot.
            if (!Ana.saldiri_var_b) { Ana.saldiran_go = gameObject; Ana.yakin_av_var = true; }
        }
        else
        {
            if (Ana.saldiran_go == gameObject) { Ana.yakin_av_var = false; }
        }
        if (mes < Ana.yakin_mesa)
        {
            mode_yilana = 1;
            bk_t = 0f;
        }
        else if (mes < Ana.kova_mesa)
        {
            mode_yilana = 2;
        }
        else
        {
            if (mes > Ana.uzak_mesa)
            {
                mode_yilana = 3;
            }
            else
            {
                mode_yilana = 0;
            }
        }
    }
    /// <summary>
    /// Sound is rescheduled every t_au seconds. mode_yilana 0 or 3 stops both sources, and 1 or 2
    /// lets Ana.Sans pick as_1 or as_2 and stops the other. In mode 0 both sources are stopped
    /// every frame.
    /// </summary>
    void Au()
    {
        if (mode == 0)
        {
            if (as_1.isPlaying) { as_1.Stop(); }
            if (as_2.isPlaying) { as_2.Stop(); }
            return;
        }
        as_1.volume = 0.9f * Ana.set_sound;
        as_2.volume = 0.9f * Ana.set_sound;
        c_au += Time.deltaTime;
        if (c_au > t_au)
        {
            c_au = 0f;
            int audio = 0;
            if (mode_yilana == 0) { audio = 0; }
            else if (mode_yilana == 1) { audio = 2; }
            else if (mode_yilana == 2) { audio = 1; }
            else if (mode_yilana == 3) { audio = 0; }
            // When the distance asks for a sound, a coin flip picks which of the two plays.
            if (audio != 0) { if (Ana.Sans(0.5f)) { audio = 1; } else { audio = 2; } }
            switch (audio)
            {
                case 0:
                    if (as_1.isPlaying) { as_1.Stop(); }
                    if (as_2.isPlaying) { as_2.Stop(); }
                    t_au = Random.Range(0.5f, 1f);
                    break;
                case 1:
                    t_au = Random.Range(0.5f, 1.5f);
                    if (as_2.isPlaying) { as_2.Stop(); }
                    if (!as_1.isPlaying) { as_1.Play(); }
                    break;
                case 2:
                    t_au = Random.Range(0.3f, 0.9f);
                    if (as_1.isPlaying) { as_1.Stop(); }
                    if (!as_2.isPlaying) { as_2.Play(); }
                    break;
            }
        }
    }
    /// <summary>
    /// While the bk lock runs, the method only advances bk_c, so a new order cannot cut off the
    /// previous one before bk_t. The checks after it go in priority order: outside Ana.TH, water
    /// ahead, collision flag, attack, Ana.aaaaBas nearby, a tree ray hit, and finally free turning.
    /// </summary>
    void RotKontrol()
    {
        if (bk)
        {
            bk_c += Time.deltaTime;
            if (bk_c > bk_t)
            {
                bk_c = 0f; bk = false;
            }
            return;
        }
        if (mode == 1) { return; }
        bool sinir_disi = false;
        Vector3 ilksd;
        float y;
        bool su_onde = false;
        bool yilan_yakin = false;
        if (Mathf.Abs(transform.position.x) > Ana.TH) { sinir_disi = true; }
        if (Mathf.Abs(transform.position.z) > Ana.TH) { sinir_disi = true; }
        if (sinir_disi)
        {
            rot_t = 3f;
            int oo2 = 0;
            y = Random.Range(10, 320);
            Quaternion ilk_rot = transform.rotation;
            Transform tr2 = transform;
            tr2.Rotate(0, y, 0);
            ilksd = transform.position + tr2.TransformDirection(Vector3.forward * LIM_SINIR);
            // This is the same Transform object, not a copy, so each Rotate turns the animal
            // itself; its heading is put back before RotEmirVerEuler orders the turn.
            while ((Mathf.Abs(ilksd.z) > Ana.TH || Mathf.Abs(ilksd.x) > Ana.TH) && oo2 < 11)
            {
                tr2.Rotate(0, 30, 0);
                oo2++;
                ilksd = transform.position + tr2.TransformDirection(Vector3.forward * LIM_SINIR);
            }
            float hedef_y = tr2.rotation.eulerAngles.y;
            transform.rotation = ilk_rot;
            RotEmirVerEuler(hedef_y, 0.9f);
            // The 0.9-second turn gets a 2-second lock, so the object keeps its new heading for
            // about 1.1 seconds before deciding again.
            bk = true; bk_c = 0f; bk_t = 2f;
            return;
        }
        ilksd = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
        y = Ana.TerHLimitsiz(ilksd.x, ilksd.z);
        if (y < Ana.su_y) { su_onde = true; }
        if (mode_yilana == 1 || mode_yilana == 2) { yilan_yakin = true; }
        if (saldiri_b) { yilan_yakin = false; }
        // carpma is cleared as soon as it is read, so one collision produces exactly one escape
        // turn: carpmak when Ana.aaaaBas is not close, yilankacis when it is.
        if (!su_onde)
        {
            if (!yilan_yakin)
            {
                if (carpma) { carpma = false; carpmak(); return; }
            }
            else
            {
                if (carpma) { carpma = false; yilankacis(); return; }
            }
            Saldiri();
            // While attacking, the object turns over 0.4 seconds to face Ana.yilannokta and checks
            // again after 0.45 seconds, so it keeps tracking a moving target.
            if (saldiri_b)
            {
                {
                    Vector3 pp = Ana.yilannokta.transform.position;
                    pp += Ana.yilannokta.transform.TransformDirection(Vector3.forward * 0);
                    Vector3 pp2 = transform.position;
                    pp2 += transform.TransformDirection(Vector3.forward * 0);
                    Quaternion np = Quaternion.LookRotation(pp - pp2);
                    RotEmirVerQuad(np, 0.4f);
                }
                bk = true; bk_c = 0f; bk_t = 0.45f;
                return;
            }
            if (yilan_yakin)
            {
                {
                    // If one step of 0.2 forward brings the object closer to Ana.aaaaBas, it turns
                    // to Ana.aaaaBas's own yaw plus a whole-number offset from -75 to 74 degrees.
                    // Otherwise it keeps turning freely.
                    ilksd = transform.position + transform.TransformDirection(Vector3.forward * 0.2f);
                    if (Vector3.Distance(ilksd, Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position, Ana.aaaaBas.transform.position))
                    {
                        y = Ana.aaaaBas.transform.rotation.eulerAngles.y;
                        float u = Random.Range(-75, 75);
                        y += u;
                        RotEmirVerEuler(y, 0.9f);
                        bk = true; bk_c = 0f; bk_t = 1.2f;
                    }
                    else
                    {
                        RotSerbest();
                        return;
                    }
                }
                return;
            }
            Ray ray;
            RaycastHit hit0;
            {
                Vector3 or = transform.position;
                Vector3 di = transform.TransformDirection(Vector3.forward * 1f);
                ray = new Ray(or, di);
                Debug.DrawRay(or, di);
                if (Physics.Raycast(ray, out hit0, AGAC_MESAFE))
                {
                    // Padding the name with five characters lets Substring(0, 4) work even on
                    // names shorter than four characters. A ray hit on a collider whose name
                    // starts with "agac", within AGAC_MESAFE, gives a positive turn of 10 to 30
                    // degrees.
                    string na = hit0.collider.name + "12345";
                    if (na.Substring(0, 4) == "agac")
                    {
                        float y2 = Random.Range(10f, 30f);
                        RotEmirVerSagaSola(y2, 0.3f);
                        bk = true; bk_c = 0f; bk_t = 0.35f;
                        return;
                    }
                }
            }
            RotSerbest();
            return;
        }
        // Water ahead: lengthen the free-turn timer and search headings at 30-degree steps for
        // ground at least 0.1 above su_y. As in the border case, the animal's own transform is
        // turned for the search and put back before the order.
        rot_t *= 5f;
        int oo = 0;
        y = Random.Range(10, 320);
        Quaternion ilk_rot2 = transform.rotation;
        Transform tr = transform;
        tr.Rotate(0, y, 0);
        ilksd = transform.position + tr.TransformDirection(Vector3.forward * LIM_SU);
        float h = Ana.TerHLimitsiz(ilksd.x, ilksd.z);
        while (h < Ana.su_y + 0.1f && oo < 11)
        {
            tr.Rotate(0, 30, 0);
            oo++;
            ilksd = transform.position + tr.TransformDirection(Vector3.forward * LIM_SU);
            h = Ana.TerHLimitsiz(ilksd.x, ilksd.z);
        }
        float hedef_y2 = tr.rotation.eulerAngles.y;
        transform.rotation = ilk_rot2;
        RotEmirVerEuler(hedef_y2, 0.3f);
        bk = true; bk_c = 0f; bk_t = 2f;
    }
    /// <summary>
    /// This gives a relative turn of 150 to 210 degrees over 0.3 seconds, and no new decision for 1
    /// second.
    /// </summary>
    void carpmak()
    {
        float y2 = Random.Range(150f, 210f);
        RotEmirVerSagaSola(y2, 0.3f);
        bk = true; bk_c = 0f; bk_t = 1f;
    }
    /// <summary>
    /// Picks a heading inside both the window 75 degrees either side of the player's facing and the
    /// window 100 to 260 degrees from its own facing. If these do not overlap, the second window
    /// alone is used. The player's window is taken at its turn nearest the animal's back, so
    /// neither window wraps at 180.
    /// </summary>
    void yilankacis()
    {
        float y;
        float bas_b, bas_a, geri_b, geri_a;
        float geri_min, geri_max, bas_min, bas_max;
        float ortak_min = 0f, ortak_max = 0f;
        // y is the yaw of Ana.aaaaBas, put within a half turn of the object's back yaw. The bas
        // window is y - 75 to y + 75.
        y = transform.rotation.eulerAngles.y + 180f + Ana.Aci180(Ana.aaaaBas.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y - 180f);
        y += 75f;
        bas_a = y;
        y -= 150f;
        bas_b = y;
        if (bas_b < bas_a) { bas_min = bas_b; bas_max = bas_a; }
        else { bas_min = bas_a; bas_max = bas_b; }
        // For an own yaw of 30, geri_a is 290 and geri_b is 130, so the window is 130 to 290. If
        // the bas window were 150 to 300, the overlap would be 150 to 290.
        y = transform.rotation.eulerAngles.y;
        y += 260f;
        geri_a = y;
        y -= 160f;
        geri_b = y;
        if (geri_b < geri_a) { geri_min = geri_b; geri_max = geri_a; }
        else { geri_min = geri_a; geri_max = geri_b; }
        if (bas_min < geri_min) { ortak_min = geri_min; }
        else { ortak_min = bas_min; }
        if (bas_max < geri_max) { ortak_max = bas_max; }
        else { ortak_max = geri_max; }
        if (ortak_min < ortak_max)
        {
            y = Random.Range(ortak_min, ortak_max);
        }
        else
        {
            y = Random.Range(geri_min, geri_max);
        }
        RotEmirVerEuler(y, 0.9f);
        bk = true; bk_c = 0f; bk_t = 1f;
        return;
    }
    /// <summary>
    /// Called every frame that RotKontrol reaches it. When rot_c passes rot_t, it orders a turn of
    /// roty_genis_min to roty_genis_max degrees, made negative when Ana.Sans(rot_denge_o) holds,
    /// lasting roty_sertlik * 10 seconds. With a tuning oran of 0.5, that is 13.5 to 54 degrees
    /// over 1.05 seconds.
    /// </summary>
    void RotSerbest()
    {
        rot_c += Time.deltaTime;
        if (rot_c > rot_t)
        {
            rot_c = 0f;
            rot_t = Random.Range(rot_min_t, rot_max_t);
            float q = 0;
            float RSZ = roty_sertlik * 10f;
            float dy = Random.Range(roty_genis_min, roty_genis_max);
            if (Ana.Sans(rot_denge_o))
            {
                dy *= -1f;
            }
            q = dy;
            RotEmirVerSagaSola(q, RSZ);
        }
    }
    /// <summary>
    /// RotEmirVerSagaSola takes a turn size relative to the current heading. RotEmirVerQuad and
    /// RotEmirVerEuler take a target and subtract the current yaw. All three clear rot_sureci_b,
    /// which cancels any turn in progress so that Rot starts the new order on its next call.
    /// </summary>
    void RotEmirVerSagaSola(float y, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }
    void RotEmirVerQuad(Quaternion q, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(q.eulerAngles.y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }
    void RotEmirVerEuler(float y, float t)
    {
        rot_sureci_b = false;
        rot_nihai_y = Ana.Aci180(y - transform.rotation.eulerAngles.y);
        rot_hedef_t = t;
        rot_emir_b = true;
    }
    /// <summary>
    /// Each frame turns by rot_nihai_y times deltaTime over rot_hedef_t. The last step is cut to
    /// the remaining amount. For example, 90 degrees over 0.9 seconds at 0.02 per frame is 2
    /// degrees a frame, finished after 45 frames. Pitch and roll are kept.
    /// </summary>
    void Rot()
    {
        if (!rot_sureci_b && rot_emir_b)
        {
            rot_emir_b = false;
            rot_sureci_b = true;
            rot_top_y = 0f;
        }
        if (rot_sureci_b)
        {
            rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t;
            float ry = Mathf.Abs(rot_nihai_y) - Mathf.Abs(rot_top_y);
            if (ry < Mathf.Abs(rot_dy))
            {
                rot_dy = (Mathf.Sign(rot_dy) * ry);
                rot_sureci_b = false;
            }
            float q = transform.rotation.eulerAngles.y;
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, q + rot_dy, transform.rotation.eulerAngles.z);
            rot_top_y += rot_dy;
        }
    }
    /// <summary>
    /// In mode 1, nearness (mode_yilana 1 or 2) switches to mode 2 at once. Otherwise, each time
    /// idle_t runs out, Ana.Sans(w) decides whether to stay, and w drops to 0.3 when mode_yilana is
    /// 3. While idle_t has not run out, the method returns before the hiz timer.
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
                    float w = idle_o;
                    if (mode_yilana == 3) { w = 0.3f; }
                    idle_c = 0f;
                    idle_t = Random.Range(idle_min_t, idle_max_t);
                    if (!Ana.Sans(w))
                    {
                        mode = 2;
                    }
                }
                else
                {
                    return;
                }
            }
        }
        // Each time hiz_t runs out, the object goes to mode 1 unless Ana.yilannokta is within
        // kova_mesa. Vuruldun resets hiz_c, which delays this switch.
        hiz_c += Time.deltaTime;
        if (hiz_c > hiz_t)
        {
            hiz_c = 0f;
            hiz_t = Random.Range(hiz_min_t, hiz_max_t);
            if (mode_yilana == 1 || mode_yilana == 2) { return; }
            mode = 1;
            return;
        }
    }
    void MovCtrl()
    {
        // A hit reaction (hit_b) forces mov_mode 3, and this is checked before everything else.
        if (hit_b) { mov_mode = 3; return; }
        mov_mode = 0;
        Vector3 ilk = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
        // If the point LIM_SU ahead is beyond Ana.THLIM, the object stops. bk_t is cut to 0.1 so
        // that RotKontrol can turn it away almost at once.
        if (Mathf.Abs(ilk.x) > Ana.THLIM || Mathf.Abs(ilk.z) > Ana.THLIM)
        {
            mov_mode = 2;
            bk_t = 0.1f;
        }
        else
        {
            if (mode_yilana == 1 && saldiri_b)
            {
                mov_mode = 3;
            }
            else
            {
                // While any object is attacking, the others keep full speed here and skip the
                // slowdown checks.
                if (Ana.saldiri_var_b) { return; }
                if (mode_yilana == 1 || mode_yilana == 1)
                {
                    // The object stops if the point 13.5 ahead is nearer to Ana.aaaaBas than its
                    // current position.
                    float r1 = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
                    ilk = transform.position + transform.TransformDirection(Vector3.forward * 13.5f);
                    float r2 = Vector3.Distance(Ana.aaaaBas.transform.position, ilk);
                    if (r2 < r1)
                    {
                        mov_mode = 2;
                    }
                    else
                    {
                        if (yavaslatma_b)
                        {
                            // yavaslatma_b, set by collisions, gives 0.5 seconds at hiz_sinirli.
                            // The time counts only on frames that reach this branch.
                            mov_mode = 1;
                            yavaslatma_c += Time.deltaTime;
                            if (yavaslatma_c > 0.5f) { yavaslatma_b = false; yavaslatma_c = 0f; }
                        }
                    }
                }
                else
                {
                    if (yavaslatma_b)
                    {
                        mov_mode = 1;
                        yavaslatma_c += Time.deltaTime;
                        if (yavaslatma_c > 0.5f) { yavaslatma_b = false; yavaslatma_c = 0f; }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Movement changes transform.position directly, outside the Rigidbody. Forward steps scale
    /// with deltaTime, so hiz is in units per second.
    /// </summary>
    void Mov()
    {
        switch (mov_mode)
        {
            case 0:
                {
                    Vector3 np = transform.position + transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
                    transform.position = np;
                }
                break;
            case 1:
                {
                    Vector3 np = transform.position + transform.TransformDirection(Vector3.forward * hiz_sinirli * Time.deltaTime);
                    transform.position = np;
                }
                break;
            case 2:
                break;
            case 3:
                {
                    // ykn_b gives hysteresis. For example, with Ana.LIM_SALDIRI_MES at 5, approach
                    // starts beyond 5 and keeps going until 2 or closer, and starts again only
                    // beyond 5. The object waits in place while it holds the attack slot and
                    // Ana.darbe_c is below 0.35.
                    float u = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
                    float limimd = Ana.LIM_SALDIRI_MES;
                    if (ykn_b) { limimd -= 3f; }
                    if (u > limimd)
                    {
                        if (Ana.saldiri_var_b && Ana.saldiran_go == gameObject && Ana.darbe_c < 0.35f) { break; }
                        Vector3 np = transform.position + transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
                        transform.position = np;
                        ykn_b = true;
                    }
                    else
                    {
                        ykn_b = false;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Inserts this object ahead of the first of the first 10 Ana.rn entries with a larger mes,
    /// then drops the entry pushed to index 10. If the list is in ascending order it stays so, and
    /// its length is unchanged. If no such entry is found among the first 10, nothing is inserted.
    /// </summary>
    void Radar()
    {
        float mes = Vector3.Distance(transform.position, Ana.aaaa.transform.position);
        radarnesne ec = new radarnesne();
        for (int q = 0; q < 10; q++)
        {
            if (Ana.rn[q].mes > mes)
            {
                ec.tur = 0;
                ec.mes = mes;
                ec.pos = transform.position;
                Ana.rn.Insert(q, ec);
                Ana.rn.RemoveAt(10);
                break;
            }
        }
    }
    /// <summary>
    /// Freezing turns off gravity, clears both velocities and puts the Rigidbody to sleep. DonCoz
    /// restores only gravity and don_b.
    /// </summary>
    void Don()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().Sleep();
        don_b = true;
    }
    void DonCoz()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        don_b = false;
    }
    /// <summary>
    /// Within yakin_mesa, the object always attacks. Within MesafeLim, every 2, 3 or 4 seconds it
    /// may stop with weight 1 - courage or start with weight courage, but it makes no choice while
    /// any attack is running. Beyond that range the attack ends and the next check comes after 1
    /// second.
    /// </summary>
    void Saldiri()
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
                if (Ana.saldiri_var_b) { return; }
                if (saldiri_c > saldiri_t)
                {
                    saldiri_c = 0f;
                    saldiri_t = Random.Range(2, 5);
                    if (saldiri_b)
                    {
                        float w = 1f - courage;
                        if (Ana.Sans(w))
                        {
                            saldiri_b = false;
                        }
                    }
                    else
                    {
                        float w = courage;
                        if (Ana.Sans(w))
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
    /// <summary>
    /// The range is a fifth of Ana.uzak_mesa. With uzak_mesa 50, only distances below 10 count.
    /// </summary>
    bool MesafeLim()
    {
        float mes = Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
        float r = Ana.uzak_mesa * 0.2f;
        if (mes < r) { return true; } else { return false; }
    }
    float MesafeKac()
    {
        float mes = Vector3.Distance(transform.position, Ana.aaaaBas.transform.position);
        return mes;
    }
    /// <summary>
    /// This maps the point 4 units above the object into a screen space of 1280 by 720 whose origin
    /// is the centre. At 1920 by 1080, oran equals 0.5625, so gen stays 1280 and yuk stays 720. At
    /// 1280 by 1024, oran is 0.8 and yuk becomes 1024.
    /// </summary>
    void EngBar()
    {
        if (!rende.isVisible || mode_yilana == 3 || mode_yilana == 0)
        {
            return;
        }
        Vector3 pp0 = transform.position;
        pp0 = transform.position + transform.TransformDirection(Vector3.up * 4f);
        Vector3 pp = Ana.play_cam.WorldToViewportPoint(pp0);
        float gen = Screen.width;
        float yuk = Screen.height;
        float oran = yuk / gen;
        float hedef_oran = 0.5625f;
        float olcek = hedef_oran / oran;
        if (oran <= hedef_oran)
        {
            gen = 1280f * olcek;
            yuk = 720f;
        }
        else
        {
            yuk = 720f * (1f / olcek);
            gen = 1280f;
        }
        pp.x *= gen;
        pp.x -= gen / 2f;
        pp.y *= yuk;
        pp.y -= yuk / 2f;
    }
    /// <summary>
    /// Anim only starts clips when the clip is not already playing, so calling it every frame keeps
    /// a clip running rather than restarting it.
    /// </summary>
    void Anim()
    {
        // For 0.7 seconds after a hit, the an9 clip takes over and all other animation choices are
        // skipped.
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
                olu_c = 0f;
            }
            else
            {
                // Clamping normalizedTime to 0.86 once it passes 0.85 holds the clip near its end.
                if (GetComponent<Animation>()[an4].normalizedTime > 0.85f)
                {
                    GetComponent<Animation>()[an4].normalizedTime = 0.86f;
                }
            }
            olu_c += Time.deltaTime;
            // After 3 seconds the object awards 100 points, counts toward Ana.gorev_h, and calls
            // Exp. Exp clears expimp, so Update stops before reaching this again.
            if (olu_c > 3f) { Ana.PuanAdd(100); Ana.gorev_c++; if (Ana.gorev_c >= Ana.gorev_h) { Ana.LevelOk(); } Exp(); }
        }
        else
        {
            if (mode == 2)
            {
                if (mov_mode == 0)
                {
                    if (!GetComponent<Animation>().IsPlaying(an3))
                    {
                        // The run clip's speed follows hiz: with hiz 10 it plays at 1.33. It is
                        // set only when the clip starts.
                        GetComponent<Animation>()[an3].speed = 0.133f * hiz;
                        GetComponent<Animation>().CrossFade(an3, 0.05f);
                    }
                }
                else
                {
                    if (mov_mode == 1)
                    {
                        if (!GetComponent<Animation>().IsPlaying(an2))
                        {
                            GetComponent<Animation>().CrossFade(an2, 0.05f);
                        }
                    }
                    else
                    {
                        if (mov_mode == 2)
                        {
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
                        else
                        {
                            if (mov_mode == 3)
                            {
                                if (ykn_b)
                                {
                                    if (!GetComponent<Animation>().IsPlaying(an3))
                                    {
                                        GetComponent<Animation>().CrossFade(an3, 0.05f);
                                    }
                                }
                                else
                                {

                                    // saldiri_anim picks the push direction stored in
                                    // Ana.darbe_kuvvet: forward, left or right, at 150. An attack
                                    // starts only while the shared slot is free, and the object
                                    // then claims the slot. At 0.85 of the clip, a new choice from
                                    // 0, 1 or 2 is made.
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
                                                    Ana.darbe_c = 0f;
                                                    Ana.darbe_t = anger;
                                                    Ana.darbe_kuvvet = Vector3.up * 0f + transform.TransformDirection(Vector3.forward * 150f);
                                                    GetComponent<Animation>().CrossFade(an6, 0.1f);
                                                }
                                            }
                                            else
                                            {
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
                                            if (!GetComponent<Animation>().IsPlaying(an7))
                                            {
                                                if (!Ana.saldiri_var_b)
                                                {
                                                    Ana.saldiran_go = gameObject;
                                                    Ana.saldiri_var_b = true;
                                                    Ana.darbe_direk_b = true;
                                                    Ana.darbe_c = 0f;
                                                    Ana.darbe_t = anger;
                                                    Ana.darbe_kuvvet = Vector3.up * 0f + transform.TransformDirection(Vector3.left * 150f);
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
                                            if (!GetComponent<Animation>().IsPlaying(an8))
                                            {
                                                if (!Ana.saldiri_var_b)
                                                {
                                                    Ana.saldiran_go = gameObject;
                                                    Ana.saldiri_var_b = true;
                                                    Ana.darbe_direk_b = true;
                                                    Ana.darbe_c = 0f;
                                                    Ana.darbe_t = anger;
                                                    Ana.darbe_kuvvet = Vector3.up * 0f + transform.TransformDirection(Vector3.right * 150f);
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
                        }
                    }
                }
            }
            else if (mode == 1)
            {
                if (rot_sureci_b)
                {
                    if (!GetComponent<Animation>().IsPlaying(an2))
                    {
                        GetComponent<Animation>().CrossFade(an2, 0.1f);
                    }
                }
                else
                {
                    // The idle clip is chosen again each frame, but a new one starts only when
                    // neither an0 nor an1 is playing.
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
        }
    }
    /// <summary>
    /// hiz here is a local that hides the field, so the movement speed is unchanged. A tilt beyond
    /// 45 degrees is eased back by 1 degree per frame. Beyond 74 degrees on x (or 60 on z) it is
    /// also turned back by that full amount, so an x tilt of 80 ends at 5.
    /// </summary>
    void Duzeltme()
    {
        float acx, acz;
        float max, hiz, ph;
        acx = Ana.Aci180(transform.rotation.eulerAngles.x);
        acz = Ana.Aci180(transform.rotation.eulerAngles.z);
        max = 45f;
        hiz = 1f;
        ph = 74f;
        if (acx > max) { transform.Rotate(-hiz, 0, 0); }
        if (acx < -max) { transform.Rotate(-hiz / -1f, 0, 0); }
        if (acx > ph) { transform.Rotate(-ph, 0, 0); }
        if (acx < -ph) { transform.Rotate(-ph / -1f, 0, 0); }
        max = 45f;
        hiz = 1f;
        ph = 60f;
        if (acz > max) { transform.Rotate(0, 0, -hiz); }
        if (acz < -max) { transform.Rotate(0, 0, -hiz / -1f); }
        if (acz > ph) { transform.Rotate(0, 0, -ph); }
        if (acz < -ph) { transform.Rotate(0, 0, -ph / -1f); }
        // Velocity is damped every frame. When falling, horizontal speed drops a further 3 percent
        // and vertical speed grows by 40 percent, so falls speed up each frame.
        GetComponent<Rigidbody>().angularVelocity *= 0.9f;
        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.987f, GetComponent<Rigidbody>().velocity.y * 0.998f, GetComponent<Rigidbody>().velocity.z * 0.987f);
        if (GetComponent<Rigidbody>().velocity.y < 0)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.97f, GetComponent<Rigidbody>().velocity.y * 1.4f, GetComponent<Rigidbody>().velocity.z * 0.97f);
        }
    }
    /// <summary>
    /// Names starting with 'T' are ignored. The padding lets Substring(0, 4) work on short names,
    /// and the 4-character result makes Substring(0, 2) always valid. A hit on "kaya" or "agac"
    /// sets carpma, read once by RotKontrol; "agac" also sets carpzip for Update. A hit on "av" or
    /// on either of these slows the object.
    /// </summary>
    void OnCollisionEnter(Collision co)
    {
        if (co.collider.name[0] == 'T') { return; }
        string na = co.collider.name + "12345";
        na = na.Substring(0, 4);
        if (na == "kaya") { carpma = true; }
        else if (na == "agac")
        {
            carpma = true;
            carpzip = true;
        }
        na = na.Substring(0, 2);
        if (na == "av")
        {
            yavaslatma_b = true;
        }
        if (carpma) { yavaslatma_b = true; }
    }
    void OnTriggerEnter(Collider co)
    {
        string na = co.name + "abcde";
        na = na.Substring(0, 5);
        if (na == "arrow") { Vuruldun(); }
    }
    /// <summary>
    /// With eng at 1 from Imp and hitpower 0.4, two hits leave about 0.2 and the third brings mode
    /// 0 and 5 gold. Each hit on a living object gives 10 points and, unless it ends eng, a hit
    /// reaction.
    /// </summary>
    void HitFromAAAA(float hitpower)
    {
        Debug.Log("opo");
        if (mode == 0) { return; }
        eng -= hitpower;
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
    /// <summary>
    /// Since Imp sets eng to 1, a single call drains eng to 0 and sets mode 0. hiz is raised to
    /// hiz_max + 4 and hiz_c is reset either way.
    /// </summary>
    public void Vuruldun()
    {
        if (mode == 0) { return; }
        eng -= 1.6f;
        hiz = hiz_max + 4f;
        hiz_c = 0f;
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
    /// <summary>
    /// meco_go must be set through this method before Imp or Exp, since both call SendMessage on
    /// it.
    /// </summary>
    void Meco(GameObject go)
    {
        meco_go = go;
    }
    /// <summary>
    /// Moving the object far away, disabling its collider, stopping its physics and clearing expimp
    /// ends all Update work until Imp runs again.
    /// </summary>
    void Exp()
    {
        meco_go.SendMessage("Exp");
        expimp = false;
        GetComponent<Animation>().Stop();
        gameObject.transform.position = new Vector3(0, 1234567f, 0);
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        cldr.enabled = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().Sleep();
    }
    /// <summary>
    /// renk_zorluk packs a level and an index as level * 1000 + index, so 2005 selects level 2,
    /// entry 5. That entry's renk picks the texture in tx, and its tuning values set the timers and
    /// turn ranges below.
    /// </summary>
    void Imp(uint renk_zorluk)
    {
        meco_go.SendMessage("Imp");
        {
            uint level = renk_zorluk / 1000;
            uint index = renk_zorluk % 1000;
            eng = 1f;
            rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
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
            idle_max_t = 2f;
            float ham, oran;
            // Each tuning value is scaled by difficulty (man_zorluk + 0.5) and clamped to 1, so oran
            // stays at or below 1 and the formulas below stay in range. With man_zorluk 0.5 and
            // hiz_p 0.6, oran = 0.6 and hiz_min_t = 0.5 + 2 * 0.4 = 1.3, hiz_max_t = 5.2.
            float carpan = Ana.man_zorluk + 0.5f;
            ham = Ana.levs[level].avlar[index].hiz_p;
            oran = carpan * ham;
            if (oran > 1f) { oran = 1f; }
            hiz_min_t = 0.5f + 2f * (1f - oran);
            hiz_max_t = hiz_min_t * 4f;
            hiz_t = 1f;
            ham = Ana.levs[level].avlar[index].hiz_v;
            oran = carpan * ham;
            if (oran > 1f) { oran = 1f; }
            // With oran = 1 and speedrun 10, hiz_min = 11 and hiz_max = 16.5. Vuruldun later sets hiz
            // to hiz_max + 4, 20.5 in this case.
            hiz_min = (0.4f + 0.7f * oran) * Ana.speedrun;
            hiz_max = hiz_min * 1.5f;
            hiz = Ana.speedrun;
            ham = Ana.levs[level].avlar[index].rot_p;
            oran = carpan * ham;
            if (oran > 1f) { oran = 1f; }
            // With oran 0.5, rot_min_t is 0.9 and rot_max_t is 2.7 seconds between free turns.
            rot_min_t = 0.1f + 1.6f * (1f - oran);
            rot_max_t = rot_min_t * 3f;
            rot_t = 1f;
            ham = Ana.levs[level].avlar[index].rot_t;
            oran = carpan * ham;
            if (oran > 1f) { oran = 1f; }
            roty_sertlik = 0.1f + 1.9f * (1f - oran);
            roty_sertlik *= 0.1f;
            ham = Ana.levs[level].avlar[index].rot_y;
            oran = carpan * ham;
            if (oran > 1f) { oran = 1f; }
            roty_genis_min = 5f + 17f * oran;
            roty_genis_max = roty_genis_min * 4f;
            ham = Ana.levs[level].avlar[index].rot_o;
            // rot_o is not scaled by difficulty: rot_o 0 gives 0.9 and rot_o 1 gives 0.1.
            rot_denge_o = 0.1f + 0.8f * (1f - ham);
            transform.rotation = Quaternion.Euler(Vector3.zero);
            GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, -20f, GetComponent<Rigidbody>().velocity.z);
            // anger becomes Ana.darbe_t when an attack starts: ekA 1 gives 0.7 and ekA 0 gives
            // 2.7.
            anger = 0.7f + (1f - Ana.levs[level].avlar[index].ekA) * 2f;
            courage = Ana.levs[level].avlar[index].ekB;
        }
        // This mass replaces the 100 set in Start, and it grows with the object's x scale.
        rb.mass = 2f * transform.lossyScale.x;
    }
}
