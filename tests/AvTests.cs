/*
 * Tests the hunt by sending text commands to the scene with Komut, or stepping one frame with
 * sahne.Kare, and then checking Ana's static state and each animal's transform and private fields,
 * read with Alan and written with Ata. Av(i) is the object of species i in Sahne.Hayvanlar. Loops
 * up to 10 treat indices 0 to 9 as ground animals and those from 10 on as birds, and Kus(i)
 * separates the two in the expected scores. Tests that swap Ana.levs[0].avlar restore it in a
 * finally block, because that table is static and later tests read it. Failing species are
 * gathered in a string, so one assertion names them all.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The hunt: the level start, each species, the strike on the hunter, and the rules they rest on.</summary>
public class AvTests : Sahnede
{
    /// <summary>
    /// One theory case per entry of Sahne.Hayvanlar, so every theory using this runs once for each
    /// species.
    /// </summary>
    public static TheoryData<int> Turler => new TheoryData<int>(Enumerable.Range(0, Sahne.Hayvanlar.Length));

    /// <summary>
    /// The animal's forward axis in world space. The edge and water tests compare its x part with 0
    /// and 0.5 to tell which way the animal faces.
    /// </summary>
    static Vector3 Ileri(int i) => Av(i).transform.TransformDirection(Vector3.forward);

    /// <summary>The hunter 18 behind animal i: in the chase band, so it doesn't stop to idle.</summary>
    static void Arkasinda(int i)
    {
        var p = Av(i).transform.position - Ileri(i) * 18f;
        // Height is read from Ana.TerH at the new x and z, so the hunter stands on the ground
        // there rather than at the animal's height.
        Ana.aaaa.transform.position = new Vector3(p.x, Ana.TerH(p.x, p.z), p.z);
    }


    [Fact]
    public void Start_spawns_level_0s_hunts_on_land_and_they_move()
    {
        // The first frame runs with the time scale at zero, and the scale is restored before
        // anything is checked. The movement check then counts only the 30 frames that follow.
        Time.timeScale = 0f;
        Komut("frames 1");
        Time.timeScale = 1f;
        Assert.True(Ana.game_b);
        Assert.Equal(0, Ana.lev_i);
        // Level 0 hands out one hunt per species, so the goal equals the species count.
        Assert.Equal(Sahne.Hayvanlar.Length, Ana.gorev_h);
        var basta = Enumerable.Range(0, Ana.gorev_h).Select(i => Av(i).transform.position).ToArray();
        foreach (var p in basta)
        {
            // Every spawn point must lie on land, above the water level su_y, and within THLIM of
            // the centre on both x and z.
            Assert.True(Ana.TerH(p.x, p.z) > Ana.su_y);
            Assert.True(Mathf.Abs(p.x) <= Ana.THLIM && Mathf.Abs(p.z) <= Ana.THLIM);
        }
        Komut("frames 30");
        // At least 12 animals must have changed x or z, so a few may still be standing after 30
        // frames.
        Assert.True(Enumerable.Range(0, Ana.gorev_h).Count(i => Av(i).transform.position.x != basta[i].x || Av(i).transform.position.z != basta[i].z) >= 12);
    }

    [Fact]
    public void Animals_that_the_level_hands_no_hunt_stay_out_of_it()
    {
        var avlar = Ana.levs[0].avlar;
        // Level 0 keeps only its first hunt entry. The finally block puts the full array back
        // because Ana.levs is static.
        Ana.levs[0].avlar = avlar.Take(1).ToArray();
        try
        {
            Komut("frames 150");
            // With no shot fired, 150 frames must leave both the score and the goal count at zero.
            Assert.Equal(0u, Ana.puan);
            Assert.Equal(0, Ana.gorev_c);
        }
        finally { Ana.levs[0].avlar = avlar; }
    }

    [Theory, MemberData(nameof(Turler))]
    public void Each_species_is_spawned_wanders_is_shot_dies_pays_counts_and_is_parked(int i)
    {
        Komut("frames 1");
        // The behaviour must be the type listed for the species, and at level 0 the animal wears
        // the texture named renk0.
        Assert.IsType(Sahne.Hayvanlar[i].tur, Av(i).GetComponent<MonoBehaviour>());
        Assert.Equal("renk0", Av(i).GetComponentInChildren<Renderer>().material.mainTexture.name);
        Assert.True(Av(i).GetComponentInChildren<Collider>().enabled);
        DigerleriUzak(i);
        Koy(i, 0f, 40f, 0f);
        var once = Av(i).transform.position;
        Komut("frames 20");
        Assert.NotEqual(once.z, Av(i).transform.position.z);

        uint puan = Ana.puan;
        Komut("arrow av" + i);
        // A bird's hit pays 50 plus twice vurus_puan, and a ground animal's hit pays 10 plus
        // vurus_puan. With vurus_puan at 10, as the popup test in OyunTests implies, that is 70
        // and 20.
        uint vurus = (uint)(Kus(i) ? 50 + 2 * Ana.vurus_puan : 10 + Ana.vurus_puan);
        Assert.Equal(puan + vurus, Ana.puan);
        // The 160 frames let the death finish. The kill then adds 200 for a bird or 100 for a
        // ground animal on top of the hit.
        Komut("frames 160");
        Assert.Equal(puan + vurus + (Kus(i) ? 200u : 100u), Ana.puan);
        Assert.Equal(1, Ana.gorev_c);
        Assert.True(Parkta(i));
    }

    [Fact]
    public void A_close_animal_strikes_the_hunter_once_a_strike_and_strikes_again_after_it_ends()
    {
        Komut("frames 1");
        SaldiriBitsin();
        var bas = Ana.aaaaBas.transform.position;
        Koy(0, bas.x, bas.z + 8f, 180f);
        var rb = Ana.aaaa.GetComponent<Rigidbody>();
        // itme counts frames that changed the hunter's velocity. bitis counts frames in which a
        // strike wound down or ended. ilk turns false at the first frame in which darbe_c rose
        // during a strike.
        int itme = 0, bitis = 0;
        bool ilk = true;
        for (int f = 0; f < 150; f++)
        {
            var v = rb.velocity;
            bool vardi = Ana.saldiri_var_b;
            float c = Ana.darbe_c;
            // The frame is stepped directly so that the velocity and strike state read just before
            // it can be compared with their values just after.
            sahne.Kare();
            // A velocity change above 0.01 within one frame counts as a push, and it must come
            // while a strike by av0 was already running.
            if (Vector3.Distance(v, rb.velocity) > 0.01f)
            {
                itme++;
                Assert.True(vardi);
                Assert.Same(Av(0), Ana.saldiran_go);
            }
            // darbe_c falling during a strike and saldiri_var_b dropping both count as a strike
            // ending.
            if (vardi && Ana.saldiri_var_b && Ana.darbe_c < c) bitis++;
            if (vardi && !Ana.saldiri_var_b) bitis++;
            if (vardi && Ana.saldiri_var_b && Ana.darbe_c > c && ilk) ilk = false;
        }
        // Together these require a rising darbe_c, at least one ending and at least two pushes, so
        // the animal must strike again after a strike has ended.
        Assert.False(ilk);
        Assert.True(bitis >= 1);
        Assert.True(itme >= 2);
    }

    [Fact]
    public void Distance_bands_near_chase_normal_far_for_every_species()
    {
        Komut("frames 1");
        var yn = Ana.yilannokta.transform.position;
        // Each pair is a distance from yilannokta and the band expected there: 5 gives 1, 20 gives
        // 2, 60 gives 0 and 150 gives 3. The offset (0.6d, 0, 0.8d) has length exactly d, since
        // 0.36 plus 0.64 is 1.
        foreach (var (d, bant) in new[] { (5f, 1), (20f, 2), (60f, 0), (150f, 3) })
        {
            for (int i = 0; i < Sahne.Hayvanlar.Length; i++)
                Av(i).transform.position = yn + new Vector3(d * 0.6f, 0f, d * 0.8f);
            sahne.Kare();
            for (int i = 0; i < Sahne.Hayvanlar.Length; i++) Assert.Equal(bant, Alan(Av(i), "mode_yilana"));
        }
    }

    [Fact]
    public void Near_publishes_the_attacker_and_chase_makes_it_flee()
    {
        Komut("frames 1");
        SaldiriBitsin();
        var bas = Ana.aaaaBas.transform.position;
        // At 5 units ahead and turned to face back, av0 must be named the attacker and set
        // yakin_av_var. At 60 units the flag must clear.
        Koy(0, bas.x, bas.z + 5f, 180f);
        Komut("frames 1");
        Assert.Same(Av(0), Ana.saldiran_go);
        Assert.True(Ana.yakin_av_var);
        Koy(0, bas.x, bas.z + 60f, 0f);
        Komut("frames 1");
        Assert.False(Ana.yakin_av_var);

        // At 20 units, inside the chase band, the animal must get more than 25 units from the
        // hunter's head within 60 frames.
        Koy(0, bas.x, bas.z + 20f, 180f);
        Serbest(0);
        Assert.True(Ilk(60, () => Vector3.Distance(Av(0).transform.position, bas) > 25f));
    }

    [Fact]
    public void A_brave_ground_animal_in_the_chase_band_comes_on_and_strikes()
    {
        var avlar = Ana.levs[0].avlar;
        // Level 2's hunt list is lent to level 0 for the first frame's spawn. The original list is
        // restored in finally.
        Ana.levs[0].avlar = Ana.levs[2].avlar;
        try
        {
            Komut("frames 1");
            var bas = Ana.aaaaBas.transform.position;
            var kalan = "";
            for (int i = 0; i < 10; i++)
            {
                SaldiriBitsin();
                Koy(i, bas.x, bas.z + 18f, 180f);
                Serbest(i);
                // With saldiri_b forced on, each ground animal in turn must start a strike of its
                // own within 300 frames.
                Ata(i, "saldiri_b", true);
                if (!Ilk(300, () => Ana.saldiri_var_b && Ana.saldiran_go == Av(i))) kalan += " av" + i;
            }
            Assert.Equal("", kalan);
        }
        finally { Ana.levs[0].avlar = avlar; }
    }

    [Fact]
    public void A_ground_animal_bumped_in_the_chase_band_turns_to_behind_itself()
    {
        Komut("frames 1");
        SaldiriBitsin();
        // The hunter faces -z, and each animal is placed facing +z.
        Ana.aaaa.transform.rotation = Quaternion.Euler(0, 180, 0);
        var kalan = "";
        for (int i = 0; i < 10; i++)
        {
            DigerleriUzak(i);
            Koy(i, 0f, 20f, 0f);
            Serbest(i);
            Ata(i, "saldiri_b", false);
            Komut("bump av" + i + " agac2", "frames 1");
            // After a bump the target yaw must be at least 100 degrees from straight ahead, so the
            // animal turns roughly back instead of keeping on.
            if (Mathf.Abs((float)Alan(Av(i), "rot_nihai_y")) < 100f) kalan += " av" + i;
        }
        Assert.Equal("", kalan);
    }

    [Fact]
    public void Ground_animals_turn_back_from_the_map_edge_and_from_water_and_birds_from_the_edge()
    {
        Komut("frames 1");
        for (int i = 0; i < Sahne.Hayvanlar.Length; i++)
        {
            // Each animal starts 3 units past TH on x, facing +x out of the map. Their z values
            // are spread 10 apart from -70 so they don't meet.
            Koy(i, Ana.TH + 3f, 10f * i - 70f, 90f);
            Serbest(i);
            Arkasinda(i);
            Komut("frames 1");
            // A ground animal must still face outward after one frame, so its turn comes in later
            // frames. Birds are exempt from this check.
            Assert.True(Kus(i) || Ileri(i).x > 0.5f, "edge av" + i + " turned at once");
            Assert.True(Ilk(120, () => Ileri(i).x < 0f), "edge av" + i);
        }
        for (int i = 0; i < 10; i++)
        {
            DigerleriUzak(i);
            Koy(i, 26f, -50f, 90f);
            Serbest(i);
            Arkasinda(i);
            // Starting at x 26 and facing +x puts the point 7 units ahead, at x 33, in water, as
            // this assertion confirms.
            Assert.True(Ana.TerHLimitsiz(33f, -50f) < Ana.su_y);
            var yer = Av(i).transform.position;
            Komut("frames 1");
            Assert.True(Ileri(i).x > 0.5f, "water av" + i + " turned at once");
            // Within 20 frames, the point 7 units along the new heading must be on ground at or
            // above the water level.
            Assert.True(Ilk(20, () => Ana.TerHLimitsiz(yer.x + Ileri(i).x * 7f, yer.z + Ileri(i).z * 7f) >= Ana.su_y), "water av" + i);
        }
    }

    [Fact]
    public void A_near_bird_closing_on_the_hunter_turns_level_toward_his_heading()
    {
        Komut("frames 1");
        Ana.aaaa.transform.rotation = Quaternion.Euler(0, 90, 0);
        for (int i = 10; i < Sahne.Hayvanlar.Length; i++)
        {
            DigerleriUzak(i);
            Koy(i, 0f, 5f, 180f);
            Serbest(i);
            Komut("frames 5");
            var e = Av(i).transform.rotation.eulerAngles;
            // A yaw between 14 and 166 means the bird's heading has turned toward the hunter's +x.
            // Aci180 maps a pitch such as 350 to -10, so flight within 20 degrees of level passes
            // on either side.
            Assert.True(e.y > 14f && e.y < 166f && Mathf.Abs(Ana.Aci180(e.x)) < 20f, "av" + i + " " + e);
        }
    }

    [Fact]
    public void Every_bump_on_a_tree_slows_an_animal_for_half_a_second_not_only_the_first()
    {
        Komut("frames 1");
        SaldiriBitsin();
        var kalan = "";
        for (int i = 0; i < Sahne.Hayvanlar.Length; i++)
        {
            DigerleriUzak(i);
            Koy(i, 0f, 40f, 0f);
            Serbest(i);
            Komut("bump av" + i + " agac2");
            // Serbest runs inside the condition, so it is applied on every frame while waiting up
            // to 30 frames for the first slowdown to clear.
            Assert.True(Ilk(30, () => { Serbest(i); return !(bool)Alan(Av(i), "yavaslatma_b"); }), "av" + i);
            // A second bump, made after the first slowdown has ended, must set yavaslatma_b again.
            Komut("bump av" + i + " agac2", "frames 5");
            if (!(bool)Alan(Av(i), "yavaslatma_b")) kalan += " av" + i;
        }
        Assert.Equal("", kalan);
    }

    [Theory, MemberData(nameof(Turler))]
    public void Off_screen_an_animal_freezes_thaws_when_seen_and_a_dead_one_still_finishes(int i)
    {
        Komut("frames 1");
        DigerleriUzak(i);
        Koy(i, 0f, 60f, 0f);
        var rb = Av(i).GetComponent<Rigidbody>();
        // After 100 unseen frames the animal has gravity off and then holds exactly still.
        Komut("see av" + i + " off", "frames 100");
        Assert.False(rb.useGravity);
        var p = Av(i).transform.position;
        Komut("frames 5");
        Assert.Equal(p, Av(i).transform.position);

        // One frame seen is enough to restore gravity.
        Komut("see av" + i + " on", "frames 1");
        Assert.True(rb.useGravity);

        // An animal shot while unseen must still finish dying, be parked and count toward the
        // goal.
        Komut("see av" + i + " off", "frames 100", "arrow av" + i, "frames 160");
        Assert.True(Parkta(i));
        Assert.Equal(1, Ana.gorev_c);
    }

    [Fact]
    public void While_paused_a_birds_death_delay_runs_on_unscaled_time_and_a_ground_animals_does_not()
    {
        Komut("frames 1", "click ctrl_pause", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        // While paused, a bird and a ground animal are both shot. After 160 frames only the bird
        // is parked, and only one kill counts.
        Komut("arrow av10", "arrow av0", "frames 160");
        Assert.True(Parkta(10));
        Assert.False(Parkta(0));
        Assert.Equal(1, Ana.gorev_c);
    }
}
