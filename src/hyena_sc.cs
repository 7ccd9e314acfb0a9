/*
 * Drives one hunted animal in the game world; it stays inert until Imp activates it and stops
 * acting again once Exp hides it. Each frame Update, while the game runs, posts it to the shared
 * radar list and freezes its physics when it is off-screen. If alive, Update sets a distance band
 * to the target, switches between idle and active, turns it through a queued-order system and
 * moves it, then drives animation and sound. Attacks and hits are coordinated through static state
 * on Ana: an attacker slot, a global attack flag and blow parameters read elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start expects a Rigidbody, at least two AudioSources and an Animation with the named clips on
/// this object, plus a Renderer and Collider in its children. Meco must store a helper object
/// before Imp or Exp run, because both send messages to it.
/// </summary>
public class hyena_sc : MonoBehaviour {

	/// <summary>
	/// A turn order is a signed yaw change in degrees (rot_nihai_y) spread over rot_hedef_t
	/// seconds. rot_emir_b marks an order waiting to start and rot_sureci_b a turn in progress.
	/// rot_dy is this frame's step and rot_top_y the total turned so far.
	/// </summary>
	bool rot_sureci_b;
	bool rot_emir_b;
	float rot_nihai_y;
	float rot_hedef_t;
	float rot_dy;
	float rot_top_y;

	/// <summary>
	/// 0 runs forward at hiz, 1 walks at hiz_sinirli, 2 stands still and 3 closes in on aaaaBas to
	/// attack.
	/// </summary>
	int mov_mode;

	float idle_o;

	float idle_min_t;
	float idle_max_t;
	float idle_t;
	float idle_c;

	float hiz;
	float hiz_c;
	float hiz_t;
	float hiz_min;
	float hiz_max;
	float hiz_min_t;
	float hiz_max_t;
	float hiz_sinirli;

	float rot_t;
	float rot_c;
	float rot_min_t;
	float rot_max_t;
	float rot_denge_o;
	float roty_sertlik;
	float roty_genis_min;
	float roty_genis_max;

	Renderer rende;

	public bool expimp;

	float bk_c;
	float bk_t;
	bool bk;

	public Rigidbody rb;
	public Texture[] tx;

	Collider cldr;

	/// <summary>
	/// Look-ahead distance for the water check in RotKontrol and for the outer limit check in
	/// MovCtrl.
	/// </summary>
	const float LIM_SU = 7f;
	const float LIM_SU_RED = 7f;
	/// <summary>
	/// Look-ahead distance used to pick a heading that leads back inside the ±Ana.TH square.
	/// </summary>
	const float LIM_SINIR = 9f;
	/// <summary>
	/// Ray length for spotting colliders named "agac" in front while wandering.
	/// </summary>
	const float AGAC_MESAFE = 29f;

	/// <summary>
	/// Distance band set by Yilana: 1 nearest, 2 mid, 3 far, 0 between mid and far.
	/// </summary>
	int mode_yilana;

	Vector3 pos;
	bool don_b;
	/// <summary>
	/// 0 dead, 1 idle, 2 active. Anim runs the death sequence only in 0, and RotKontrol and MovCtrl
	/// run only in 2.
	/// </summary>
	int mode;
	bool carpma;
	float c_don;
	bool yavaslatma_b;
	float yavaslatma_c;

	bool carpzip;

	public bool sleep;

	AudioSource as_1;
	AudioSource as_2;
	float c_au;
	float t_au;

	string an0;
	string an1;
	string an2;
	string an3;
	string an4;
	string an5;
	string an6;
	string an7;
	string an8;
	string an9;

	bool saldiri_b;
	bool hit_b;
	bool ykn_b;

	float saldiri_c;
	float saldiri_t;
	float hit_c;
	int saldiri_anim;

	float eng;

	float anger;
	float courage;

	float olu_c;

	GameObject meco_go;

	/// <summary>
	/// Only caches components and sets clip speeds; gameplay values come from Imp.
	/// </summary>
	void Start () {
		expimp = false;
		rende = gameObject.GetComponentInChildren<Renderer>();
		rb = gameObject.GetComponent("Rigidbody") as Rigidbody;
		rb.mass = 100f;
		cldr = gameObject.GetComponentInChildren<Collider>();

		pos = transform.position; 

		AudioSource[] audios = gameObject.GetComponents<AudioSource>();
		as_1 = audios[0];
		as_2 = audios[1];

		an0 = "Idle";
		an1 = "Fight Idle";
		an2 = an1;
		an3 = "Run";
		an4 = "Death";
		an5 = "Death";
		an6 = "Attack";
		an7 = "Attack";
		an8 = "Attack";
		an9 = "Hit Back";

		GetComponent<Animation>()[an0].speed = 0.9f;
		GetComponent<Animation>()[an1].speed = 0.9f;
		// an2 names the same clip as an1, so this 0.5 replaces the 0.9 set just above. In the same
		// way an5 repeats an4, and an7 and an8 repeat an6.
		GetComponent<Animation>()[an2].speed = 0.5f;
		GetComponent<Animation>()[an3].speed = 1f;
		GetComponent<Animation>()[an4].speed = 0.5f;
		GetComponent<Animation>()[an5].speed = 0.5f;
		GetComponent<Animation>()[an6].speed = 1f;
		GetComponent<Animation>()[an7].speed = 1f;
		GetComponent<Animation>()[an8].speed = 1f;
		GetComponent<Animation>()[an9].speed = 0.5f;
	}

	void Update () {
		if (!Ana.game_b) return;
		// Only Imp sets expimp, so a pooled animal does nothing until it is activated.
		if (!expimp) return;

		EngBar();
		Radar();

		// A frozen animal is released once it is visible again, or when it is dead so the death
		// sequence can run.
		if (don_b) {
			if (rende.isVisible || mode == 0) DonCoz();
			else return;
		} else {
			if (!rende.isVisible && mode != 0) {
				// Standing within 0.7 of the terrain while in band 0 or 3 jumps the counter to 10,
				// so it freezes at once if Ana.donma_t is below 10. Higher up, the counter is
				// reset and an animal still falling never freezes.
				if (transform.position.y - Ana.TerH(transform.position.x,transform.position.z) < (0.7f)) {
					if (mode_yilana == 0 || mode_yilana == 3) c_don = (10f);
				} else c_don = (0f);
					
				c_don += Time.deltaTime; if (c_don > Ana.donma_t) { c_don = 0f; Don(); return; }
			}
		}

		Duzeltme();

		// Order matters: Yilana sets the band that IdleCtrl, RotKontrol and MovCtrl read, and the
		// turn and move orders are chosen before Rot and Mov apply them.
		if (mode != 0) { Yilana(); IdleCtrl();
			if (mode == 2) { RotKontrol(); Rot();
				MovCtrl(); Mov();
				// Set by hitting a collider named "agac". It knocks the animal back and up once.
				// Setting rot_t to rot_c + 0.3 makes RotSerbest choose its next random turn about
				// 0.3 s later.
				if (carpzip) {
					GetComponent<Rigidbody>().AddForce(Vector3.up * (30f) + transform.TransformDirection (Vector3.back * (200f))); 
					transform.position += transform.TransformDirection(Vector3.back * 0.5f); 
					transform.position += transform.TransformDirection(Vector3.up * 0.3f);
					carpzip = false; rot_t = rot_c + 0.3f;
				}
			}
		}

		Anim();
		Au();
	} // update

	void Yilana() {
		Vector3 v = transform.position;
		// Distance is measured from a point 0.1 ahead of the body, not from its centre.
		v += transform.TransformDirection (Vector3.forward * 0.1f);
		float f = Vector3.Distance(v,Ana.yilannokta.transform.position);
		if (f < Ana.enkuc_mes) Ana.enkuc_mes = f; // şehirdeki en yakın av mesafesi

		if (f < Ana.yakin_mesa) { } // avcı mesafesi

		// A near animal claims the shared attacker slot only while no attack is running. Later,
		// only the slot holder clears yakin_av_var when it drops out of range.
		if (f < Ana.yakin_mesa) {
			if (!Ana.saldiri_var_b) {
				Ana.saldiran_go = gameObject;
				Ana.yakin_av_var = true;
			}
		} else {
			if (Ana.saldiran_go == gameObject) Ana.yakin_av_var = false;
		}

		if (f < Ana.yakin_mesa) {
			// A zero bk_t ends any current turn lock on RotKontrol's next check, so a newly near
			// animal can react at once.
			mode_yilana = 1; bk_t = 0f;
		} else if (f < Ana.kova_mesa) {
			mode_yilana = 2;
		} else if (f > Ana.uzak_mesa) {
			mode_yilana = 3;
		} else {
			mode_yilana = 0;
		}
	}

	void Au() {
		if (mode == 0) {
			if (as_1.isPlaying) as_1.Stop();
			if (as_2.isPlaying) as_2.Stop();
			return;
		}

		// Volume follows the global sound setting every frame, even between sound choices.
		as_1.volume = 0.9f * Ana.set_sound;
		as_2.volume = 0.9f * Ana.set_sound;

		// Every t_au seconds a sound is chosen: bands 0 and 3 fall silent and bands 1 and 2 play
		// one of the two sources. Each case also sets the wait until the next choice.
		c_au += Time.deltaTime;
		if (c_au > t_au) {
			c_au = 0f;

			int i = 0;

			if (mode_yilana == 0) i = 0;
			else if (mode_yilana == 1) i = 2;
			else if (mode_yilana == 2) i = 1;
			else if (mode_yilana == 3) i = 0;

			// When the distance asks for a sound, a coin flip picks which growl plays.
			if (i != 0) { if (Ana.Sans (0.5f)) i = 1; else i = 2; }

			switch (i) {
			case 0: 
				if (as_1.isPlaying) as_1.Stop();
				if (as_2.isPlaying) as_2.Stop();
				t_au = Random.Range(0.5f,1f);
				break;
			case 1:
				t_au = Random.Range(0.5f,1.5f);
				if (as_2.isPlaying) as_2.Stop();
				if (!as_1.isPlaying) as_1.Play();
				break;
			case 2:
				t_au = Random.Range(0.3f,0.9f);
				if (as_1.isPlaying) as_1.Stop();
				if (!as_2.isPlaying) as_2.Play();
				break;
			}
		}
	}

	void RotKontrol() {
		// While a turn lock is held, no new turn order is issued, so the order placed before the
		// lock plays out.
		if (bk) { bk_c += Time.deltaTime; 
			if (bk_c > bk_t) { bk_c = 0f; bk = false; }
			return;
		}

		if (mode == 1) return;

		bool sinir_disi = false;

		// Outside the square the animal picks a random heading. It then steps 30 degrees at a
		// time, up to 11 tries, until a point LIM_SINIR ahead lies inside. If no heading works,
		// the last one tried is used.
		if (Mathf.Abs(transform.position.x) > Ana.TH) { sinir_disi = true; }
		if (Mathf.Abs(transform.position.z) > Ana.TH) { sinir_disi = true; }

		bool yilan_yakin = false;
		if (mode_yilana == 1 || mode_yilana == 2) yilan_yakin = true;
		if (saldiri_b) yilan_yakin = false;

		if (sinir_disi) {
			// A 3-second rot_t delays the next free wander turn after the escape.
			rot_t = 3f; int ic = 0;
			float f = Random.Range(10,320);
			// at is the transform itself, so the trial rotations turn the animal; its heading is
			// put back before RotEmirVerEuler orders the turn.
			Quaternion ilk_rot = transform.rotation;
			Transform at = transform;
			at.Rotate(0f, f, 0f);
			Vector3 v2 = transform.position + at.TransformDirection(Vector3.forward * LIM_SINIR);
			while ((Mathf.Abs(v2.z) > Ana.TH || Mathf.Abs(v2.x) > Ana.TH) && ic < 11) {
				at.Rotate(0f, 30f, 0f); ic++;
				v2 = transform.position + at.TransformDirection(Vector3.forward * LIM_SINIR);
			}
			float hedef_y = at.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			RotEmirVerEuler (hedef_y, 0.9f); bk = true; bk_c = 0f; bk_t = 2f;
			return;
		}

		// Water ahead means the terrain height LIM_SU ahead is below Ana.su_y. The search for a
		// new heading then asks for 0.1 of margin above the water.
		Vector3 v = transform.position + transform.TransformDirection (Vector3.forward * LIM_SU); 
		float y = Ana.TerHLimitsiz (v.x, v.z);

		bool su_onde = false;
		if (y < Ana.su_y) su_onde = true; 

		if (su_onde) {
			// Multiplying rot_t stretches the wait before the next free wander turn.
			rot_t *= 5f; int ic = 0;
			float f = Random.Range(10,320);
			Quaternion ilk_rot = transform.rotation;
			Transform at = transform;
			at.Rotate(0f, f, 0f);
			Vector3 v2 = transform.position + at.TransformDirection(Vector3.forward * LIM_SU);
			float g = Ana.TerHLimitsiz (v2.x, v2.z); 
			while (g < Ana.su_y + 0.1f && ic < 11) {
				at.Rotate(0f, 30f, 0f); ic++;
				v2 = transform.position + at.TransformDirection(Vector3.forward * LIM_SU);
				g = Ana.TerHLimitsiz (v2.x, v2.z);
			}
			float hedef_y = at.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			RotEmirVerEuler (hedef_y, 0.3f); bk = true; bk_c = 0f; bk_t = 2f;
			return;
		}

		// After hitting a "kaya" or "agac" collider with the target not near, the animal turns
		// roughly around, by 150 to 210 degrees.
		if (!yilan_yakin && carpma) { carpma = false; // geri döndür
			float af = Random.Range(150f,210f);
			RotEmirVerSagaSola(af, 0.3f);
			bk = true; bk_c = 0f; bk_t = 1f;
			return;
		}

		// After a collision with the target near, the turn target is drawn from where two windows
		// overlap. One is ±75 degrees around y, which comes from aaaaBas's heading; the other is
		// 100 to 260 degrees past the current heading. Example: facing 0 with y at 200 gives
		// 125..275 and 100..260, so the target comes from 125..260. With no overlap, only the
		// second window is used.
		if (yilan_yakin && carpma) { carpma = false;
			float bas_min, bas_max, geri_min, geri_max, uc_b, uc_a, ortak_min, ortak_max, ac;

			y = transform.rotation.eulerAngles.y + 180f + Ana.Aci180 (Ana.aaaaBas.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y - 180f);
			uc_a = y+75;
			uc_b = y-75;
			if (uc_b < uc_a) { bas_min = uc_b; bas_max = uc_a; } else { bas_min = uc_a; bas_max = uc_b; }

			y = transform.rotation.eulerAngles.y;
			uc_a = y+260;
			uc_b = y+100;
			if (uc_b < uc_a) { geri_min = uc_b; geri_max = uc_a; } else { geri_min = uc_a; geri_max = uc_b; }

			if (bas_min < geri_min) ortak_min = geri_min; else ortak_min = bas_min;
			if (bas_max < geri_max) ortak_max = bas_max; else ortak_max = geri_max;

			if (ortak_min < ortak_max) {
				ac = Random.Range(ortak_min,ortak_max);
			} else {
				ac = Random.Range (geri_min, geri_max);
			}

			RotEmirVerEuler(ac, 0.9f);
			bk = true; bk_c = 0f; bk_t = 1f;
			return;
		}

		Saldiri();

		// While attacking, the animal turns to face yilannokta within 0.4 s. The 0.45 s lock
		// renews this aim about twice a second as the target moves.
		if (saldiri_b) {
			Vector3 cel = Ana.yilannokta.transform.position;
			cel += Ana.yilannokta.transform.TransformDirection (Vector3.forward * 0f);
			Vector3 bas = transform.position;
			bas += transform.TransformDirection (Vector3.forward * 0f);

			Quaternion q = Quaternion.LookRotation(cel-bas);

			RotEmirVerQuad (q, 0.4f);
			bk = true; bk_c = 0f; bk_t = 0.45f;
			return;
		}

		if (!yilan_yakin) {
			Vector3 v3 = transform.position;
			Vector3 v4 = transform.TransformDirection(Vector3.forward * 1f);
			Ray r = new Ray(v3,v4); Debug.DrawRay (v3, v4);
			RaycastHit h;
			if (Physics.Raycast (r, out h, AGAC_MESAFE)) {
				// Padding keeps Substring from throwing on names shorter than four characters.
				string c = h.collider.name + "12345";
				if (c.Substring(0, 4) == "agac") {
					float sapma_aci = Random.Range(10f,30f);
					RotEmirVerSagaSola (sapma_aci, 0.3f); 
					bk = true; bk_c = 0f; bk_t = 0.35f;
					return;
				}
			}
			RotSerbest();
			return;
		} else {
			// If a step forward brings it closer to aaaaBas, it takes aaaaBas's own yaw plus an
			// integer offset of -75..74 as its absolute target, and holds that for 1.2 s.
			v = transform.position + transform.TransformDirection (Vector3.forward * 0.2f);
			if (Vector3.Distance(v, Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position, Ana.aaaaBas.transform.position)) {
				float af = Ana.aaaaBas.transform.rotation.eulerAngles.y;
				y = Random.Range (-75, 75); af += y;
				RotEmirVerEuler(af, 0.9f);
				bk = true; bk_c = 0f; bk_t = 1.2f;
				return;
			} else {
				RotSerbest();
				return;
			}
		}
	}

	void RotSerbest() {
		rot_c += Time.deltaTime;
		// Each turn interval lasts rot_min_t..rot_max_t seconds. The turn takes roty_sertlik * 10
		// seconds and its size is drawn from roty_genis_min..roty_genis_max. The sign flips when
		// Ana.Sans(rot_denge_o) holds.
		if (rot_c > rot_t) {
			rot_c = 0f;

			rot_t = Random.Range(rot_min_t,rot_max_t);

			float f, g;

			g = roty_sertlik * 10f;
			f = Random.Range (roty_genis_min, roty_genis_max);
			if (Ana.Sans(rot_denge_o)) f *= -1; 

			RotEmirVerSagaSola(f, g);
		}
	} // void rot serbest

	/// <summary>
	/// The three order methods all store a relative yaw change. This one takes the change directly;
	/// the Quad and Euler versions subtract the current yaw from a target. Clearing rot_sureci_b
	/// cancels a running turn, so Rot restarts from zero with the new order.
	/// </summary>
	void RotEmirVerSagaSola(float y, float t) {
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180 (y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}

	void RotEmirVerQuad(Quaternion q, float t) {
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180 (q.eulerAngles.y - transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}

	void RotEmirVerEuler(float y, float t) {
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180 (y - transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}

	void Rot() {
		if (!rot_sureci_b && rot_emir_b) { 
			rot_emir_b = false; 
			rot_sureci_b = true; 
			rot_top_y = 0f;
		}
		if (rot_sureci_b) {
			// Each frame turns the frame's share of the total, and the last step is clipped to the
			// remainder so the turn lands exactly. Example: 90 degrees over 0.9 s at 0.02 s frames
			// is 2 degrees a frame, 45 frames in all.
			rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t; 
			float y = Mathf.Abs(rot_nihai_y) - Mathf.Abs (rot_top_y);
			if (y < Mathf.Abs(rot_dy)) { rot_dy = Mathf.Sign(rot_dy) * y; rot_sureci_b = false; }
			float ang = transform.rotation.eulerAngles.y;
			// Only yaw changes; the current pitch and roll are kept.
			transform.rotation = Quaternion.Euler 
			(transform.rotation.eulerAngles.x,ang + rot_dy, transform.rotation.eulerAngles.z);
			rot_top_y += rot_dy;
		}
	} //void Rot

	void IdleCtrl() {
		if (mode == 1) {
			// An idle animal becomes active at once in bands 1 and 2. Otherwise, when its idle
			// timer expires, it stays idle if Ana.Sans of idle_o holds (0.3 in the far band) and
			// becomes active if not.
			if (mode_yilana == 1 || mode_yilana == 2) { mode = 2; }
			else {
				idle_c += Time.deltaTime;
				if (idle_c > idle_t) {
					float of = idle_o;
					if (mode_yilana == 3) { of = 0.3f; }
					idle_c = 0f; idle_t = Random.Range(idle_min_t,idle_max_t);
					if (!Ana.Sans(of)) mode = 2;
				} else return;
			}
		}

		// Every hiz_t seconds an active animal drops back to idle unless the target is in band 1
		// or 2. Vuruldun resets hiz_c, which restarts this interval.
		hiz_c += Time.deltaTime;
		if (hiz_c > hiz_t) {
			hiz_c = 0f; hiz_t = Random.Range (hiz_min_t,hiz_max_t);
			if (mode_yilana == 1 || mode_yilana == 2) return;
			mode = 1;
		}
	}

	void MovCtrl() {
		// Checks run in priority order, and the first match wins. A hit reaction forces mode 3.
		if (hit_b) { mov_mode = 3; return; }
		mov_mode = 0;

		Vector3 v = transform.position + transform.TransformDirection (Vector3.forward * LIM_SU);
		// Near the outer limit it stands still. The 0.1 s bk_t shortens any turn lock so
		// RotKontrol can order the escape turn soon.
		if (Mathf.Abs (v.x) > Ana.THLIM || Mathf.Abs (v.z) > Ana.THLIM) { mov_mode = 2; bk_t = 0.1f; return; }

		if (mode_yilana == 1 && saldiri_b) { mov_mode = 3; return; }

		// While any animal's attack is running, the others keep running at normal speed.
		if (Ana.saldiri_var_b) return;

		if (mode_yilana == 1 || mode_yilana == 1) {
				float f = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
				v = transform.position + transform.TransformDirection (Vector3.forward * 13.5f);
				float g = Vector3.Distance(Ana.aaaaBas.transform.position, v);

				// When a point 13.5 ahead is closer to aaaaBas than the body is, it stops instead
				// of running in.
				if (g < f) { mov_mode = 2; return; }
			}

		// A collision sets yavaslatma_b, which gives half a second at the slower hiz_sinirli.
		if (yavaslatma_b) { mov_mode = 1; yavaslatma_c += Time.deltaTime; if (yavaslatma_c > 0.5f) { yavaslatma_b = false; yavaslatma_c = 0f; } }
	}

	void Mov() { 
		if (mov_mode == 0) { 
			Vector3 v = transform.position + transform.TransformDirection (Vector3.forward * hiz * Time.deltaTime);
			transform.position = v;
		} else if (mov_mode == 1) {
			Vector3 v = transform.position + transform.TransformDirection (Vector3.forward * hiz_sinirli * Time.deltaTime);
			transform.position = v;
		}else if (mov_mode == 2) {
		} else if (mov_mode == 3) {
			float f = Vector3.Distance(Ana.aaaaBas.transform.position, transform.position);
			float f2 = Ana.LIM_SALDIRI_MES;
			// Hysteresis on the approach. It starts moving only beyond LIM_SALDIRI_MES, but once
			// moving it keeps closing until 3 units nearer. Example: with the limit at 5, it
			// starts beyond 5 and stops within 2.
			if (ykn_b) f2 -= 3;
			if (f > f2) { 
				// It holds position during the first 0.35 s of its own running blow.
				if (Ana.saldiri_var_b && Ana.saldiran_go == gameObject && Ana.darbe_c < 0.35f) { } else {
					Vector3 v = transform.position + transform.TransformDirection (Vector3.forward * hiz * Time.deltaTime);
					transform.position = v;
					ykn_b = true;
				}
			} else ykn_b = false;
		}
	}

	void Radar() {
		float r = Vector3.Distance (transform.position, Ana.aaaa.transform.position);
		radarnesne rn = new radarnesne ();
		// Ana.rn is read as ten entries ordered by mes. The animal is inserted before the first
		// farther entry and the eleventh is dropped, so the list stays at ten. This needs at least
		// ten entries already present.
		for (int i = 0; i < 10; i++) {
			if (Ana.rn[i].mes > r) {
				rn.tur = 0; rn.mes = r; rn.pos = transform.position;
				Ana.rn.Insert (i, rn);
				Ana.rn.RemoveAt (10);
				break;
			}
		}
	}

	/// <summary>
	/// Freezing turns off gravity, zeroes motion and puts the body to sleep. DonCoz restores only
	/// gravity.
	/// </summary>
	void Don() { 
		gameObject.GetComponent<Rigidbody>().useGravity = false; 
		GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().Sleep ();
		don_b = true; }
	void DonCoz() { gameObject.GetComponent<Rigidbody>().useGravity = true; don_b = false; }

	void Saldiri() {
		// In the nearest band it always attacks. Within 20% of Ana.uzak_mesa from aaaaBas, it
		// makes a decision every 2 to 4 whole seconds: an attacking animal stops when Ana.Sans(1 -
		// courage) holds, and a calm one starts when Ana.Sans(courage) holds.
		if (mode_yilana == 1) {
			saldiri_b = true; return;
		}
		if (MesafeLim()) {
			saldiri_c += Time.deltaTime;

			// The timer keeps counting during another animal's attack, so a decision can fall due
			// as soon as that attack ends.
			if (Ana.saldiri_var_b) return;

			if (saldiri_c > saldiri_t) {
				saldiri_c = 0f;
				saldiri_t = Random.Range(2,5);
				if (saldiri_b) {
					float f = 1 - courage;
					if (Ana.Sans(f)) { saldiri_b = false; }
				} else {
					float f = courage;
					if (Ana.Sans(f)) { saldiri_b = true; }
				}
			}
		} else {
			saldiri_b = false; saldiri_c = 0f; saldiri_t = 1f;
		}
	} //saldiri

	bool MesafeLim() { float f = Vector3.Distance(transform.position,Ana.aaaaBas.transform.position); 
		float f2 = Ana.uzak_mesa * 0.2f; if (f < f2) return true; return false; } 
	float MesafeKac() { float f = Vector3.Distance(transform.position,Ana.aaaaBas.transform.position);  return f; } 

	void EngBar() {
		if (!rende.isVisible || mode_yilana == 3 || mode_yilana == 0) { return; }

		Vector3 v5 = transform.position + transform.TransformDirection(Vector3.up * 4f);
		Vector3 scn = Ana.play_cam.WorldToViewportPoint(v5);

		float h, w;
		float asp = 1f * Screen.height / (1f * Screen.width);
		float aspx = 1f * 9f / 16f / asp;

		// Viewport coordinates are mapped to a 1280x720 reference that grows along the longer
		// side. Example: 21:9 gives asp 0.4286 and aspx 1.3125, so w is 1680 and h is 720. 4:3
		// gives h 960 and w 1280. The result is centred on zero.
		if (asp <= (1f * 9f / 16f)) {
			w = 1280f * aspx; h = 720f;
		} else {
			h = 720f * (1f / aspx); w = 1280f;
		}

		scn.x *= w; scn.x -= w / 2;
		scn.y *= h; scn.y -= h / 2;
	}

	void Anim() {
		// For 0.7 s after a hit only the hit clip plays, and other animation choices are skipped.
		if (hit_b) {
			hit_c += Time.deltaTime;
			if (hit_c > 0.7f) { hit_b = false; }
			else {
				if (! GetComponent<Animation>().IsPlaying (an9))
					GetComponent<Animation> ().CrossFade (an9, 0.03f);
				return;
			}
		}

		if (mode == 0) {
			if (! GetComponent<Animation>().IsPlaying (an4))
			{ GetComponent<Animation> ().CrossFade (an4, 0.03f); olu_c = 0f; }
			else if (GetComponent<Animation> () [an4].normalizedTime > 0.85f) {
				GetComponent<Animation> () [an4].normalizedTime = 0.86f;
			}
			olu_c += Time.deltaTime;
			// After 3 s dead it scores and counts toward the level goal. Exp clears expimp, which
			// stops Update, so this reward is given once.
			if (olu_c > 3f) { Ana.PuanAdd(100); Ana.gorev_c++;
				if (Ana.gorev_c >= Ana.gorev_h) Ana.LevelOk();
				Exp();
			}
		} else if (mode == 2) {
		

			if (mov_mode == 0) {
				// Run playback speed is set from hiz only when the clip starts.
				if (! GetComponent<Animation>().IsPlaying (an3))
				{ GetComponent<Animation> () [an3].speed = 0.133f * hiz; // 0.3 0.7 1.0
					GetComponent<Animation> ().CrossFade (an3, 0.05f);}
			} else if(mov_mode == 1) {
				if (! GetComponent<Animation>().IsPlaying (an2))
					GetComponent<Animation> ().CrossFade (an2, 0.05f);
			} else if (mov_mode == 2) {
				if (rot_sureci_b) {
					if (! GetComponent<Animation>().IsPlaying (an2))
						GetComponent<Animation> ().CrossFade (an2, 0.1f);
				} else if (! GetComponent<Animation>().IsPlaying (an1))
					GetComponent<Animation> ().CrossFade (an1, 0.1f);
			} else if (mov_mode == 3) {
				// While still closing in, it plays the run clip instead of an attack.
				if (ykn_b) {
					if (! GetComponent<Animation>().IsPlaying (an3))
						GetComponent<Animation> ().CrossFade (an3, 0.05f);
					return;
				}
					switch (saldiri_anim) {

					case 0:
						if (! GetComponent<Animation>().IsPlaying (an6)) {
							// An attack starts only when no other attack is running. It then takes
							// the attacker slot and sets the blow: duration anger and a 150 push
							// forward, left or right by variant.
							if (!Ana.saldiri_var_b)
							{ Ana.saldiran_go = gameObject; Ana.saldiri_var_b = true;
								Ana.darbe_direk_b = true; Ana.darbe_c = 0f; Ana.darbe_t = anger; 
								Ana.darbe_kuvvet = Vector3.up * (0f) + transform.TransformDirection (Vector3.forward * (150f)); GetComponent<Animation> ().CrossFade (an6, 0.1f);
							}
						} else if (GetComponent<Animation> () [an6].normalizedTime > 0.85f) {
							GetComponent<Animation> ().Stop (an6);
							if (! GetComponent<Animation>().IsPlaying (an1))
								GetComponent<Animation> ().CrossFade (an1, 0.05f);
							// Integer range 0..2 picks the next attack variant once the current
							// one is past 85%.
							saldiri_anim = Random.RandomRange (0, 3);
						}
						break;
					case 1:
						if (! GetComponent<Animation>().IsPlaying (an7)) {
							if (!Ana.saldiri_var_b)
								{ Ana.saldiran_go = gameObject; Ana.saldiri_var_b = true;
								Ana.darbe_direk_b = true; Ana.darbe_c = 0f; Ana.darbe_t = anger; 
								Ana.darbe_kuvvet = Vector3.up * (0f) + transform.TransformDirection (Vector3.left * (150f)); GetComponent<Animation> ().CrossFade (an7, 0.1f);
							}
						} else if (GetComponent<Animation> () [an7].normalizedTime > 0.85f) { 
							GetComponent<Animation> ().Stop (an7);
							if (! GetComponent<Animation>().IsPlaying (an1))
								GetComponent<Animation> ().CrossFade (an1, 0.05f);
							saldiri_anim = Random.RandomRange (0, 3);
						}
						break;
					case 2:
						if (! GetComponent<Animation>().IsPlaying (an8)) {
							if (!Ana.saldiri_var_b)
							{ Ana.saldiran_go = gameObject; Ana.saldiri_var_b = true;
								Ana.darbe_direk_b = true; Ana.darbe_c = 0f; Ana.darbe_t = anger; 
								Ana.darbe_kuvvet = Vector3.up * (0f) + transform.TransformDirection (Vector3.right * (150f)); GetComponent<Animation> ().CrossFade (an8, 0.1f);
							}
						} else if (GetComponent<Animation> () [an8].normalizedTime > 0.85f) {
							GetComponent<Animation> ().Stop (an8);
							if (! GetComponent<Animation>().IsPlaying (an1))
								GetComponent<Animation> ().CrossFade (an1, 0.05f);
							saldiri_anim = Random.RandomRange (0, 3);
						}
						break;
					}
			}
		} else if (mode == 1) {
			if (rot_sureci_b) {
				if (! GetComponent<Animation>().IsPlaying (an2))
					GetComponent<Animation> ().CrossFade (an2, 0.1f);
				return;
			}
			// A new idle clip starts only when neither idle clip is playing, so a running one is
			// not cut off each frame.
			if (Ana.Sans (0.3f)) {
				if (!GetComponent<Animation> ().IsPlaying (an0))
				if (!GetComponent<Animation> ().IsPlaying (an1))
					GetComponent<Animation> ().CrossFade (an1, 0.2f);
			} else {
				if (!GetComponent<Animation> ().IsPlaying (an1))
				if (!GetComponent<Animation> ().IsPlaying (an0))
					GetComponent<Animation> ().CrossFade (an0, 0.2f);
			}
		}
	} // anim

	void Duzeltme() {
		float a, b, c, d, f;
		// Pitch past ±45 is nudged back 1 degree per frame, and past ±74 it is thrown back by 74
		// at once. Roll uses limits of 45 and 60.
		a = Ana.Aci180 (transform.rotation.eulerAngles.x);
		b = Ana.Aci180 (transform.rotation.eulerAngles.z);

		c = 45; f = 1; d = 74;
		if (a > c) transform.Rotate (0.0f - f, 0f, 0f); 
		if (a < -c) transform.Rotate (0.0f - (-f / f), 0f, 0f);
		if (a > d) transform.Rotate (0.0f - d, 0f, 0f); 
		if (a < -d) transform.Rotate (0.0f - (-d / f), 0f, 0f);
		c = 45; f = 1; d = 60;
		if (b > c) transform.Rotate (0f, 0f, 0.0f - f); 
		if (b < -c) transform.Rotate (0f, 0f, 0.0f - (-f));
		if (b > d) transform.Rotate (0f, 0f, 0.0f - d); 
		if (b < -d) transform.Rotate (0f, 0f, 0.0f - (-d));

		// The body is damped each frame. While falling, vertical speed is multiplied by 1.4 so it
		// drops faster.
		GetComponent<Rigidbody>().angularVelocity *= (0.9f);
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.987f, GetComponent<Rigidbody>().velocity.y * 0.998f, GetComponent<Rigidbody>().velocity.z * 0.987f);
		if (GetComponent<Rigidbody> ().velocity.y < 0f) {
			GetComponent<Rigidbody> ().velocity = new Vector3 (GetComponent<Rigidbody> ().velocity.x * 0.97f, GetComponent<Rigidbody> ().velocity.y * 1.4f, GetComponent<Rigidbody> ().velocity.z * 0.97f);
		}
	}

	void OnCollisionEnter(Collision co) { 
		// Colliders whose name starts with 'T' are ignored.
		if (co.collider.name[0] == 'T') return;

			// Padding makes the four-character prefix safe for short names.
			string an = co.collider.name + "12345";
			char c = an [4];
			an = an.Substring (0, 4);

		if (an == "kaya") { carpma = true; }
		else if (an == "agac") { carpma = true; carpzip = true; }

		// Bumping a collider whose name starts with "av" slows the animal briefly. Any rock or
		// tree hit slows it too.
		an = an.Substring (0, 2); if (an == "av") yavaslatma_b = true;
		if (carpma) yavaslatma_b = true;
	}  

	void OnTriggerEnter (Collider co) {
		// Padding to five characters lets names that start with "arrow" match without Substring
		// throwing.
		string s = co.name + "abcde"; s = s.Substring (0,5);
		if (s == "arrow") Vuruldun();
	}

	void HitFromAAAA(float hitpower) {
		Debug.Log ("opo");
		if (mode == 0) return;
		if (mode == 0) return;
		// Points come only while alive. Reaching zero energy kills it and adds 5 to
		// Ana.select_gold; otherwise a hit reaction starts.
		eng -= hitpower; if (mode != 0) Ana.PuanAdd (10);
		if (eng <= 0.0f) { eng = 0.0f; mode = 0; Ana.select_gold += 5; }
		if (mode != 0) { hit_b = true; hit_c = 0f; }
	}

	public void Vuruldun() {
		if (mode == 0) return;
		// Imp sets eng to 1 and eng is only lowered afterwards, so one arrow's 1.6 always brings
		// it to zero or below and kills it.
		eng -= 1.6f; hiz = hiz_max + 4.0f; hiz_c = 0f; Ana.PuanAdd ((uint)(10 + Ana.vurus_puan));
		if (eng <= 0.0f) { eng = 0.0f; mode = 0; }
		if (mode != 0) { hit_b = true; hit_c = 0f; }
	}

	void Meco(GameObject go) {
		meco_go = go;
	}

	/// <summary>
	/// The animal is hidden far above the world with collider and physics off. Clearing expimp
	/// stops Update until the next Imp.
	/// </summary>
	void Exp() {
		meco_go.SendMessage("Exp");
		expimp = false;
		GetComponent<Animation>().Stop();
		gameObject.transform.position = new Vector3(0f,1234567f,0f);
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		cldr.enabled = false; GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0); GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
		GetComponent<Rigidbody>().Sleep ();
	}

	void Imp(uint renk_zorluk) {
		meco_go.SendMessage("Imp");
		// renk_zorluk packs level * 1000 + index. Example: 2005 means level 2, entry 5.
		uint level = renk_zorluk / 1000; uint index = renk_zorluk % 1000;

		eng = 1.0f;
		rende.material.mainTexture = tx [Ana.levs[level].avlar[index].renk]; 
		cldr.enabled = true;
		gameObject.GetComponent<Rigidbody>().useGravity = true; expimp = true; carpma = false; don_b = false; 
		mode = 2; hiz_sinirli = 1f;
		mov_mode = 0; idle_o = 0.8f; idle_min_t = 0.5f; idle_max_t = 2;
		// Each tuning value is scaled by carpan = 0.5 + Ana.man_zorluk and clamped to 1. Example:
		// with man_zorluk 0.5 and hiz_p 0.8, oran = 0.8 and hiz_min_t = 0.5 + 2 * 0.2 = 0.9,
		// hiz_max_t = 3.6.
		float[] fs = new float[40]; float carpan = 0.5f + Ana.man_zorluk; float oran;
		fs[0] = Ana.levs[level].avlar[index].hiz_p; oran = carpan * fs[0]; if (oran > 1f) oran = 1;
		hiz_min_t = 0.5f + 2f * (1-oran); hiz_max_t = hiz_min_t * 4f; hiz_t = 1f;
		fs[0] = Ana.levs[level].avlar[index].hiz_v; oran = carpan * fs[0]; if (oran > 1f) oran = 1;
		// Starting speed is Ana.speedrun. hiz_max sets the burst speed in Vuruldun.
		hiz_min = (0.4f + 0.7f * oran) * Ana.speedrun; hiz_max = hiz_min * 1.5f; hiz = Ana.speedrun;
		fs[0] = Ana.levs[level].avlar[index].rot_p; oran = carpan * fs[0]; if (oran > 1f) oran = 1;	
		// A higher rot_p shortens the wait between wander turns. oran 1 gives 0.1..0.3 s, and oran
		// 0 gives 1.7..5.1 s.
		rot_min_t = 0.1f + 1.6f * (1-oran); rot_max_t = rot_min_t * 3f; rot_t = 1f;
		fs[0] = Ana.levs[level].avlar[index].rot_t; oran = carpan * fs[0]; if (oran > 1f) oran = 1;
		// The multiply by 0.1 undoes the later *10 in RotSerbest, so a turn lasts 0.1 to 2
		// seconds. Example: oran = 1 gives 0.01 here and 0.1 s there.
		roty_sertlik = 0.1f + 1.9f * (1f - oran); roty_sertlik *= 0.1f;
		fs[0] =  Ana.levs[level].avlar[index].rot_y;	oran = carpan * fs[0]; if (oran > 1f) oran = 1;
		// oran 1 allows turns of 22..88 degrees; oran 0 allows 5..20.
		roty_genis_min = 5f + 17f * oran; roty_genis_max = roty_genis_min * 4f; 
		fs[0] =  Ana.levs[level].avlar[index].rot_o;
		// rot_o is used unscaled. Example: rot_o 0.5 gives rot_denge_o 0.5.
		rot_denge_o = 0.1f + 0.8f * (1 - fs[0]);
		transform.rotation = Quaternion.Euler (Vector3.zero); 
		// A downward velocity of -20 drops the reactivated animal onto the terrain.
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, -20f, GetComponent<Rigidbody>().velocity.z);
		// ekA of 1 gives a 0.7 blow duration and ekA of 0 gives 2.7; this becomes Ana.darbe_t when
		// an attack starts.
		anger = 0.7f + ((1 - Ana.levs [level].avlar [index].ekA) * 2f);
		courage = Ana.levs[level].avlar[index].ekB;
		// This replaces the mass of 100 set in Start, scaling it with the object's size.
		rb.mass = 2f * transform.lossyScale.x;
	}
} // class hyena_Sc
