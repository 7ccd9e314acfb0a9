/*
 * Tests the hunter's side of the game through the same command harness: movement and attacks,
 * level progression, score labels and popups, HUD wiring, pause, the audio and camera settings,
 * the store tiles, the radar, the venom follower and the orbit camera. Assertions read Ana's
 * static fields, components found by object name, and the harness log, where outside calls such as
 * opening a store page or an Analytics event appear as text. The settings tests build a second
 * Sahne on the same log and prefs path to check that saved values come back.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The hunter's controls, levels, score, HUD, menus, settings, store tiles, radar, venom follower and camera.</summary>
public class OyunTests : Sahnede
{
    [Fact]
    public void Walk_moves_the_hunter_and_attack_and_venom_strike_the_close_prey()
    {
        Komut("frames 1");
        DigerleriUzak(0);
        var p = Ana.aaaa.transform.position;
        // Holding run for 30 frames moves the hunter forward by speedrun along z, to one decimal.
        // The 5 frames after release add nothing, so the motion stops with the button.
        Komut("press ctrl_run", "frames 30", "release ctrl_run");
        Assert.Equal(p.z + Ana.speedrun, Ana.aaaa.transform.position.z, 1);
        Komut("frames 5");
        Assert.Equal(p.z + Ana.speedrun, Ana.aaaa.transform.position.z, 1);

        SaldiriBitsin();
        var bas = Ana.aaaaBas.transform.position;
        // The prey stands 5 units ahead, facing the hunter.
        Koy(0, bas.x, bas.z + 5f, 180f);
        Komut("frames 1");
        uint puan = Ana.puan;
        // Holding the attack pays nothing yet. The release pays 10, and the venom click pays 10
        // more.
        Komut("press ctrl_uc", "frames 3");
        Assert.Equal(puan, Ana.puan);
        Komut("release ctrl_uc", "frames 1");
        Assert.Equal(puan + 10, Ana.puan);
        Komut("click ctrl_zehir", "frames 1");
        Assert.Equal(puan + 20, Ana.puan);
        // Using the venom leaves ctrl_paw_b false and select_gold at 5.
        Assert.False(Ana.ctrl_paw_b);
        Assert.Equal(5, Ana.select_gold);
        // 130 frames are enough for the prey, struck twice, to die and be parked.
        Komut("frames 130");
        Assert.True(Parkta(0));
    }

    void HepsiniVur()
    {
        // One arrow per species, then 160 frames so that every death finishes.
        for (int i = 0; i < Sahne.Hayvanlar.Length; i++) Komut("arrow av" + i);
        Komut("frames 160");
    }

    [Fact]
    public void Reaching_the_goal_passes_the_level_and_after_the_last_the_main_menu_comes()
    {
        Komut("frames 1");
        HepsiniVur();
        // With one hunt per species, the first volley meets the goal: the level moves to 1,
        // gorev_c resets to 0 and every animal switches to the renk1 texture.
        Assert.Equal(1, Ana.lev_i);
        Assert.True(Ana.game_b);
        Assert.Equal(0, Ana.gorev_c);
        Assert.All(Enumerable.Range(0, Sahne.Hayvanlar.Length), i => Assert.Equal("renk1", Av(i).GetComponentInChildren<Renderer>().material.mainTexture.name));
        HepsiniVur();
        Assert.Equal(2, Ana.lev_i);
        HepsiniVur();
        // After the third level, m is 0, the hunt is off, and the animals stay still from then on.
        Assert.Equal(0, Ana.m);
        Assert.False(Ana.game_b);
        var p = Av(0).transform.position;
        Komut("frames 30");
        Assert.Equal(p, Av(0).transform.position);
    }

    [Fact]
    public void Score_goes_on_the_label_and_each_gain_on_the_first_free_popup_until_it_finishes()
    {
        // av0 pays 20, which shows on the label and on popup puan1.
        Komut("frames 1", "arrow av0");
        Assert.Equal("20", Ana.ctrl_puan.text);
        Assert.Equal("+20", Ana.puan1.text);
        // The bird pays 70, making 90. Since puan1 is still showing its gain, the +70 goes to
        // puan2.
        Komut("arrow av10");
        Assert.Equal("90", Ana.ctrl_puan.text);
        Assert.Equal("+70", Ana.puan2.text);
        // Once puan1 finishes it is free again, so the 70 from av11 goes there and puan3 stays
        // empty.
        Komut("finish puan1", "arrow av11");
        Assert.Equal("+70", Ana.puan1.text);
        Assert.Equal("", Ana.puan3.text);
    }

    [Fact]
    public void The_HUD_parts_are_held_by_Ana()
    {
        // Each HUD field must be the same instance as the component on the object of that name.
        Assert.Same(GameObject.Find("ctrl_puan").GetComponent<UILabel>(), Ana.ctrl_puan);
        Assert.Same(GameObject.Find("ctrl_time").GetComponent<UILabel>(), Ana.ctrl_time);
        Assert.Same(GameObject.Find("ctrl_uclabel").GetComponent<UILabel>(), Ana.ctrl_uclabel);
        Assert.Same(GameObject.Find("ctrl_zehirlabel").GetComponent<UILabel>(), Ana.ctrl_zehirlabel);
        Assert.Same(GameObject.Find("Slider_enerji").GetComponent<UISlider>(), Ana.ctrl_enerji);
        Assert.Same(GameObject.Find("ctrl_pause"), Ana.ctrl_pauseSprite);
    }

    [Fact]
    public void Pause_stops_time_resume_restarts_it_and_main_menu_leaves_the_hunt()
    {
        Komut("frames 1", "click ctrl_pause");
        // The click sound plays at once, and the time scale reaches 0 one frame later.
        Assert.True(Ana.as_click1.isPlaying);
        Komut("frames 1");
        Assert.Equal(0f, Time.timeScale);
        var p = Av(10).transform.position;
        Komut("frames 10");
        // A bird stays put through 10 paused frames and moves again after resume.
        Assert.Equal(p, Av(10).transform.position);
        Komut("click pause_resume", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(p, Av(10).transform.position);

        // Leaving to the main menu sets the time scale back to 1 and disables play_cam at once.
        // game_b clears on the next frame.
        Komut("click ctrl_pause", "frames 1", "click pause_main");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Ana.play_cam.enabled);
        Komut("frames 1");
        Assert.False(Ana.game_b);
    }

    [Fact]
    public void Music_and_sound_sliders_apply_mirror_save_on_resume_or_main_menu_and_load_on_the_next_start()
    {
        Komut("frames 1", "click pause_resume");
        // The prefs file has not been written yet at this point.
        Assert.False(File.Exists(prefs));
        Komut("slide pause_music 0.3", "slide pause_sound 0.4", "frames 1");
        // The music level lands on Ana's second AudioSource and its slider. The sound level lands
        // on the click source and its slider, and an animal's first source gets 0.9 of it, which
        // is 0.36.
        Assert.Equal(0.3f, GameObject.Find("Ana").GetComponents<AudioSource>()[1].volume);
        Assert.Equal(0.3f, Ana.Slider_music_sets.value);
        Assert.Equal(0.4f, Ana.as_click1.volume);
        Assert.Equal(0.4f, Ana.Slider_sound_sets.value);
        Assert.Equal(0.4f * 0.9f, Av(0).GetComponents<AudioSource>()[0].volume, 3);
        Komut("click pause_main");
        Assert.True(File.Exists(prefs));

        // A new Sahne on the same log and prefs must load the saved levels into Ana, the music
        // source and the click source before any frame runs.
        sahne = new Sahne(log, prefs);
        Assert.Equal(0.3f, Ana.set_music);
        Assert.Equal(0.3f, Ana.Slider_music_sets.value);
        Assert.Equal(0.3f, GameObject.Find("Ana").GetComponents<AudioSource>()[1].volume);
        Assert.Equal(0.4f, Ana.as_click1.volume);
    }

    [Fact]
    public void Camera_choice_is_ignored_during_setup_then_stored_saved_and_shown_on_the_next_start()
    {
        // A pick made before the first frame leaves set_cam at 0, and that first frame shows
        // Yakin. A later pick of Orta stores 1 and sets pause_set_b.
        Komut("pick pause_cam Uzak");
        Assert.Equal(0, Ana.set_cam);
        Komut("frames 1");
        Assert.Equal("Yakin", Ana.uipoplist_pause_cam.value);
        Komut("pick pause_cam Orta");
        Assert.Equal(1, Ana.set_cam);
        Assert.True(Ana.pause_set_b);
        // Resume saves the choice, so the next Sahne starts with 1 and shows Orta after its first
        // frame.
        Komut("click pause_resume");

        sahne = new Sahne(log, prefs);
        Komut("frames 1");
        Assert.Equal(1, Ana.set_cam);
        Assert.Equal("Orta", Ana.uipoplist_pause_cam.value);
    }

    [Fact]
    public void Store_tiles_show_their_game_and_a_click_opens_it_counts_and_reports()
    {
        Komut("frames 1");
        // The three tiles must show three different games.
        var nolar = new[] { Ana.rek1_no, Ana.rek2_no, Ana.rek3_no };
        Assert.Equal(3, nolar.Distinct().Count());
        for (int k = 0; k < 3; k++)
        {
            string ad = "rek" + (k + 1);
            // Each tile's label text and texture come from mygames_labels and mygames_texs at that
            // tile's number.
            Assert.Equal(Ana.mygames_labels[nolar[k]], GameObject.Find(ad + "_l").GetComponent<UILabel>().text);
            Assert.Same(Ana.mygames_texs[nolar[k]], GameObject.Find(ad + "_t").GetComponent<UITexture>().mainTexture);
            // A click raises that game's count in tiklar to 1, opens the store page for its
            // address, and logs an Analytics event named myrek_ plus the tile number, with the
            // address followed by 0.
            Komut("click " + ad + "_tik");
            Assert.Equal(1, Ana.tiklar[nolar[k]]);
            Assert.Contains("OpenURL market://details?id=" + Ana.mygames_adres[nolar[k]], log.ToString());
            Assert.Contains("Analytics myrek_" + (k + 1) + " " + Ana.mygames_adres[nolar[k]] + "0 ", log.ToString());
        }
    }

    [Fact]
    public void More_games_and_rate_open_their_address_mark_the_first_visit_and_report()
    {
        Komut("frames 1", "click dhrek");
        // The first visit through dhrek sets gecis_ilk_m to 1 and logs its event.
        Assert.Equal(1, Ana.gecis_ilk_m);
        Assert.Contains("OpenURL market://details?id=", log.ToString());
        Assert.Contains("Analytics myrekb_aohdh 0 ", log.ToString());
        // With gecis_ilk_m already at 2, rate leaves it unchanged but still logs its event and
        // plays the click.
        Ana.gecis_ilk_m = 2;
        Komut("click rate");
        Assert.Equal(2, Ana.gecis_ilk_m);
        Assert.Contains("Analytics myrek_wdbh 0 ", log.ToString());
        Assert.True(Ana.as_click1.isPlaying);
    }

    [Fact]
    public void Radar_holds_the_ten_nearest_animals_in_order_and_turns_with_the_hunter()
    {
        // The hunter faces 30 degrees of yaw, and two frames after the pause click the radar is
        // checked.
        Ana.aaaa.transform.rotation = Quaternion.Euler(0, 30, 0);
        Komut("frames 1", "click ctrl_pause", "frames 2");
        var uzaklar = Enumerable.Range(0, Sahne.Hayvanlar.Length)
            .Select(i => Vector3.Distance(Av(i).transform.position, Ana.aaaa.transform.position)).OrderBy(d => d).Take(10).ToArray();
        // rn must hold the ten smallest hunter-to-animal distances, in ascending order.
        Assert.Equal(uzaklar, Ana.rn.Select(r => r.mes).ToArray());
        // The radar's z angle is 360 minus the hunter's yaw, so 330 for 30.
        Assert.Equal(330f, GameObject.Find("radar").transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void Venom_follower_tracks_czehir1_and_explodes_on_anything_but_the_listed_names()
    {
        var z = GameObject.Find("czehir1");
        // Patlama counts calls to its Exp method in n, so explosions can be counted.
        var patlama = z.AddComponent<Patlama>();
        z.transform.position = new Vector3(3, 4, 5);
        Komut("frames 1");
        // After one frame, the follower czmini sits where czehir1 is.
        Assert.Equal(z.transform.position, GameObject.Find("czmini").transform.position);
        // Touching any of these five names causes no explosion. Touching an animal causes one.
        Komut("touch czmini Terrain", "touch czmini yilannokta", "touch czmini aaaaBas", "touch czmini czehir1", "touch czmini Capsule");
        Assert.Equal(0, patlama.n);
        Komut("touch czmini av3");
        Assert.Equal(1, patlama.n);
    }

    class Patlama : MonoBehaviour
    {
        public int n;
        void Exp() => n++;
    }

    [Fact]
    public void Orbit_camera_turns_on_right_drag_zooms_with_the_wheel_and_follows_the_target()
    {
        var rig = GameObject.Find("kamera").transform;
        var kamera = GameObject.Find("Main Camera").transform;
        // Mouse movement without the right button leaves the yaw at 0. With the button held, 10
        // units turn the rig to 358, which is 2 degrees back.
        Komut("mouse 10 0", "frames 1");
        Assert.Equal(0f, rig.rotation.eulerAngles.y, 2);
        Komut("rmb on", "mouse 10 0", "frames 1");
        Assert.Equal(358f, rig.rotation.eulerAngles.y, 2);
        // A 900-unit vertical move must not tip the rig past upright: its up axis keeps y at or
        // above about zero.
        Komut("mouse 0 900", "frames 1");
        Assert.True(rig.TransformDirection(Vector3.up).y > -0.001f);
        // One wheel step sets the camera's local height to 3 plus Sahne.KARE, with z at minus
        // twice that height.
        Komut("wheel 1", "frames 1");
        Assert.Equal(3f + Sahne.KARE, kamera.localPosition.y, 4);
        Assert.Equal(-2f * kamera.localPosition.y, kamera.localPosition.z, 4);
        // Moving the hunter to x 20 brings the rig there within 60 frames.
        Ana.aaaa.transform.position = new Vector3(20, 5, 0);
        Komut("frames 60");
        Assert.Equal(20f, rig.position.x, 1);
    }
}
