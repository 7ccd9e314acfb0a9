/*
 * Drives one flying creature in a Unity scene that can be spawned, steered, shot and removed,
 * sharing level data and tunables through the static Ana class. Imp configures it from a level
 * entry and sets expimp, and Update does nothing until then; Exp clears expimp and parks the body.
 * While alive (mode 2), Update reports its distance to Ana's radar list, classifies its distance
 * to Ana.aaaaBas, issues turn orders through RotKontrol or RotSerbest that Rot carries out over
 * time, and moves it along its facing. A hit sets mode 0, after which it falls under physics and,
 * after five unscaled seconds, awards points and calls Exp. Off-screen timers can freeze the body
 * with Don until it is visible again.
 */
using UnityEngine;

public class baykus_sc : MonoBehaviour {

	/// <summary>
	/// Takes the first two child particle systems and the first two AudioSources on this object by
	/// index, so fewer than two of either throws here.
	/// </summary>
	void Start () {
		expimp = false;
		rende = gameObject.GetComponentInChildren<Renderer>();
		rb = gameObject.GetComponent("Rigidbody") as Rigidbody;
		rb.mass = 10f;
		cldr = gameObject.GetComponentInChildren<Collider>();
		// an0 and an3 both name Hover, so a shot body plays Hover both near the ground and in the
		// air.
		an0 = "Hover";
		an1 = "Flap";
		an2 = "Glide";
		an3 = "Hover";
		an4 = "Glide";
		ParticleSystem[] pss = gameObject.GetComponentsInChildren<ParticleSystem>();
		alev_ps = pss[0];
		patla_ps = pss[1];
		AudioSource[] audios = gameObject.GetComponents<AudioSource>();
		as_1 = audios[0];
		as_2 = audios[1];
	}
	
	void Update () {
		if (Ana.game_b == false) {
			return;
		}
		if (expimp == false) {
			return;
		}
		Radar ();
		// A frozen body thaws as soon as its renderer is visible, but a live one still skips the
		// rest of that frame; a shot body thaws every frame so it keeps falling.
		if (this.don_b == true) {
			if (rende.isVisible == true) {
				DonCoz ();
			}
			if (mode != 0) {
				return;
			}
			DonCoz ();
		} else if ((mode != 0) && (rende.isVisible == false)) {
			// Freeze delay depends on the distance band from the previous frame: bands 0 and 3
			// freeze on the first invisible frame, band 1 after 5 s, band 2 after Ana.donma2_t.
			// c_don is reset only on freezing, so invisible time adds up across visible spells.
			float donma2_t;
			if ((mode_yilana == 0) || (mode_yilana == 3)) {
				donma2_t = 0f;
			}
			else if (mode_yilana == 1) {
				donma2_t = 5f;
			} else {
				donma2_t = Ana.donma2_t;
			}
			c_don += Time.deltaTime;
			if (donma2_t < c_don) {
				c_don = 0f;
				Don ();
				return;
			}
		}
		if (mode != 0) {
			Yilana ();
			if (mode == 2) {
				RotKontrol ();
				Rot ();
				RotSelf ();
				// Every hiz_t seconds a new speed in hiz_min..hiz_max and a new interval in
				// hiz_min_t..hiz_max_t are drawn, both ranges set by Imp.
				hiz_c += Time.deltaTime;
				if (hiz_t < hiz_c) {
					hiz_c = 0f;
					hiz_t = Random.Range (hiz_min_t, hiz_max_t);
					hiz = Random.Range (hiz_min, hiz_max);
				}
				MovCtrl ();
				Mov();
				// A bump from OnCollisionEnter is handled once: a push up and back by force and by
				// a direct 0.5 shift, then rot_t is set to rot_c + 0.3 so RotSerbest waits 0.3 s
				// before its next free turn.
				if (carpzip == true) {
					GetComponent<Rigidbody>().AddForce(Vector3.up * 80f + transform.TransformDirection(Vector3.back * 10f));
					transform.position += transform.TransformDirection(Vector3.back * 0.5f);
					transform.position += transform.TransformDirection(Vector3.up * 0.5f);
					carpzip = false;
					rot_t = rot_c + 0.3f;
				}
			}
		}
		Anim ();
		// Roll is clamped to ±35 degrees after RotSelf and Rot have run, reading z as a signed
		// angle through Ana.Aci180.
		if (35f < Ana.Aci180 (transform.rotation.eulerAngles.z)) {
			transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 35f);
		} else if (Ana.Aci180 (transform.rotation.eulerAngles.z) < -35f) {
			transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -35f);
		}
		// While alive, motion comes only from the transform, so physics velocity and spin are
		// cleared. When shot, horizontal velocity is cleared and upward velocity too, so the body
		// can only drop straight down.
		if (mode != 0) {
			GetComponent<Rigidbody>().velocity *= 0f;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		} else if (0f < GetComponent<Rigidbody>().velocity.y) {
			GetComponent<Rigidbody>().velocity = new Vector3 (GetComponent<Rigidbody>().velocity.x * 0f, 0f, GetComponent<Rigidbody>().velocity.z * 0f);
		} else {
			GetComponent<Rigidbody>().velocity = new Vector3 (GetComponent<Rigidbody>().velocity.x * 0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z * 0f);
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		Au ();
	}
	
	/// <summary>
	/// Ana.rn is treated as ten entries sorted by mes ascending; this body goes before the first
	/// farther entry and index 10 is dropped. Example: distances 3, 7, 9… and mesafe 5 insert at
	/// index 1. If no entry is farther, the list is unchanged.
	/// </summary>
	void Radar () {
		float mesafe;
		radarnesne item;
		int i;

		mesafe = Vector3.Distance (transform.position, Ana.aaaa.transform.position);
		if (mesafe < Ana.enkuc_mes) {
			Ana.enkuc_mes = mesafe;
		}
		item = new radarnesne ();
		for (i = 0; i < 10; i++) {
			if (Ana.rn[i].mes > mesafe) {
				item.tur = 1;
				item.mes = mesafe;
				item.pos = transform.position;
				Ana.rn.Insert (i, item);
				Ana.rn.RemoveAt (10);
				break;
			}
		}
	}
	
	/// <summary>
	/// Bands are checked in order, so a distance under yakin_mesa is band 1 even if also under
	/// kova_mesa; band 0 lies between kova_mesa and uzak_mesa.
	/// </summary>
	void Yilana () {
		float mes;

		mes = Vector3.Distance (transform.position, Ana.aaaaBas.transform.position);
		if (mes < Ana.yakin_mesa) {
			mode_yilana = 1;
		} else if (mes < Ana.kova_mesa) {
			mode_yilana = 2;
		} else if (mes > Ana.uzak_mesa) {
			mode_yilana = 3;
		} else {
			mode_yilana = 0;
		}
	}

	/// <summary>
	/// Issues at most one order per frame, by priority: height band, collision, TH bounds, approach
	/// to aaaaBas in band 1, else a free turn. After a forced order, bk blocks new orders for bk_t
	/// seconds so Rot can finish it.
	/// </summary>
	void RotKontrol () {
		Vector3 ileri;
		float angle;
		float aci;

		if (bk == true) {
			bk_c += Time.deltaTime;
			if (bk_c > bk_t) {
				bk_c = 0f;
				bk = false;
			}
			return;
		}
		// The height band is measured above terrain at the current x,z, and its floor is raised to
		// at least one unit above Ana.su_y.
		y_min = Ana.TerH(transform.position.x, transform.position.z) + Ana.kus_min_y;
		y_max = Ana.TerH(transform.position.x, transform.position.z) + Ana.kus_max_y;
		if (y_min < Ana.su_y + 1f) {
			y_min = Ana.su_y + 1f;
		}
		// Too low: a negative pitch (nose up in Unity) plus an immediate snap to y_min. Too high:
		// a positive pitch and no snap.
		if (y_min > transform.position.y) {
			angle = Random.Range(-rot_genis_max, -rot_genis_min);
			RotEmirVerEuler(angle, transform.rotation.eulerAngles.y, 0.4f);
			bk = true;
			bk_c = 0f;
			bk_t = 0.5f;
			transform.position = new Vector3(transform.position.x, y_min, transform.position.z);
			return;
		}

		if (y_max < transform.position.y) {
			angle = Random.Range(rot_genis_min, rot_genis_max);
			RotEmirVerEuler(angle, transform.rotation.eulerAngles.y, 0.4f);
			bk = true;
			bk_c = 0f;
			bk_t = 0.5f;
			return;
		}

		if (carpma == true) {
			carpma = false;
			// Integer Random.Range excludes its upper bound, so the relative turn is -30..29
			// degrees pitch and 120..239 yaw, roughly reversing heading.
			angle = Random.Range(-30, 30);
			aci = Random.Range(120, 240);
			RotEmirVerSagaSolaYukariAsagi(angle, aci, 0.2f);
			bk = true;
			bk_c = 0f;
			bk_t = 0.3f;
			return;
		}

		if (
				(transform.position.x < -Ana.TH) || 
				(transform.position.z < -Ana.TH) || 
				(Ana.TH < transform.position.x) || 
				(Ana.TH < transform.position.z)) {
			angle = Random.Range(-30, 30);
			aci = Random.Range(120, 240);
			RotEmirVerSagaSolaYukariAsagi(angle, aci, 0.2f);
			bk = true;
			bk_c = 0f;
			bk_t = 0.3f;
			return;
		}
		if (mode_yilana != 1) {
			RotSerbest();
			return;
		}
		// ileri is a point 0.1 ahead; if it is nearer aaaaBas the body is closing in, so it levels
		// out and turns to aaaaBas's own yaw plus -75..74 degrees.
		ileri = transform.position + transform.TransformDirection(Vector3.forward * 0.1f);
		if (Vector3.Distance(ileri, Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position, Ana.aaaaBas.transform.position)) {
			float rand;
			angle = Ana.aaaaBas.transform.rotation.eulerAngles.y;
			rand = Random.Range(-75, 75);
			angle += rand;
			RotEmirVerEuler(0f, angle, 0.1f);
			bk = true;
			bk_c = 0f;
			bk_t = 0.2f;
			return;
		}

		RotSerbest();
	}
	
	/// <summary>
	/// Every rot_t seconds issues a relative turn: yaw from the roty_genis range, negated when
	/// Ana.Sans(rot_denge_o) holds, and pitch from the rot_genis range with a coin-flip sign.
	/// Outside THLIM, rot_t is forced to 0.5 so turns come sooner.
	/// </summary>
	void RotSerbest () {
		float aci;
		rot_c += Time.deltaTime;
		if (((transform.position.x < -Ana.THLIM || transform.position.z < -Ana.THLIM) || Ana.THLIM < transform.position.x) || Ana.THLIM < transform.position.z) {
			rot_t = 0.5f;
		}
		if (rot_t < rot_c) {
			rot_c = 0f;
			rot_t = Random.Range (rot_min_t, rot_max_t);
			// Multiplying by 10 undoes Imp's 0.1 factor: with oran 0.5, roty_sertlik is 0.105 and
			// the turn lasts 1.05 s.
			float sure = roty_sertlik * 10f;
			aci = Random.Range (roty_genis_min, roty_genis_max);
			if (Ana.Sans (rot_denge_o)) {
				aci *= -1;
			}
			float yAci = aci;
			aci = Random.Range(rot_genis_min, rot_genis_max);
			if (Ana.Sans(0.5f)) {
				aci *= -1f;
			}
			float xAci = aci;
			RotEmirVerSagaSolaYukariAsagi(xAci, yAci, sure);
		}
	}
	
	/// <summary>
	/// x and y are degree deltas added to the current rotation. Clearing rot_sureci_b makes Rot
	/// drop any turn in progress and start this one next frame.
	/// </summary>
	void RotEmirVerSagaSolaYukariAsagi (float x, float y, float t) {
		rot_sureci_b = false;
		rot_nihai_x = x;
		rot_nihai_y = y;
		rot_hedef_t = t;
		rot_emir_b = true;
		rot_top_x = 0f;
		rot_top_y = 0f;
	}
	
	/// <summary>
	/// Turns an absolute target rotation into pitch and yaw deltas from the current rotation,
	/// passed through Ana.Aci180.
	/// </summary>
	void RotEmirVerQuad (Quaternion q, float t) {
		rot_sureci_b = false;
		rot_nihai_x = Ana.Aci180(q.eulerAngles.x - transform.rotation.eulerAngles.x);
		rot_nihai_y = Ana.Aci180(q.eulerAngles.y - transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	
	void RotEmirVerEuler (float x, float y, float t) {
		rot_sureci_b = false;
		rot_nihai_x = Ana.Aci180(x - transform.rotation.eulerAngles.x);
		rot_nihai_y = Ana.Aci180(y - transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	
	/// <summary>
	/// Every 1..6 s draws a roll step of 0.05..0.75 degrees and a target of 0..14 degrees, negated
	/// together when Ana.Sans(0.5f) holds; roll then steps toward the target. The step is per
	/// frame, not scaled by deltaTime.
	/// </summary>
	void RotSelf () {
		rotself_c += Time.deltaTime;
		if (rotself_t < rotself_c) {
			rotself_c = 0f;
			rotself_t = Random.Range (1, 7);
			rotself_dz = Random.Range (0.05f, 0.75f);
			rotself_z = Random.Range (0, 15);
			if (Ana.Sans (0.5f)) {
				rotself_dz *= -1;
				rotself_z *= -1;
			}
		}
		if (rotself_dz < 0f) {
			if (Ana.Aci180(transform.rotation.eulerAngles.z) > rotself_z) {
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + rotself_dz);
			}
		} else if (Ana.Aci180(transform.rotation.eulerAngles.z) < rotself_z) {
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + rotself_dz);
		}
	}
	
	/// <summary>
	/// Carries out the pending order over rot_hedef_t seconds, adding deltaTime / rot_hedef_t of
	/// each total per frame and summing it in rot_top_x/y. Example: 20 degrees over 0.4 s at
	/// deltaTime 0.02 gives 1 degree per frame, done in 20 frames.
	/// </summary>
	void Rot () {
		float x;
		float y;
		float kalan;
		if ((rot_sureci_b == false) && (rot_emir_b == true)) {
			rot_emir_b = false;
			rot_sureci_b = true;
			rot_top_x = 0f;
			rot_top_y = 0f;
		}
		if (rot_sureci_b == true) {
			rot_dx = Time.deltaTime * rot_nihai_x / rot_hedef_t;
			rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t;
			// A step that would overshoot the remaining angle on either axis is cut to the
			// remainder and the turn ends; an axis with zero total never triggers this.
			kalan = Mathf.Abs (rot_nihai_x) - Mathf.Abs (rot_top_x);
			if (kalan < Mathf.Abs (rot_dx)) {
				rot_dx = Mathf.Sign (rot_dx) * kalan;
				rot_sureci_b = false;
			}
			kalan = Mathf.Abs (rot_nihai_y) - Mathf.Abs (rot_top_y);
			if (kalan < Mathf.Abs (rot_dy)) {
				rot_dy = Mathf.Sign (rot_dy) * kalan;
				rot_sureci_b = false;
			}
			x = transform.rotation.eulerAngles.x;
			y = transform.rotation.eulerAngles.y;
			// Roll is left alone here; RotSelf sets z.
			transform.rotation = Quaternion.Euler (x + rot_dx, y + rot_dy, transform.rotation.eulerAngles.z);
			rot_top_x += rot_dx;
			rot_top_y += rot_dy;
		}
	}
	
	/// <summary>
	/// Past THLIMB, mov_mode 2 stops forward motion and scales x and z by 0.99 per frame, pulling
	/// toward the origin (x 500 becomes 495). Otherwise a collision slowdown gives mov_mode 1 for
	/// 0.5 s.
	/// </summary>
	void MovCtrl () {
		mov_mode = 0;
		if (((transform.position.x < -Ana.THLIMB || transform.position.z < -Ana.THLIMB) || Ana.THLIMB < transform.position.x) || Ana.THLIMB < transform.position.z) {
			mov_mode = 2;
			transform.position = new Vector3 (transform.position.x * 0.99f, transform.position.y, transform.position.z * 0.99f);
		} else if (yavaslatma_b == true) {
			mov_mode = 1;
			yavaslatma_c += Time.deltaTime;
			if (0.5f < yavaslatma_c) {
				yavaslatma_b = false;
				yavaslatma_c = 0f;
			}
		}
	}
	
	/// <summary>
	/// In bands 1 and 2, or when Ana.ates_kacismasi_b is set, normal flight uses 1.1 times
	/// Ana.speedrun instead of hiz; slowed mode 1 always uses hiz_sinirli.
	/// </summary>
	void Mov () {
		float ucus_hiz;
		ucus_hiz = hiz;
		if (((mode_yilana == 1) || (mode_yilana == 2)) || (Ana.ates_kacismasi_b == true)) {
			ucus_hiz = Ana.speedrun * 1.1f;
		}
		switch (mov_mode) {
			case 0:
				transform.position += transform.TransformDirection (Vector3.forward * ucus_hiz * Time.deltaTime);
				return;
			case 1:
				transform.position += transform.TransformDirection (Vector3.forward * hiz_sinirli * Time.deltaTime);
				return;
			case 2:
				return;
			default:
				return;
		}
	}

	/// <summary>
	/// Puts the rigidbody to rest without gravity and sets don_b, so Update then only watches for
	/// visibility; DonCoz restores gravity.
	/// </summary>
	void Don () {
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		GetComponent<Rigidbody>().velocity = new Vector3 (0f, 0f, 0f);
		GetComponent<Rigidbody>().angularVelocity = new Vector3 (0f, 0f, 0f);
		GetComponent<Rigidbody>().Sleep ();
		this.don_b = true;
	}
	
	void DonCoz () {
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		this.don_b = false;
	}
	
	/// <summary>
	/// For a shot body, also runs the death timer on unscaled time, so it advances even at
	/// timeScale 0. After 5 s it adds 200 points, 5 gold and one count toward gorev_h, calls
	/// Ana.LevelOk once the target is reached, then Exp clears expimp so this runs once per spawn.
	/// </summary>
	void Anim () {
		float x;
		x = transform.rotation.eulerAngles.x;
		if (mode == 0) {
			float yukseklik;
			yukseklik = transform.position.y - Ana.TerHLimitsiz (transform.position.x, transform.position.z);
			if (yukseklik < 0.3f) {
				if (GetComponent<Animation>().IsPlaying (an3) == false) {
					GetComponent<Animation>().CrossFade (an3, 0.05f);
				}
			} else if (GetComponent<Animation>().IsPlaying (an0) == false) {
				GetComponent<Animation>().CrossFade (an0, 0.05f);
			}
			olu_c += Time.unscaledDeltaTime;
			if (olu_c > 5f) {
				Ana.PuanAdd (200);
				Ana.select_gold += 5;
				Ana.gorev_c++;
				if (Ana.gorev_h <= Ana.gorev_c) {
					Ana.LevelOk ();
				}
				Exp ();
			}
			return;
		}
		// A signed pitch above 1 degree (nose down) plays Glide; otherwise Flap, faster in bands 1
		// and 2 or during escape. Clip speed scales with hiz.
		if (1f < Ana.Aci180 (x)) {
			GetComponent<Animation>()["Glide"].speed = hiz * 0.2f;
			if (GetComponent<Animation>().IsPlaying ("Glide") == false) {
				GetComponent<Animation>().CrossFade ("Glide", 0.05f);
			}
		} else {
			if (((mode_yilana == 1) || (mode_yilana == 2)) || (Ana.ates_kacismasi_b == true)) {
				GetComponent<Animation>()["Flap"].speed = hiz * 0.5f;
			} else {
				GetComponent<Animation>()["Flap"].speed = hiz * 0.2f;
			}
			if (GetComponent<Animation>().IsPlaying ("Flap") == false) {
				GetComponent<Animation>().CrossFade ("Flap", 0f);
			}
		}
	}
	
	/// <summary>
	/// While alive, every 0.4..0.8 s starts one of two idle sources chosen by Ana.Sans(0.5f), at
	/// full Ana.set_sound when near or escaping, else 80 percent. A shot body is silenced.
	/// </summary>
	void Au () {
		if (mode == 0) {
			if (as_1.isPlaying == true) {
				as_1.Stop();
			}
			if (as_2.isPlaying == true) {
				as_2.Stop();
			}
		} else {
			c_au += Time.deltaTime;
			if (t_au < c_au) {
				if (((mode_yilana == 1) || (mode_yilana == 2)) || (Ana.ates_kacismasi_b == true)) {
					as_1.volume = Ana.set_sound;
					as_2.volume = Ana.set_sound;
				} else {
					as_1.volume = Ana.set_sound * 0.8f;
					as_2.volume = Ana.set_sound * 0.8f;
				}
				c_au = 0f;
				t_au = Random.Range (0.4f, 0.8f);
				if (Ana.Sans (0.5f)) {
					if (as_1.isPlaying == false) {
						as_1.Play();
					}
				} else if (as_2.isPlaying == false) {
					as_2.Play();
				}
			}
		}
	}
	
	/// <summary>
	/// Names starting with T are ignored. Padding with "12345" ensures a 4-letter prefix and a
	/// fifth character exist: "kaya4" reads kaya and '4', while a bare "kaya" reads '1'.
	/// </summary>
	void OnCollisionEnter (Collision co) {
		string name;
		char name_char;

		if (co.collider.name[0] == 'T') {
			return;
		}
		name = co.collider.name + "12345";
		name_char = name[4];
		name = name.Substring (0, 4);
		if (name == "arro") {
			Vuruldun();
			return;
		}
		if (name == "kaya") {
			// kaya with a fifth character of 3, 4 or 5 makes a turn-away; other kaya a bump with
			// slowdown. agac always turns away; odun, muce and mant bump when Ana.Sans(0.6f)
			// holds.
			if (name_char == '3' || name_char == '4' || name_char == '5') {
				carpma = true;
			} else {
				carpzip = true;
				yavaslatma_b = true;
			}
		} else if (name == "agac") {
			carpma = true;
		} else if (name == "odun" || name == "muce" || name == "mant") {
			if (Ana.Sans(0.6f)) {
				carpzip = true;
				yavaslatma_b = true;
			} else {
				carpma = true;
			}
		}
		// Any pending turn-away, including one not yet used by RotKontrol, also starts the
		// slowdown.
		if (carpma == true) {
			yavaslatma_b = true;
		}
	}
	
	void OnTriggerEnter (Collider co) {
		// Padding to five characters lets any name beginning with arrow count as a hit.
		string isim = co.name + "abcde";
		isim = isim.Substring (0, 5);
		if (isim == "arrow") {
			Vuruldun ();
		}
	}
	
	/// <summary>
	/// Ignored once shot, so points are given once per spawn; awards 50 + 2 * Ana.vurus_puan and
	/// starts the death timer.
	/// </summary>
	public void Vuruldun () {
		if (mode == 0) {
			return;
		}
		if (mode != 0) {
			Ana.PuanAdd ((uint)(50 + 2 * Ana.vurus_puan));
		}
		olu_c = 0f;
		mode = 0;
	}
	
	/// <summary>
	/// Stops Update through expimp, parks the body at a fixed position, and disables its collider,
	/// gravity and motion; the renderer stays enabled.
	/// </summary>
	void Exp () {
		this.expimp = false;
		GetComponent<Animation>().Stop ();
		gameObject.transform.position = new Vector3 (0f, 1234567f, 0f);
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		this.cldr.enabled = false;
		GetComponent<Rigidbody>().velocity = new Vector3 (0f, 0f, 0f);
		GetComponent<Rigidbody>().angularVelocity = new Vector3 (0f, 0f, 0f);
		GetComponent<Rigidbody>().Sleep ();
	}
	
	/// <summary>
	/// renk_zorluk packs level and entry as level * 1000 + index: 3017 gives level 3, entry 17. The
	/// entry's renk picks the texture, and values 2 and 3 set beyaz_b.
	/// </summary>
	void Imp (uint renk_zorluk) {
		uint level;
		uint index;
		float carpan;
		float oran;
		level = renk_zorluk / 1000u;
		index = renk_zorluk % 1000u;
		if ((Ana.levs [level].avlar [index].renk == 2u) || (Ana.levs [level].avlar [index].renk == 3u)) {
			this.beyaz_b = true;
		} else {
			this.beyaz_b = false;
		}
		this.rende.material.mainTexture = this.tx [Ana.levs [level].avlar [index].renk];
		this.rende.enabled = true;
		this.cldr.enabled = true;
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		this.expimp = true;
		this.carpma = false;
		this.don_b = false;
		this.mode = 2;
		this.hiz_sinirli = 1f;
		this.mov_mode = 0;
		this.idle_o = 0.8f;
		this.idle_min_t = 0.5f;
		this.idle_max_t = 2f;
		// With man_zorluk 0 and hiz_p 1, oran is 0.5. That gives hiz_min_t 1.5 s and hiz_max_t 6 s
		// between speed changes.
		carpan = 0.5f + Ana.man_zorluk;
		oran = carpan * Ana.levs [level].avlar [index].hiz_p;
		if (oran > 1f) {
			oran = 1f;
		}
		this.hiz_min_t = 0.5f + 2f * (1f - oran);
		this.hiz_max_t = this.hiz_min_t * 4f;
		this.hiz_t = 1f;
		oran = carpan * Ana.levs [level].avlar [index].hiz_v;
		if (oran > 1f) {
			oran = 1f;
		}
		// Speeds are fractions of Ana.speedrun. With oran 0.5 this gives hiz_min 0.95 and
		// hiz_max 1.425 times speedrun.
		this.hiz_min = (0.6f + 0.7f * oran) * Ana.speedrun;
		this.hiz_max = this.hiz_min * 1.5f;
		this.hiz = Ana.speedrun;
		// Each oran is carpan times an entry value, capped at 1 but not floored. With oran 0.5,
		// free turns come every 0.35..1.05 s.
		oran = carpan * Ana.levs[level].avlar[index].rot_p;
		if (oran > 1f) {
			oran = 1f;
		}
		this.rot_min_t = 0.1f + 0.5f * (1f - oran);
		this.rot_max_t = this.rot_min_t * 3f;
		this.rot_t = 1f;
		oran = carpan * Ana.levs [level].avlar [index].rot_t;
		if (oran > 1f) {
			oran = 1f;
		}
		this.roty_sertlik = 0.1f + 1.9f * (1f - oran);
		this.roty_sertlik *= 0.1f;
		// With oran 0.5, yaw turns span 13.5..54 degrees.
		oran = carpan * Ana.levs [level].avlar [index].rot_y;
		if (oran > 1f) {
			oran = 1f;
		}
		this.roty_genis_min = 5f + 17f * oran;
		this.roty_genis_max = this.roty_genis_min * 4f;
		// rot_o is used without carpan or cap; rot_o 0.5 gives rot_denge_o 0.5.
		oran = Ana.levs [level].avlar [index].rot_o;
		this.rot_denge_o = 0.1f + 0.8f * (1f - oran);
		oran = carpan * Ana.levs [level].avlar [index].ekA;
		if (oran > 1f) {
			oran = 1f;
		}
		// With oran 0.5, pitch turns span 4.5..18 degrees.
		this.rot_genis_min = 1f + 7f * oran;
		this.rot_genis_max = this.rot_genis_min * 4f;
		oran = carpan * Ana.levs [level].avlar [index].ekB;
		if (oran > 1f) {
			oran = 1f;
		}
		this.zor_x = oran;
		
		if(this.alev_ps.isPlaying == true){
			this.alev_ps.Stop ();
		}
		if(this.patla_ps.isPlaying == true){
			this.patla_ps.Stop ();
		}
	}
    
    /// <summary>
    /// rot_emir_b marks an order waiting for Rot; rot_sureci_b marks one being carried out.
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
    /// Total pitch and yaw deltas of the current order in degrees; rot_top_x/y hold how much has
    /// been applied.
    /// </summary>
    private float rot_nihai_x;
    private float rot_nihai_y;
    private float rot_hedef_t;
    private float rot_dx;
    private float rot_dy;
    private float rot_top_x;
    private float rot_top_y;
    /// <summary>
    /// 0 normal flight, 1 slowed, 2 held at the bounds; reset each frame by MovCtrl.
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
    private float bk_c;
    private float bk_t;
    /// <summary>
    /// While true, RotKontrol issues no orders until bk_c exceeds bk_t.
    /// </summary>
    private bool bk;
    public Rigidbody rb;
    public Texture[] tx;
    private Collider cldr;
    private Collider ates_col;
    private const float LIM_SU = 9f;
    private const float LIM_SU_RED = 6f;
    private const float LIM_KARADAN = 3f;
    /// <summary>
    /// Distance band from Yilana: 1 nearest, 2 near, 0 middle, 3 far.
    /// </summary>
    private int mode_yilana;
    private bool don_b;
    /// <summary>
    /// 2 while alive and flying, 0 once shot.
    /// </summary>
    private int mode;
    /// <summary>
    /// Turn-away request from collisions, used and cleared by RotKontrol.
    /// </summary>
    private bool carpma;
    private float c_don;
    private bool yavaslatma_b;
    private float yavaslatma_c;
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
    private bool carpzip;
    private AudioSource as_1;
    private AudioSource as_2;
    private AudioSource as_3;
    private float c_au;
    private float t_au;
    private float olu_c;
    private string an0;
    private string an1;
    private string an2;
    private string an3;
    private string an4;
	private ParticleSystem alev_ps;
	private ParticleSystem patla_ps;
}
