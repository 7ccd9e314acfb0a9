/*
 * Drives one hunted animal each frame. After Imp unpacks its level data and sets expimp, Update
 * gates everything on Ana.game_b and expimp and freezes the body while it is off screen. It then
 * runs sensing, state choice, steering, movement, animation and sound in that order. The field
 * mode picks the state: 0 once eng runs out, which plays the death clip and calls Exp after 3 s; 1
 * for standing; and 2 for roaming, where RotKontrol chooses turns and MovCtrl chooses how to move.
 * Turn requests go through the RotEmirVer methods into rot_emir_b and rot_nihai_y, which Rot
 * carries out over later frames. Attack bookkeeping is shared with other animals through Ana
 * static fields such as saldiri_var_b and saldiran_go.
 */
using UnityEngine;

public class rhino_sc : MonoBehaviour {


private bool rot_sureci_b; //animasyon siirerken true olur
/// <summary>
/// Pending turn order set by the RotEmirVer methods; Rot clears it when the turn starts.
/// </summary>
private bool rot_emir_b;
/// <summary>
/// Signed yaw change of the current order in degrees, relative to the heading when the order was
/// given.
/// </summary>
private float rot_nihai_y;
/// <summary>
/// Seconds the whole turn should take; Rot divides by it.
/// </summary>
private float rot_hedef_t;
private float rot_dy;
/// <summary>
/// Yaw turned so far in the current order, used to stop exactly at rot_nihai_y.
/// </summary>
private float rot_top_y;

/// <summary>
/// Set by MovCtrl and applied by Mov: 0 walks at hiz, 1 walks at hiz_sinirli, 2 stands still, 3
/// closes in on Ana.aaaaBas.
/// </summary>
private int mov_mode;

private float idle_o; //durma o'mesi
/// <summary>
/// IdleCtrl draws idle_t between these bounds and counts idle_c up to it.
/// </summary>
private float idle_min_t;
private float idle_max_t;
private float idle_t;
private float idle_c;

/// <summary>
/// Forward speed per second for mov_mode 0 and 3; Vuruldun raises it to hiz_max + 4.
/// </summary>
private float hiz;
/// <summary>
/// When hiz_c passes hiz_t in IdleCtrl, the animal is put into mode 1.
/// </summary>
private float hiz_c;
private float hiz_t;
private float hiz_min;
private float hiz_max;
private float hiz_min_t;
private float hiz_max_t;
private float hiz_sinirli;

private float rot_t; //suan o an ki rotasyona gore hangi time'a kadar devam edecek
/// <summary>
/// Counter for RotSerbest; a free turn is ordered each time it passes rot_t.
/// </summary>
private float rot_c;
private float rot_min_t; //ayni yone kalacagi max ve min zaman
private float rot_max_t;
/// <summary>
/// Chance handed to Ana.Sans that flips a free turn to the other side.
/// </summary>
private float rot_denge_o;
private float roty_sertlik;
private float roty_genis_min;
private float roty_genis_max;


private Renderer rende;
public bool expimp; //yok edilip edilmediği bakılıyor diğer scriptlerden
private float bk_c; //arkasını dönme time, true tutuyor rot calismasin anca geri döndügü yöne rotasyon yapıyor bu arada
/// <summary>
/// Length of the current committed turn; RotKontrol gives no new order until bk_c passes it.
/// </summary>
private float bk_t;
private bool bk; //özel dönme durum kodu kullanmak için
public Rigidbody rb;
public Texture[] tx;
private Collider cldr;
/// <summary>
/// How far ahead RotKontrol and MovCtrl probe for water or the play-area edge.
/// </summary>
private const float LIM_SU = 7f;
private const float LIM_SU_RED = 7f;
private const float LIM_SINIR = 9f;
/// <summary>
/// Ray length used to spot colliders whose name starts with "agac".
/// </summary>
private const float AGAC_MESAFE = 29f;



/// <summary>
/// Player distance band set by Yilana: 1 inside Ana.yakin_mesa, 2 inside Ana.kova_mesa, 3 beyond
/// Ana.uzak_mesa, 0 otherwise.
/// </summary>
private int mode_yilana;
private Vector3 pos;
/// <summary>
/// True while Don has frozen the body off screen.
/// </summary>
private bool don_b;
/// <summary>
/// 0 after eng reaches zero, 1 standing, 2 roaming; Imp starts it at 2.
/// </summary>
private int mode;
/// <summary>
/// Set by OnCollisionEnter for "kaya" or "agac" hits and consumed by RotKontrol, which then turns
/// away.
/// </summary>
private bool carpma;
private float c_don;
/// <summary>
/// Half-second slowdown after a collision, run by MovCtrl through mov_mode 1.
/// </summary>
private bool yavaslatma_b;
private float yavaslatma_c;
private bool carpzip; //ekstra itme
public bool sleep;
/// <summary>
/// The first two AudioSource components; Au lets at most one of them play at a time.
/// </summary>
private AudioSource as_1;
private AudioSource as_2;
private float c_au;
private float t_au;


/// <summary>
/// Several names share a clip: an1 and an2 are both "Eating", an4 and an5 "Death", and an6 to an8
/// "Attack".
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

private bool saldiri_b;
/// <summary>
/// hit_b runs the hit reaction for 0.7 s; ykn_b stays true while Mov is still closing in during an
/// attack.
/// </summary>
private bool hit_b;
private bool ykn_b;


private float saldiri_c;
/// <summary>
/// Interval between attack decisions, redrawn as 2, 3 or 4 s because the integer overload of
/// Random.Range excludes the top value.
/// </summary>
private float saldiri_t;
private float hit_c;

/// <summary>
/// Which of the three attack variants Anim plays next, 0 to 2.
/// </summary>
private int saldiri_anim;
private float eng; //enerji
/// <summary>
/// anger becomes Ana.darbe_t when an attack starts; courage is the value passed to Ana.Sans in
/// Saldiri.
/// </summary>
private float anger;
private float courage;
private float olu_c;


/// <summary>
/// Caches components and sets clip speeds only; the animal stays inactive until Imp sets expimp.
/// </summary>
private void Start () {
	expimp = false;
	rende=gameObject.GetComponentInChildren<Renderer>();
	rb = gameObject.GetComponent("Rigidbody") as Rigidbody; //bu diger scriptlerde kullanilabilir olsun diye
	// Imp later replaces this mass with one based on scale.
	rb.mass = 100;

	cldr = gameObject.GetComponentInChildren<Collider>();
	pos = transform.position;
	AudioSource[] audios = gameObject.GetComponents<AudioSource>();
	// Needs at least two AudioSource components on this object, or the indexing fails.
	as_1 = audios[0];
	as_2 = audios[1];

	an0 = "Idle";
	an1 = "Eating";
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
	// an2 names the same state as an1, so the eating clip ends up at 0.5, not the 0.9 set on the
	// line above.
	GetComponent<Animation>()[an2].speed = 0.5f;
	GetComponent<Animation>()[an3].speed = 1.0f;
	GetComponent<Animation>()[an4].speed = 0.5f;
	GetComponent<Animation>()[an5].speed = 0.5f;
	GetComponent<Animation>()[an6].speed = 1.0f;
	GetComponent<Animation>()[an7].speed = 1.0f;
	GetComponent<Animation>()[an8].speed = 1.0f;
	GetComponent<Animation>()[an9].speed = 0.5f;

}



/// <summary>
/// Radar and EngBar run even in mode 0, while idle, steering and movement logic run only while mode
/// is not 0.
/// </summary>
private void Update () {
	if (!Ana.game_b) {
		return;
	}
	if (!expimp) {
		return;
	}
	EngBar ();
    

	Radar ();
	// A frozen animal wakes only when it is seen or when it is dead; otherwise the whole rest of
	// the frame is skipped, Anim and Au included.
	if (don_b) {
		if (rende.isVisible || mode == 0) {
			DonCoz (); 
		}else
			return;
	} else {
		if (!rende.isVisible && mode != 0)
		{
            // Grounded (less than 0.7 above Ana.TerH) with the player not near, the counter jumps
            // to 10, so it freezes this frame whenever Ana.donma_t is below 10. In the air the
            // counter restarts from zero every frame.
            if (transform.position.y - Ana.TerH(transform.position.x, transform.position.z) < 0.7f)
            {
                if (mode_yilana == 0 || mode_yilana == 3)
                {
                    c_don = 10;
                }
            }
            else
            {
                c_don = 0;
            }
				c_don += Time.deltaTime;
				if (c_don > Ana.donma_t) {
					c_don = 0;
					Don ();
					return;
				}
			}
		}

	Duzeltme ();
	if (mode != 0) {
		Yilana ();
		IdleCtrl ();
		// This runs after IdleCtrl may have switched the mode this frame; while standing, Rot is
		// not called, so a turn under way pauses instead of being dropped.
		if (mode == 2) {
			RotKontrol ();
			Rot ();
			MovCtrl ();
			Mov ();
			// After an "agac" hit, the body is pushed back and up once, and rot_t is set so
			// RotSerbest waits 0.3 s more before its next free turn.
			if (carpzip) {
				gameObject.GetComponent<Rigidbody> ().AddForce (Vector3.up * 30 + transform.TransformDirection (Vector3.back * 200));
				transform.position += transform.TransformDirection (Vector3.back * 0.5f);
				transform.position += transform.TransformDirection (Vector3.up * 0.3f);
				carpzip = false;
				rot_t = rot_c + 0.3f;
			}
		}
	}
	Anim ();
	Au ();
}



/// <summary>
/// Measures the player's distance from a point 0.1 ahead, updates the shared near-prey flags and
/// sets the band.
/// </summary>
private void Yilana () {
	Vector3 ileri = transform.position;
	ileri += transform.TransformDirection (Vector3.forward *0.1f);
	float mesafe = Vector3.Distance (ileri, Ana.yilannokta.transform.position);

	// Ana.enkuc_mes keeps the smallest distance seen from any animal; it is only ever lowered
	// here.
	if (mesafe < Ana.enkuc_mes) {
		Ana.enkuc_mes = mesafe;
	}


	// Claims the shared slot only while no attack is on, and clears Ana.yakin_av_var only if this
	// animal is the one holding it.
	if (mesafe < Ana.yakin_mesa) {
		if(!Ana.saldiri_var_b){
			Ana.saldiran_go = gameObject;
			Ana.yakin_av_var = true;
		}
	} else {
		if (Ana.saldiran_go == gameObject) {
			Ana.yakin_av_var = false;
		}
	}

	// The nearest band is tested first: with yakin 5, kova 15 and uzak 40, a distance of 10 gives
	// 2, 25 gives 0 and 50 gives 3. Band 1 zeroes bk_t, which ends any committed turn at the next
	// RotKontrol call.
	if (mesafe < Ana.yakin_mesa) {
		mode_yilana =1;
    bk_t = 0;
	}else if (mesafe < Ana.kova_mesa) {
		mode_yilana =2;
	} else if (mesafe > Ana.uzak_mesa) {
		mode_yilana = 3;
	} else {
		mode_yilana =0;
	}
}

private void Au () {
	if (mode == 0) {
		if (as_1.isPlaying) {
			as_1.Stop ();
		}
		if (as_2.isPlaying) {
			as_2.Stop ();
		}
		return;
	}
	as_1.volume = 0.9f * Ana.set_sound;
	as_2.volume = 0.9f * Ana.set_sound;
	c_au += Time.deltaTime;
	if (c_au > t_au) {
		c_au = 0;
	
		int rnd = 0;
		// Only zero against non-zero matters here: bands 0 and 3 give silence, and for bands 1 and
		// 2 a coin toss through Ana.Sans(0.5f) below picks the source.
		if (mode_yilana == 0) {
			rnd = 0;
		} else if (mode_yilana == 1) {
			rnd = 2;
		} else if (mode_yilana == 2) {
			rnd = 1;
		} else if (mode_yilana == 3) {
			rnd = 0;
		}

		if (rnd != 0) {
			if (Ana.Sans (0.5f)) {
				rnd = 1;
			} else {
				rnd = 2;
			}
		}
		// Each case stops the other source before playing its own and draws the next interval; a
		// source that is already playing keeps going.
		switch (rnd) {
		case 0:
			if (as_1.isPlaying) {
				as_1.Stop ();
			}
			if (as_2.isPlaying) {
				as_2.Stop ();
			}
			t_au = Random.Range (0.5f, 1.0f);
			break;
		case 1:
			t_au = Random.Range (0.5f, 1.5f);
			if (as_2.isPlaying) {
				as_2.Stop ();
			}
			if (!as_1.isPlaying) {
				as_1.Play ();
			}
			break;
		case 2:
			t_au = Random.Range (0.3f, 0.9f);
			if (as_1.isPlaying) {
				as_1.Stop ();
			}
			if (!as_2.isPlaying) {
				as_2.Play ();
			}
			break;
		}
	}
}

/// <summary>
/// Orders a turn only when no committed turn is running, and every branch that orders one sets bk
/// and bk_t. The priority is: outside the square, water ahead, a pending collision, attack, player
/// near, a tree ahead, then free roaming.
/// </summary>
private void RotKontrol () {
	if (bk) {
		bk_c += Time.deltaTime;
		if (bk_c > bk_t) {
			bk_c = 0;
			bk = false;
		}
		return;
	}

	if (mode == 1) {
		return;
	}
	// standart rotasyon dummy emir bürada
	bool sinir_disi;
	bool yilan_yakin;
	bool su_onde;
	sinir_disi = false;
	yilan_yakin = false;
	su_onde = false;
	// sinir_disi means the animal is outside the Ana.TH square, su_onde means water lies LIM_SU
	// ahead, and yilan_yakin means the player is near and no attack is on.
	if (Mathf.Abs (transform.position.x) > Ana.TH) {
		sinir_disi = true;
	}
	if (Mathf.Abs (transform.position.z) > Ana.TH) {
		sinir_disi = true;
	} 
	if (sinir_disi) {
	} else {
		Vector3 ileri = transform.position + transform.TransformDirection (Vector3.forward * LIM_SU);
		float su = Ana.TerHLimitsiz (ileri.x, ileri.z);
		if (su < Ana.su_y) {
			su_onde = true;

		}
		if (mode_yilana == 1 || mode_yilana == 2) {
			yilan_yakin = true;
		}
		if (saldiri_b) {
			yilan_yakin = false;
		}
		if (su_onde) {
		} else {
			// RotEmirVerSagaSola takes a turn relative to the current heading, so 150 to 210
			// degrees turns the animal roughly around.
			if (!yilan_yakin && carpma) {
				carpma = false;
				//carpmaya baglandi tam da bu an
				float aci = Random.Range (150f, 210f);
				RotEmirVerSagaSola (aci, 0.3f);
				bk = true;
				bk_c = 0;
				bk_t = 1;
				return;
			}
			if (yilan_yakin && carpma) {
				carpma = false;
				// Two bands are built: this value ±75, and own yaw +100 to +260. They are compared
				// as raw degrees with no wrapping.
				float aaaa_aci = transform.rotation.eulerAngles.y + 180 + Ana.Aci180 (Ana.aaaaBas.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y - 180);
				float ac1;
				float ac2;
				float ac3;
				ac1 = aaaa_aci + 75;
				ac2 = aaaa_aci - 75;
				float bas_min;
				float bas_max;

				if (ac2 < ac1) {
					bas_min = ac2;
					bas_max = ac1;
				} else {
					bas_min = ac1;
					bas_max = ac2;
				}
				ac1 = transform.rotation.eulerAngles.y;
				ac3 = ac1 + 260;
				ac2 = ac1 + 100;

				float geri_min;
				float geri_max;

				if (ac2 < ac3) {
					geri_min = ac2;
					geri_max = ac3;
				} else {
					geri_min = ac3;
					geri_max = ac2;
				}

				// The overlap runs from the larger minimum to the smaller maximum. With own yaw 0
				// and aaaa_aci 200, the bands 125–275 and 100–260 overlap in 125–260. With
				// aaaa_aci 20, the band −55–95 misses, so the pick falls back to 100–260.
				float ortak_min;
				float ortak_max;
				if (bas_min < geri_min) {
					ortak_min = geri_min;
				} else {
					ortak_min = bas_min;
				}
				if (bas_max < geri_max) {
					ortak_max = bas_max;
				} else {
					ortak_max = geri_max;
				}
				if (ortak_min < ortak_max) {
					//aci aralıklarının kesiştigi birsey var buyuk oldugunda kesisme yoktur durumuna bakıyorum
					aaaa_aci = Random.Range (ortak_min, ortak_max);
				} else {

					aaaa_aci = Random.Range (geri_min, geri_max);
				}

				RotEmirVerEuler (aaaa_aci, 0.9f);

				bk = true;
				bk_c = 0;
				bk_t = 1;
				return;
			}

			// Attack intent is updated only on this path: inside the square, with no water ahead
			// and no collision pending.
			Saldiri ();
			if (saldiri_b) {
				Vector3 yilan_yeri = Ana.yilannokta.transform.position;
				yilan_yeri += Ana.yilannokta.transform.TransformDirection (Vector3.forward*0);
				Vector3 yer = transform.position;
				yer += transform.TransformDirection (Vector3.forward*0);
				// Adding forward*0 leaves both points unchanged, and only the yaw of this rotation
				// is used.
				Quaternion rotationo = Quaternion.LookRotation (yilan_yeri - yer);
				RotEmirVerQuad(rotationo,0.4f);
				bk = true;
				bk_c = 0;
				bk_t = 0.45f;
				return;
			}
			if (yilan_yakin){
				//saldiri yok ama cemalediyorsa
				Vector3 ileri_ileri = transform.position + transform.TransformDirection (Vector3.forward*0.2f);
				if (Vector3.Distance (ileri_ileri, Ana.aaaaBas.transform.position) < Vector3.Distance (transform.position, Ana.aaaaBas.transform.position)) {
					float aaaa_aci = Ana.aaaaBas.transform.rotation.eulerAngles.y;

					float aci = Random.Range (-75, 75);
					aaaa_aci += aci;
					RotEmirVerEuler (aaaa_aci, 0.9f);
					bk = true;
					bk_c = 0;
					bk_t = 1.2f;
					return;
				} else {
					RotSerbest (); //burda rastgele cemalediyor
				}
				return;
			}

			Vector3 ray_bas = transform.position;
			Vector3 ray_yon = transform.TransformDirection (Vector3.forward * 1);
			Ray ray = new Ray (ray_bas, ray_yon);
			Debug.DrawRay (ray_bas, ray_yon);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, AGAC_MESAFE)) {
				// The padding lets Substring(0, 4) work on names shorter than four characters.
				string ad = hit.collider.name + "12345";
				if (ad.Substring (0, 4) == "agac") {
					float aci = Random.Range (10f, 30f);
					RotEmirVerSagaSola (aci, 0.3f);
					bk = true;
					bk_c = 0;
					bk_t = 0.35f;
					return;
				}
			}
			RotSerbest ();
			return;
		}

		// Lengthens the wait before the next free turn after a water escape.
		rot_t *= 5;
		int ne;
		ne = 0;
		float don_aci = Random.Range (10, 320);
		// tra is the same Transform as transform, so every Rotate here turns the animal itself;
		// its heading is put back before the Euler order below turns it to the heading found.
		Quaternion ilk_rot = transform.rotation;
		Transform tra = transform;
		tra.Rotate (0, don_aci, 0);
		// Steps 30 degrees at a time, at most 11 times, while the point LIM_SU ahead lies below
		// Ana.su_y + 0.1. If every step is wet, the last heading is used anyway. A start at 100
		// that is wet at 100 and 130 but dry at 160 orders yaw 160 with ne = 2.
		while (true) {
			ileri = transform.position + tra.TransformDirection (Vector3.forward * LIM_SU);

			float su_sinir_up = Ana.TerHLimitsiz (ileri.x, ileri.z);
			if (su_sinir_up < Ana.su_y + 0.1f && ne < 11) {
				tra.Rotate (0, 30, 0);
				ne++;
			} else {
				break;
			}
		}
		float hedef_y = tra.rotation.eulerAngles.y;
		transform.rotation = ilk_rot;
		RotEmirVerEuler (hedef_y, 0.3f);
		bk = true;
		bk_c = 0;
		bk_t = 2;
		return;
	}

	// Sets the next free-turn interval to 3 s.
	rot_t = 3;
	int sinir_ne = 0;
	float sinir_aci = Random.Range (10, 320);
	// This is the same search as the water case. Here it keeps stepping while the point
	// LIM_SINIR ahead lies beyond Ana.TH on x or z.
	Quaternion ilk_rot2 = transform.rotation;
	Transform sinir_tra = transform;
	sinir_tra.Rotate (0, sinir_aci, 0);
	while (true) {
		Vector3 sinir_ileri = transform.position + sinir_tra.TransformDirection (Vector3.forward * LIM_SINIR);
		if ((Mathf.Abs (sinir_ileri.z) > Ana.TH || Mathf.Abs (sinir_ileri.x) > Ana.TH) && sinir_ne < 11) {
			sinir_tra.Rotate (0, 30, 0);
			sinir_ne++;
		} else {
			break;
		}
	}
	float hedef_y2 = sinir_tra.rotation.eulerAngles.y;
	transform.rotation = ilk_rot2;
	RotEmirVerEuler (hedef_y2, 0.9f);
	bk = true;
	bk_c = 0;
	bk_t = 2;
}

/// <summary>
/// Each time rot_c passes rot_t, draws the next interval and orders a turn between roty_genis_min
/// and roty_genis_max lasting gen seconds. The sign flips when Ana.Sans(rot_denge_o) is true.
/// </summary>
private void RotSerbest () {
	rot_c += Time.deltaTime;
	if (rot_c > rot_t) {
		rot_c = 0;
		rot_t = Random.Range (rot_min_t, rot_max_t);
		float yon;
		float gen = roty_sertlik * 10;
		float der = Random.Range (roty_genis_min, roty_genis_max);
		if (Ana.Sans (rot_denge_o)) {
			der *= -1;
		}
		yon = der;
		RotEmirVerSagaSola (yon, gen);
	}
}

/// <summary>
/// Every order clears rot_sureci_b, so a new order replaces any running turn and Rot restarts from
/// it. This one takes y as a turn relative to the current heading.
/// </summary>
private void RotEmirVerSagaSola (float y,float t) {
	rot_sureci_b = false;
	rot_nihai_y = Ana.Aci180 (y);
	rot_hedef_t = t;
	rot_emir_b = true;
}



private void RotEmirVerQuad (Quaternion q,float t) {
	rot_sureci_b = false;
	rot_nihai_y = Ana.Aci180 (q.eulerAngles.y - transform.rotation.eulerAngles.y);
	rot_hedef_t = t;
	rot_emir_b = true;
}
/// <summary>
/// Like RotEmirVerQuad, but the target yaw is given directly in degrees and converted to a relative
/// turn through Ana.Aci180.
/// </summary>
private void RotEmirVerEuler (float y,float t) {
	rot_sureci_b = false;
	rot_nihai_y = Ana.Aci180 (y - transform.rotation.eulerAngles.y);
	rot_hedef_t = t;
	rot_emir_b = true;
}

/// <summary>
/// Spreads the ordered change over rot_hedef_t seconds. With 50 degrees over 0.5 s and 0.03 s
/// frames, each step is 3 degrees; after 16 steps, 48 are done and only 2 remain, so the last step
/// is clamped to 2 and the turn ends.
/// </summary>
private void Rot () {
	if (!rot_sureci_b && rot_emir_b) {
		rot_emir_b = false;

		rot_sureci_b = true;
		rot_top_y = 0;
	}
	if (rot_sureci_b) {
		rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t;
		float fark = Mathf.Abs (rot_nihai_y) - Mathf.Abs (rot_top_y);
		if (fark < Mathf.Abs (rot_dy)) {
			rot_dy = Mathf.Sign (rot_dy) * fark;
			rot_sureci_b = false;
		}
		float y = transform.rotation.eulerAngles.y;


		// Only yaw changes; pitch and roll stay as Duzeltme left them.
		transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, y + rot_dy, transform.rotation.eulerAngles.z);
		rot_top_y += rot_dy;
	}
}

/// <summary>
/// In mode 1, a near player ends standing at once. Otherwise, when idle_t runs out, standing ends
/// unless Ana.Sans(id) is true, where id is idle_o, or 0.3 when the player is far. While the idle
/// timer runs the method returns early, so the speed timer below is paused.
/// </summary>
private void IdleCtrl () {
	if (mode == 1) {
		if (mode_yilana == 1 || mode_yilana == 2) {
			mode = 2;
		} else {
			idle_c += Time.deltaTime;

			if (idle_c > idle_t) {
				float id = idle_o;
				if (mode_yilana == 3) {
					id = 0.3f;
				}
				idle_c = 0;
				idle_t = Random.Range (idle_min_t, idle_max_t);
				if (!Ana.Sans (id)) {
					mode = 2;
				}
			}else
				return;
		}
	}

	// Each time hiz_c passes hiz_t, a new interval is drawn and the animal stands, unless the
	// player is near.
	hiz_c += Time.deltaTime;
	if (hiz_c > hiz_t) {
		hiz_c = 0;
		hiz_t = Random.Range (hiz_min_t, hiz_max_t);
		if (mode_yilana == 1 || mode_yilana == 2) {
			return;
		}
		mode = 1;
		return;
	}
}

/// <summary>
/// Order of checks: hit reaction, edge ahead, close-range attack, then, only while no attack is on
/// anywhere, standing when heading toward the player, and finally the collision slowdown.
/// </summary>
private void MovCtrl () {

	if (hit_b) {
		mov_mode = 3;
	
		return;
	}

	mov_mode = 0;
	Vector3 ileri = transform.position + transform.TransformDirection (Vector3.forward * LIM_SU);
	// Standing at the Ana.THLIM edge also cuts any committed turn to 0.1 s, so RotKontrol can
	// order an escape sooner.
	if (Mathf.Abs (ileri.x) > Ana.THLIM || Mathf.Abs(ileri.z)>Ana.THLIM) {
		mov_mode = 2;
		bk_t = 0.1f;
		return;
	} else if (mode_yilana == 1 && saldiri_b) {
		mov_mode = 3;
		return;
	}

	if (Ana.saldiri_var_b) {
		return;
	}
	if (mode_yilana == 1 || mode_yilana == 1) {
		float h1 = Vector3.Distance (Ana.aaaaBas.transform.position, transform.position);
		// Stands still if moving 13.5 units ahead would bring it nearer Ana.aaaaBas.
		ileri = transform.position + transform.TransformDirection (Vector3.forward *13.5f);
		float h2 = Vector3.Distance (Ana.aaaaBas.transform.position, ileri);
		if (h2 < h1) {
			mov_mode = 2;
			return;
		}
	}

	// Checked last, so the slowdown only overrides plain walking.
	if (yavaslatma_b) {
		mov_mode = 1;
		yavaslatma_c += Time.deltaTime;
		if (yavaslatma_c > 0.5f) {
			yavaslatma_b = false;
			yavaslatma_c = 0;
		}
	}


}

private void Mov () {
	switch (mov_mode) { //burda hareketler uygulanıyor
		case 0:
		Vector3 nereye = transform.position + transform.TransformDirection (Vector3.forward * hiz * Time.deltaTime);
			transform.position = nereye;
			break;
		case 1:
		Vector3 nereye2 = transform.position + transform.TransformDirection (Vector3.forward * hiz_sinirli * Time.deltaTime);
			transform.position = nereye2;
			break;
		case 2:
			break;

		case 3:
			float mes = Vector3.Distance (Ana.aaaaBas.transform.position, transform.position);
			float mesafe_kes = Ana.LIM_SALDIRI_MES;
			// Once approaching, it keeps closing until 3 units inside Ana.LIM_SALDIRI_MES. With a
			// limit of 10, it starts moving beyond 10 and stops at 7 or less.
			if (ykn_b) {
				mesafe_kes -= 3;
			}
			if (mes > mesafe_kes) {
				// Holds still while this animal is the current attacker and Ana.darbe_c is under
				// 0.35 s.
				if ((Ana.saldiri_var_b && Ana.saldiran_go == gameObject && Ana.darbe_c < 0.35f)) {
					break;
				}
				Vector3 ileri = transform.position + transform.TransformDirection (Vector3.forward * hiz * Time.deltaTime);
				transform.position = ileri;
				ykn_b = true;
				
			} else {
				ykn_b = false;
			}
			break;
	}
}

/// <summary>
/// Inserts this animal's distance to Ana.aaaa before the first Ana.rn entry with a larger mes, then
/// drops index 10, so rn keeps ten entries. rn must hold at least ten entries.
/// </summary>
private void Radar () {
	float uzak = Vector3.Distance (transform.position,Ana.aaaa.transform.position);
	radarnesne rr = new radarnesne ();
	for(int i = 0;i<10;i++) {
		if (Ana.rn [i].mes > uzak) {
			rr.tur = 0;
			rr.mes = uzak;
			rr.pos = transform.position;

			Ana.rn.Insert (i, rr);
			Ana.rn.RemoveAt (10);
			break;
		}
	}
}

/// <summary>
/// Gravity off, velocities zeroed, rigidbody put to sleep; DonCoz only turns gravity back on.
/// </summary>
private void Don () {

	gameObject.GetComponent<Rigidbody>().useGravity = false;
	GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
	GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
	GetComponent<Rigidbody> ().Sleep ();
	don_b = true;
}

private void DonCoz () {
	gameObject.GetComponent<Rigidbody>().useGravity = true;
	don_b = false;

}



/// <summary>
/// Close range always sets attack intent. Within MesafeLim, every saldiri_t seconds an attacking
/// animal stops when Ana.Sans(1 - courage) is true, and a calm one starts when Ana.Sans(courage) is
/// true. The timer keeps counting while another attack is on. Outside that range, intent clears and
/// the first decision comes 1 s after re-entry.
/// </summary>
private void Saldiri () {
	if (mode_yilana == 1) {
		saldiri_b =  true;
	} else {
		if (MesafeLim ()) {
			saldiri_c += Time.deltaTime;
			if (Ana.saldiri_var_b) {
				return;
			}
			if (saldiri_c > saldiri_t) {
				saldiri_c = 0;
				saldiri_t = Random.Range (2, 5);
				if (saldiri_b) {
					float courage_i = 1 - courage;
					if (Ana.Sans (courage_i)) {
						saldiri_b = false;
					}
				} else {
					float cou = courage;
					if (Ana.Sans (cou)) {
						saldiri_b = true;
					}
				}
			}
		} else {
			saldiri_b = false;
			saldiri_c = 0;
			saldiri_t = 1;
		}
	}
}

/// <summary>
/// True within a fifth of Ana.uzak_mesa of Ana.aaaaBas; with uzak_mesa 50 the limit is 10.
/// </summary>
private bool MesafeLim () {
	float konum = Vector3.Distance (transform.position, Ana.aaaaBas.transform.position);
	float lim = Ana.uzak_mesa * 0.2f; 
	if (konum < lim) {
		return true;
	}
	return false;
}
	private float MesafeKac  () {
		float konum = Vector3.Distance (transform.position, Ana.aaaaBas.transform.position);
		return konum;
	}

private void EngBar () {

	if (!rende.isVisible || mode_yilana == 3 || mode_yilana == 0) {
		return;
	}

	Vector3 eng_yer = transform.position + (transform.TransformDirection((Vector3.up) * (4.0f)));
	// Maps the viewport point to a 1280×720 reference with the origin at the centre, widening the
	// width on screens wider than 16:9. For 2560×1080, oran is 0.421875 and kat 1.333, giving a
	// width of about 1707 and a height of 720.
	Vector3 ekran_yer = Ana.play_cam.WorldToViewportPoint (eng_yer);
	float gen;
	float yuk = Screen.height;
	gen = Screen.width;
	float oran = yuk / gen;
	float hedef_oran = 0.5625f;
	float kat = hedef_oran / oran;
	if (oran <= hedef_oran) {
		gen = 1280f * kat;
		yuk = 720f;
	} else {
		yuk = 720f * (1f / kat);
		gen = 1280f;
	}
	ekran_yer.x *= gen;
	ekran_yer.x -= gen / 2f;
	ekran_yer.y *= yuk;
	ekran_yer.y -= yuk / 2f;
}


/// <summary>
/// The hit reaction overrides every other clip for 0.7 s. Clips are started only when they are not
/// already playing.
/// </summary>
private void Anim () {
	if (hit_b) {
		hit_c += Time.deltaTime;
		if (hit_c > 0.7f) {
			hit_b = false;
		}else{
			if (!GetComponent<Animation> ().IsPlaying (an9)) {
				GetComponent<Animation> ().CrossFade (an9, 0.03f);
			}
			return;
		}
	}
	// The death clip is held at 0.86 once it passes 0.85. After 3 s this scores, counts toward
	// Ana.gorev_h and calls Exp, which clears expimp so Update stops and this runs once.
	if (mode == 0) {
		if (!GetComponent<Animation> ().IsPlaying (an4)) {
			GetComponent<Animation> ().CrossFade (an4, 0.03f);
			olu_c = 0;
		} else if (GetComponent<Animation> () [an4].normalizedTime > 0.85f) {
			GetComponent<Animation> () [an4].normalizedTime = 0.86f;
		}
		olu_c += Time.deltaTime;
		if (olu_c > 3f) {
			Ana.PuanAdd (100);
			Ana.gorev_c++;
			if (Ana.gorev_c >= Ana.gorev_h) {
				Ana.LevelOk();
			}
			Exp ();
		}
		return;
	}




	if (mode == 2) {
		switch (mov_mode) { //burda bakiyorum eger saldirmayacaksa normal animasyonlara devam et
		case 0:
			if (!GetComponent<Animation> ().IsPlaying (an3)) {
				// Run speed follows hiz as 0.133 × hiz, so a speed of 6 plays at about 0.8; it is
				// set only when the clip starts.
				GetComponent<Animation> () [an3].speed = 0.266f*0.5f*hiz;
				GetComponent<Animation> ().CrossFade (an3, 0.05f);
			}
			break;
		case 1:
			if (!GetComponent<Animation> ().IsPlaying (an2)) {
				GetComponent<Animation> ().CrossFade (an2, 0.05f);
			}
			break;
		case 2:
			if (rot_sureci_b) {
				if (!GetComponent<Animation> ().IsPlaying (an2)) {
					GetComponent<Animation> ().CrossFade (an2, 0.1f);
				}
			}else{
				if (!GetComponent<Animation> ().IsPlaying (an1)) {
					GetComponent<Animation> ().CrossFade (an1, 0.1f);
				}
			}
			break;
		case 3:
			if (ykn_b) {
				if (!GetComponent<Animation> ().IsPlaying (an3)) {
					GetComponent<Animation> ().CrossFade (an3, 0.05f);
				}
				return;
			}
			switch (saldiri_anim) {
			case 0:
				// Starts only while no attack is on anywhere. Starting claims the shared attacker
				// slot and hands Ana the timing (anger) and a push of 150 along this animal's
				// forward axis; variants 1 and 2 push left and right instead.
				if (!GetComponent<Animation> ().IsPlaying (an6)) {
					if (!Ana.saldiri_var_b) {
						Ana.saldiran_go = gameObject;
						Ana.saldiri_var_b = true;
						Ana.darbe_direk_b = true;
						Ana.darbe_c = 0;
						Ana.darbe_t = anger;
						Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection (Vector3.forward * 150);
						GetComponent<Animation> ().CrossFade (an6, 0.1f);
					}
				} else if (GetComponent<Animation> () [an6].normalizedTime > 0.85f) {
					GetComponent<Animation> ().Stop (an6);
					if (!GetComponent<Animation> ().IsPlaying (an1)) {
						GetComponent<Animation> ().CrossFade (an1, 0.05f);
					
					}
					saldiri_anim = Random.RandomRange (0, 3);
				}
				break;
			case 1:
				if (!GetComponent<Animation> ().IsPlaying (an7)) {
					if (!Ana.saldiri_var_b) {
						Ana.saldiran_go = gameObject;
						Ana.saldiri_var_b = true;
						Ana.darbe_direk_b = true;
						Ana.darbe_c = 0;
						Ana.darbe_t = anger;
						Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection (Vector3.left * 150);
						GetComponent<Animation> ().CrossFade (an7, 0.1f);
					}
				} else if (GetComponent<Animation> () [an7].normalizedTime > 0.85f) {
					GetComponent<Animation> ().Stop (an7);
					if (!GetComponent<Animation> ().IsPlaying (an1)) {
						GetComponent<Animation> ().CrossFade (an1, 0.05f);

					}
					saldiri_anim = Random.RandomRange (0, 3);
				}
				break;
			case 2:
				if (!GetComponent<Animation> ().IsPlaying (an8)) {
					if (!Ana.saldiri_var_b) {
						Ana.saldiran_go = gameObject;
						Ana.saldiri_var_b = true;
						Ana.darbe_direk_b = true;
						Ana.darbe_c = 0;
						Ana.darbe_t = anger;
						Ana.darbe_kuvvet = Vector3.up * 0 + transform.TransformDirection (Vector3.right * 150);
						GetComponent<Animation> ().CrossFade (an8, 0.1f);
					}
				} else if (GetComponent<Animation> () [an8].normalizedTime > 0.85f) {
					GetComponent<Animation> ().Stop (an8);
					if (!GetComponent<Animation> ().IsPlaying (an1)) {
						GetComponent<Animation> ().CrossFade (an1, 0.05f);

					}
					saldiri_anim = Random.RandomRange (0, 3);
				}
				break;
			}
			break;

		}
	}
	else if (mode == 1) {
		// A running turn shows the eating clip. Otherwise a new idle or eating clip, picked by
		// Ana.Sans(0.3f), starts only once neither is playing.
		if (rot_sureci_b) {
			if (!GetComponent<Animation> ().IsPlaying (an2)) {
				GetComponent<Animation> ().CrossFade (an2, 0.1f);
			}
		}else{
			if (Ana.Sans (0.3f)) {
				if (!GetComponent<Animation> ().IsPlaying (an0) && !GetComponent<Animation> ().IsPlaying (an1)) {
					GetComponent<Animation> ().CrossFade (an1, 0.2f);
				}

			} else {
				if (!GetComponent<Animation> ().IsPlaying (an1) && !GetComponent<Animation> ().IsPlaying (an0)) {
					GetComponent<Animation> ().CrossFade (an0, 0.2f);
				}
			}
		}
	}

}



/// <summary>
/// Beyond ±45 degrees it nudges pitch or roll back by 1 degree per frame. Past 74 (pitch) or 60
/// (roll) it also rotates back by that whole amount, so a pitch of 80 gets −1 and −74, leaving
/// about 5.
/// </summary>
private void Duzeltme() {

	float curX;
	float curZ;
	float lim;
	float tur;
	float maxi;
	curX = Ana.Aci180 (transform.rotation.eulerAngles.x); 
	curZ = Ana.Aci180 (transform.rotation.eulerAngles.z); 



	lim = 45;  
	tur = 1;
	maxi = 74; 
	if (curX > lim) {
		transform.Rotate (-tur, 0, 0);
	}
	if (curX < -lim) {
		transform.Rotate (-1f / -tur, 0, 0);
	}
	if (curX > maxi) {
		transform.Rotate (-maxi, 0, 0);
	}
	if (curX < -maxi) {
		transform.Rotate (maxi, 0, 0);
	}
	 //z
	lim = 45; 
	tur = 1;
	maxi = 60; 
	if (curZ > lim) {
		transform.Rotate (0, 0, -tur);
	}
	if (curZ < -lim) {
		transform.Rotate (0, 0, -1f / -tur);
	}
	if (curZ > maxi) {
		transform.Rotate (0, 0, -maxi);
	}
	if (curZ < -maxi) {
		transform.Rotate (0, 0, maxi);
	}
	// Damping is per frame, not per second. While falling, velocity y grows 1.4 times each frame
	// and horizontal speed drops further.
	GetComponent<Rigidbody>().angularVelocity *= 0.9f;
	GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.987f, GetComponent<Rigidbody>().velocity.y * 0.998f, GetComponent<Rigidbody>().velocity.z * 0.987f);
	if (GetComponent<Rigidbody> ().velocity.y < 0) {
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.97f, GetComponent<Rigidbody>().velocity.y * 1.4f, GetComponent<Rigidbody>().velocity.z * 0.97f);
	}
}


/// <summary>
/// Colliders whose name starts with 'T' are ignored. "kaya" and "agac" mark a collision for
/// RotKontrol, "agac" also triggers the push in Update, and "av" only slows the animal.
/// </summary>
private void OnCollisionEnter (Collision co) {
	if (co.collider.name [0] == 'T') {
		return;
	}
	string name = co.collider.name + "12345";
	name = name.Substring (0, 4);
	if (name == "kaya") {
		carpma = true;
	} else if (name == "agac") {
		carpma = true;
		carpzip = true;
	}
	name=name.Substring (0, 2);
	if (name == "av") {
		yavaslatma_b = true;
	}
	// carpma may still be set from an earlier hit that RotKontrol has not yet handled.
	if (carpma) {
		yavaslatma_b = true;
	}
}

private void OnTriggerEnter (Collider co) {

	string name = co.name+"abcde";
	name=name.Substring (0, 5);
	if (name == "arrow") {
		Vuruldun ();
	}

}

/// <summary>
/// Subtracts f from eng and scores 10. At zero or below it switches to mode 0 and adds 5 to
/// Ana.select_gold; otherwise it starts the hit reaction.
/// </summary>
void HitFromAAAA (float f) {
	Debug.Log ("opo");
	if (mode == 0) {
		return;
	}
	eng -= f; 
	if (mode != 0) {
		Ana.PuanAdd (10);
	}
	if (eng <= 0.0f) {
		eng = 0.0f;
		mode = 0;
		Ana.select_gold += 5;
	}
	if (mode != 0) {
		hit_b = true;
		hit_c = 0;
	}
}


/// <summary>
/// Costs 1.6 eng, and Imp sets eng to 1, so one call from full kills. A survivor speeds up to
/// hiz_max + 4, and hiz_c restarts, delaying its next stop.
/// </summary>
public void Vuruldun () {
	if (mode == 0) {
		return;
	}
	eng -= 1.6f;
	hiz = hiz_max + 4;
	hiz_c = 0;
	Ana.PuanAdd ((uint)(10+Ana.vurus_puan));
	if (eng <= 0.0f) {
		eng = 0.0f;
		mode = 0;
	}
	if (mode != 0) {
		hit_b = true;
		hit_c = 0;
	}
}





/// <summary>
/// Stores the receiver of the "Exp" and "Imp" messages; it must be set before either is sent, and
/// RequireReceiver logs an error when nothing handles them.
/// </summary>
private void Meco (GameObject go) { 
	meco_go = go;
}

private GameObject meco_go;
/// <summary>
/// Notifies meco_go, clears expimp so Update does nothing, then parks the body at a fixed position
/// with gravity, collider and motion off.
/// </summary>
private void Exp () {
	meco_go.SendMessage ("Exp",SendMessageOptions.RequireReceiver);
	expimp = false;
	GetComponent<Animation>().Stop();
	gameObject.transform.position = new Vector3 (0, 1234567, 0);
	gameObject.GetComponent<Rigidbody>().useGravity = false;
	cldr.enabled = false;
	GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
	GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
	GetComponent<Rigidbody> ().Sleep ();

}

/// <summary>
/// renk_zorluk packs level × 1000 + index, so 2007 selects level 2, entry 7. Starts roaming with
/// full eng and derives timing and speed from that entry.
/// </summary>
private void Imp (uint renk_zorluk) {
	meco_go.SendMessage ("Imp",SendMessageOptions.RequireReceiver); 
	uint level = renk_zorluk / 1000u;
	uint index = renk_zorluk % 1000u;

	eng = 1;
	rende.material.mainTexture = tx [Ana.levs [level].avlar [index].renk];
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


	float carpan = Ana.man_zorluk+0.5f;

	float ham = Ana.levs[level].avlar[index].hiz_p;
	// Each difficulty factor is oran = min(1, (man_zorluk+0.5) * level value). For example, with oran
	// 0.5, hiz_min_t is 1.5 s and hiz_max_t is 6 s.
	float oran = carpan * ham;
	if (oran > 1) {
		oran = 1;
	}
	// At oran 1 the stop timer runs 0.5–2 s; at oran 0 it runs 2.5–10 s.
	hiz_min_t = 0.5f + 2f * (1f - oran);
	hiz_max_t = (hiz_min_t * 4);
	hiz_t = 1;
	ham = Ana.levs[level].avlar[index].hiz_v;
	oran = carpan * ham;
	if (oran > 1) {
		oran = 1;
	}
	// Walking range is 0.4–0.6 × Ana.speedrun at oran 0 and 1.1–1.65 × at oran 1, while hiz itself
	// starts at Ana.speedrun.
	hiz_min = (0.4f+0.7f*oran)*Ana.speedrun;
	hiz_max = hiz_min * 1.5f;
	hiz = Ana.speedrun;
	ham = Ana.levs[level].avlar[index].rot_p;
	oran = carpan * ham;
	if (oran > 1) {
		oran = 1;
	}
	// Free-turn interval runs 0.1–0.3 s at oran 1 and 1.7–5.1 s at oran 0.
	rot_min_t = 0.1f + 1.6f*(1-oran);
	rot_max_t = (rot_min_t * 3);
	rot_t = 1;
	ham = Ana.levs[level].avlar[index].rot_t;
	oran = carpan * ham;
	if (oran > 1) {
		oran = 1;
	}
	// The result is multiplied by 10 again in RotSerbest, so each free turn lasts between 0.1 s
	// (oran 1) and 2 s (oran 0).
	roty_sertlik = 0.1f + 1.9f*(1-oran);
	roty_sertlik *= 0.1f;
	ham = Ana.levs[level].avlar[index].rot_y;
	oran = carpan * ham;
	if (oran > 1) {
		oran = 1;
	}
	// The free turn width runs from 5–20° at oran 0 to 22–88° at oran 1.
	roty_genis_min = 5 + 17f*oran;
	roty_genis_max = roty_genis_min * 4;
	ham = Ana.levs[level].avlar[index].rot_o;
	// rot_o is used without the difficulty factor: 0 gives 0.9 and 1 gives 0.1.
	rot_denge_o=0.1f+0.8f*(1f-ham);
	transform.rotation = Quaternion.Euler (Vector3.zero);
	GetComponent<Rigidbody> ().velocity = new Vector3 (GetComponent<Rigidbody> ().velocity.x, -20, GetComponent<Rigidbody> ().velocity.z);
	// ekA of 1 gives anger 0.7; ekA of 0 gives 2.7.
	anger = 0.7f + (1f-Ana.levs[level].avlar[index].ekA) * 2f;
	courage=Ana.levs[level].avlar[index].ekB;

	// An x scale of 1.5 gives mass 3.
	rb.mass = (2*transform.lossyScale.x);
}
}
