/*
 * Drives one pooled animal enemy: Imp, called from outside, sets it up from level data and enables
 * it, and Exp parks and disables it about three seconds after it dies. Each frame Update checks
 * Ana.game_b and expimp, freezes the rigidbody while it is off screen, and damps tilt and
 * velocity. For a living animal it then sorts its distance to Ana.yilannokta into a band, runs the
 * idle and move timers, chooses a turn in RotKontrol, applies it in Rot, moves through MovCtrl and
 * Mov, and drives animation and sound. State is shared with other instances through static fields
 * on Ana, notably the single-attacker claim saldiri_var_b/saldiran_go and the darbe_* hit values.
 * Meco must run before Imp or Exp, because both send a message to meco_go.
 */
using UnityEngine;

public class cheetah_sc : MonoBehaviour {
	
	//Torque vars
	private bool rot_sureci_b,rot_emir_b;
	/// <summary>
	/// rot_nihai_y is the signed yaw change of the current turn command, rot_hedef_t its duration
	/// in seconds, and rot_top_y how much of it has been applied so far. rot_emir_b marks a pending
	/// command and rot_sureci_b a turn in progress.
	/// </summary>
	private float rot_nihai_y,rot_hedef_t,rot_dy,rot_top_y;
	//Mov vars
	private int mov_mode;
	//Idle to Mov vars
	private float idle_o,idle_min_t,idle_max_t,idle_t,idle_c;
	/// <summary>
	/// hiz is the forward speed used by Mov, hiz_c/hiz_t time the switch to idle in IdleCtrl, and
	/// hiz_sinirli is the reduced speed for mov_mode 1.
	/// </summary>
	private float hiz,hiz_c,hiz_t,hiz_min,hiz_max,hiz_min_t,hiz_max_t,hiz_sinirli;
	/// <summary>
	/// rot_c/rot_t time the random turns in RotSerbest. rot_denge_o is the chance passed to
	/// Ana.Sans that flips a random turn's direction.
	/// </summary>
	private float rot_t,rot_c,rot_min_t,rot_max_t,rot_denge_o;
	//Rot vars
	private float roty_sertlik,roty_genis_min,roty_genis_max;
	
	
	//public
	private Renderer rende;
	
	
	/// <summary>
	/// True only between Imp and Exp. While it is false, Update does nothing.
	/// </summary>
	public bool expimp;
	/// <summary>
	/// Steering lock: after RotKontrol issues a turn it sets bk, and it makes no new decision until
	/// bk_c passes bk_t.
	/// </summary>
	private float bk_c,bk_t;
	private bool bk;
	public Rigidbody rb;
	
	/// <summary>
	/// Indexed by the level data's renk value in Imp.
	/// </summary>
	public Texture[] tx;
	private Collider cldr;

	//Const
	private const float LIM_SU = 7.0f;
	private const float LIM_SU_RED = 7.0f;
	/// <summary>
	/// LIM_SU and LIM_SINIR are how far ahead the terrain is probed for water and for the Ana.TH
	/// bounds. AGAC_MESAFE is the raycast length used to look for "agac" objects.
	/// </summary>
	private const float LIM_SINIR = 9.0f;
	private const float AGAC_MESAFE = 29.0f;
	//Yilana mesafesine gore mode secimi
	private int mode_yilana;
	
	
	private Vector3 pos;
	
	/// <summary>
	/// Set by Don while the rigidbody is frozen off screen.
	/// </summary>
	private bool don_b;
	
	/// <summary>
	/// 0 after eng reaches zero (death animation, then Exp), 1 idle, 2 moving. Imp starts it at 2.
	/// </summary>
	private int mode;
	
	private bool carpma;
	/// <summary>
	/// carpma is set by hitting "kaya" or "agac" and is consumed by RotKontrol. c_don counts
	/// off-screen time toward freezing.
	/// </summary>
	private float c_don;
	
	/// <summary>
	/// Slows movement for 0.5 s after a collision.
	/// </summary>
	private bool yavaslatma_b;
	private float yavaslatma_c;
	
	/// <summary>
	/// A pending knock-back from hitting "agac", applied once in Update.
	/// </summary>
	private bool carpzip;
	
	public bool sleep;
	
	
	
	private AudioSource as_1,as_2;
	/// <summary>
	/// Timer for re-rolling which sound loops.
	/// </summary>
	private float c_au,t_au;
	private string an0,an1,an2,an3,an4,an5,an6,an7,an8,an9;
	
	//saldiri
	private bool saldiri_b,hit_b,ykn_b;
	private float saldiri_c,saldiri_t;
	private float hit_c;
	/// <summary>
	/// Selects attack variant 0, 1 or 2 in Anim.
	/// </summary>
	private int saldiri_anim;
	//enemy props
	private float eng,anger,courage;
	private float olu_c;
	
	/// <summary>
	/// Caches components once. GetComponents&lt;AudioSource&gt;() must return at least two sources.
	/// The mass of 100 is replaced in Imp.
	/// </summary>
	void Start () {
		
		
		expimp = false;
		
		rende = gameObject.GetComponentInChildren<Renderer>();
		
		rb = gameObject.GetComponent("Rigidbody") as Rigidbody;
		rb.mass = 100;
		
		cldr = gameObject.GetComponentInChildren<Collider>();
		
		pos = transform.position;
		
		AudioSource[] audios = gameObject.GetComponents<AudioSource>();
		as_1 = audios[0];
		as_2 = audios[1];
		
		an0 = "Idle";
		an1 = "Fight Idle";
		an2 = "Fight Idle";
		an3 = "Run";
		an4 = "Death";
		an5 = "Death";
		an6 = "Attack";
		an7 = "Attack";
		an8 = "Attack";
		an9 = "Hit Back";

		
		GetComponent<Animation>()[an0].speed = 0.9f;
		GetComponent<Animation>()[an1].speed = 0.9f;
		// an2 names the same clip as an1, so both lines set one AnimationState and the later 0.5
		// remains. an4/an5 and an6 to an8 share clips the same way, so the three attacks differ
		// only in the force direction set in Anim.
		GetComponent<Animation>()[an2].speed = 0.5f;
		GetComponent<Animation>()[an3].speed = 1.0f;
		GetComponent<Animation>()[an4].speed = 0.5f;
		GetComponent<Animation>()[an5].speed = 0.5f;
		GetComponent<Animation>()[an6].speed = 1.0f;
		GetComponent<Animation>()[an7].speed = 1.0f;
		GetComponent<Animation>()[an8].speed = 1.0f;
		GetComponent<Animation>()[an9].speed = 0.5f;
	}
	
	// Update is called once per frame
    void Update()
    {
			
		// Nothing runs, not even sound or animation, before Imp or after Exp.
		if(!Ana.game_b){return;}
		
		if(!expimp){return;}
		
		EngBar();
		
		Radar();
		
		// A frozen body is released once it is visible again or dead. Otherwise the whole update
		// is skipped.
		if(don_b)
		{
			if(rende.isVisible || mode == 0)
			{
				DonCoz();
			}else{
				return;
			}
		}else{
			if(!rende.isVisible && mode != 0)
			{
				
				// Only a body standing within 0.7 of the terrain may freeze. In the air c_don
				// resets each frame, so a falling body keeps its physics.
				if(transform.position.y - Ana.TerH(transform.position.x,transform.position.z) < 0.7f)
				{
					if(mode_yilana == 0 || mode_yilana == 3)
					{
						// Example: grounded and in band 0 or 3, c_don jumps to 10, so it freezes
						// on this frame if Ana.donma_t is below 10. In bands 1 and 2 it only
						// accumulates.
						c_don = 10.0f;
					}
				}else{
					c_don = 0.0f;
				}
				
				c_don += Time.deltaTime;
				if(c_don > Ana.donma_t)
				{
					c_don = 0.0f;
					
					Don();
					return;
				}
			}
		}
		
		
		//Corrections
		Duzeltme();
		
		
		if(mode != 0)
		{
			
			//Near and far mode control
			Yilana();
			
			
			//Idle mode control
			IdleCtrl();


			//Movement
			if(mode == 2)
			{
				// Order matters: RotKontrol may queue a turn, Rot applies it this frame, and
				// MovCtrl picks mov_mode before Mov reads it.
				RotKontrol();
				Rot();
				MovCtrl();
				Mov();
				
				if(carpzip)
				{
					// The knock-back from hitting "agac": a push up and back plus a direct 0.5
					// back and 0.3 up offset so it clears the trunk.
					GetComponent<Rigidbody>().AddForce(Vector3.up * 30.0f + transform.TransformDirection(Vector3.back * 200.0f));
					transform.position += transform.TransformDirection(Vector3.back * 0.5f);
					transform.position += transform.TransformDirection(Vector3.up * 0.3f);
					
					carpzip = false;
					
					// Delays the next random turn in RotSerbest to 0.3 s from now.
					rot_t = rot_c + 0.3f;
				}
			}
			
		}
		

		
		//Animation control
		Anim();
		


		//sound
		Au();
		
	}
	
	private void Yilana()
	{
		// Measured from a point 0.1 ahead of the origin.
		Vector3 terpos = transform.position;
		terpos += transform.TransformDirection(Vector3.forward * 0.1f);

		float f = Vector3.Distance(terpos,Ana.yilannokta.transform.position);
		
		
		
		// Keeps a shared running minimum over all instances. It only ever decreases here.
		if(f < Ana.enkuc_mes)
		{
			Ana.enkuc_mes = f;
		}
		
		// The first animal inside yakin_mesa becomes Ana.saldiran_go unless an attack is already
		// active. Leaving the range clears yakin_av_var only for the current holder.
		if(f < Ana.yakin_mesa)
		{
			if(!Ana.saldiri_var_b)
			{
    			Ana.saldiran_go = gameObject;
    			
				Ana.yakin_av_var = true;
			}
		}else{

			if(Ana.saldiran_go == gameObject)
			{
				Ana.yakin_av_var = false;
			}

		}
			
		
		
		// Bands, if for example yakin 5, kova 15 and uzak 40: f = 3 gives 1, f = 10 gives 2, f =
		// 50 gives 3, and f = 20 gives 0.
		if(f < Ana.yakin_mesa)
		{
			mode_yilana = 1;
			bk_t = 0.0f;
		}else
		if(f < Ana.kova_mesa)
		{
			mode_yilana = 2;
		}else
		if(f > Ana.uzak_mesa)
		{
			mode_yilana = 3;
		}else{
			mode_yilana = 0;
		}
	}

	private void Au()
	{
		
		
		// Dead animals stop both sources every frame.
		if(mode == 0)
		{
			if(as_1.isPlaying){as_1.Stop();}
			if(as_2.isPlaying){as_2.Stop();}
			return;
		}
		
		as_1.volume = 0.9f * Ana.set_sound;
		as_2.volume = 0.9f * Ana.set_sound;
		
		// The choice is re-rolled after t_au seconds, so sound changes in bursts rather than every
		// frame.
		c_au += Time.deltaTime;
		if(c_au > t_au)
		{
			
			c_au = 0.0f;
			
			int kar = 0;
			
			if(mode_yilana == 0)
			{
				kar = 0;
			}else if(mode_yilana == 1)
			{
				kar = 2;
			}else if(mode_yilana == 2)
			{
				kar = 1;
			}else if(mode_yilana == 3)
			{
				kar = 0;
			}
			
			// Only whether kar is zero matters. In bands 1 and 2 a coin flip picks source 1 or 2.
			if(kar != 0)
			{
				if(Ana.Sans(0.5f))
				{
					kar = 1;
				}else{
					kar = 2;
				}
			}
			

			// Each case stops the other source first, so at most one loop plays.
			switch (kar)
			{
			case 0:
				if(as_1.isPlaying){as_1.Stop();}
				if(as_2.isPlaying){as_2.Stop();}
				
				t_au = Random.Range(0.5f,1.0f);
				break;
			case 1:
			
				t_au = Random.Range(0.5f,1.5f);
				if(as_2.isPlaying){as_2.Stop();}
				if(!as_1.isPlaying){as_1.Play();}
				
				break;
			case 2:
			
				t_au = Random.Range(0.3f,0.9f);
				if(as_1.isPlaying){as_1.Stop();}
				if(!as_2.isPlaying){as_2.Play();}
				
				break;
			}
			
			
		}
		
	}

	//Rot control
	private void RotKontrol()
	{
		// While locked, no decision is made. Rot keeps executing the last command.
		if(bk)
		{
			bk_c += Time.deltaTime;
			if(bk_c > bk_t)
			{
				bk_c = 0.0f;
				bk = false;
			}
			return;
		}
		
		
		if(mode == 1)
		{
			return;
		}

		bool sinir_disi = false;
		
		Vector3 ter;
		float y1,y;
		
		bool su_onde,yilan_yakin;
		yilan_yakin = su_onde = sinir_disi;
		
		//su_onde: su ve kayaya gitmama secenegim var
		//yilan_yakin: yilana gitmeme secenegim var
		
		if(Mathf.Abs(transform.position.x) > Ana.TH)
		{
			sinir_disi = true;
		}
		
		if(Mathf.Abs(transform.position.z) > Ana.TH)
		{
			sinir_disi = true;
		}
		
		if(!sinir_disi)
		{
			// Probes the terrain LIM_SU (7) ahead. Below Ana.su_y it counts as water ahead.
			ter = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
			y1 = Ana.TerHLimitsiz(ter.x,ter.z);
			if(y1 < Ana.su_y)
			{
				su_onde = true;
			}
			if(mode_yilana == 1 || mode_yilana == 2)
			{
				yilan_yakin = true;
			}
		}
		
		// While attacking, the near band no longer triggers avoidance.
		if(saldiri_b){yilan_yakin = false;}
		
		
		if(!sinir_disi)
		{
			if(!su_onde)
			{
				
				{
					// A collision triggers a turn-around (_out) when nothing is near, or a turn
					// away from Ana.aaaaBas (_out2) when in band 1 or 2.
					if(!yilan_yakin && carpma){carpma = false;goto _out;}
					if(yilan_yakin && carpma)
					{
						carpma = false;goto _out2;
					}
				}




				
				// Saldiri updates saldiri_b first. When attacking, the animal turns to face
				// Ana.yilannokta over 0.4 s and holds that for 0.45 s.
				Saldiri();
				if(saldiri_b)
				{
					Vector3 a,b;
					a = Ana.yilannokta.transform.position;
					a += Ana.yilannokta.transform.TransformDirection(Vector3.forward * -0.0f);
					b = transform.position;
					b += transform.TransformDirection(Vector3.forward * -0.0f);
					Quaternion q = Quaternion.LookRotation(a - b);
					
					RotEmirVerQuad(q,0.4f);
					
					bk = true;
					bk_c = 0.0f;
					bk_t = 0.45f;
					return;
				}


				if(!yilan_yakin)
				{
				
					//agac kontrol
					Vector3 fw = transform.position;
					Vector3 fwdir = transform.TransformDirection(Vector3.forward * 1.0f);
					Ray ray = new Ray(fw, fwdir);
					Debug.DrawRay (fw, fwdir);
					RaycastHit hit;
					// Looks straight ahead for a collider whose name starts with "agac" within 29
					// units, and steers slightly aside instead of turning at random.
					if(Physics.Raycast(ray,out hit,AGAC_MESAFE))
					{
						string nam;
						// The name is padded so Substring(0,4) works even for names shorter than
						// four characters.
						nam = (hit.collider).name + "12345";
						if(nam.Substring(0,4) == "agac")
						{
							goto _out3;
						}
					}
					
					RotSerbest();

				}else{
					//yilan secenegi
					Vector3 b = transform.position + transform.TransformDirection(Vector3.forward * 0.2f);
					// If a small step forward would bring it closer to Ana.aaaaBas, it turns
					// toward Ana.aaaaBas's own heading ±75 degrees over 0.9 s and locks for 1.2 s.
					// Otherwise it turns at random.
					if(Vector3.Distance(b,Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position,Ana.aaaaBas.transform.position))
					{
						float f = Ana.aaaaBas.transform.rotation.eulerAngles.y;
						// Integer Range, so e is -75 to 74.
						float e = Random.Range(-75,75);
						f+= e;
						RotEmirVerEuler(f,0.9f);
						bk = true;
						bk_c = 0.0f;
						bk_t = 1.2f;
						return;
					}else{

						RotSerbest();
					}
				}
				
				return;
			}else{
				
				// Pushes the next random turn further out while turning away from water.
				rot_t *= 5.0f;
				
				int tz=0;
				// Temporarily yaws the real transform (tro is the same object) by 10 to 319
				// degrees, then steps 30 degrees at a time, at most 11 times, until the point 7
				// ahead is at least 0.1 above water.
				y = Random.Range(10,320);
				Quaternion ilk_rot = transform.rotation;
				Transform tro = transform;
				tro.Rotate(0,y,0);
				ter = transform.position + tro.TransformDirection(Vector3.forward * LIM_SU);
				y1 = Ana.TerHLimitsiz(ter.x,ter.z);
				while(y1 < Ana.su_y + 0.1f && tz < 11)
				{
					tro.Rotate(0,30,0);
					tz++;
					ter = transform.position + tro.TransformDirection(Vector3.forward * LIM_SU);
					y1 = Ana.TerHLimitsiz(ter.x,ter.z);
				}
				float hedef_y = tro.rotation.eulerAngles.y;
				// Restores the orientation before the probed heading is issued as a smooth 0.3 s
				// turn with a 2 s lock.
				transform.rotation = ilk_rot;
				RotEmirVerEuler(hedef_y,0.3f);
				bk = true;
				bk_c = 0.0f;
				bk_t = 2.0f;
				return;
				
			}
		}else{
		
			// Same probing as for water, but it looks for a heading whose point 9 ahead lies
			// inside ±Ana.TH, turning over 0.9 s.
			rot_t = 3.0f;
			
			int tz=0;
			y = Random.Range(10,320);
			Quaternion ilk_rot = transform.rotation;
			Transform tro = transform;
			tro.Rotate(0,y,0);
			ter = transform.position + tro.TransformDirection(Vector3.forward * LIM_SINIR);
			while((Mathf.Abs(ter.z) > Ana.TH
			|| Mathf.Abs(ter.x) > Ana.TH) && tz < 11)
			{
				tro.Rotate(0,30,0);
				tz++;
				ter = transform.position + tro.TransformDirection(Vector3.forward * LIM_SINIR);
			}
			float hedef_y = tro.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			RotEmirVerEuler(hedef_y,0.9f);
			bk = true;
			bk_c = 0.0f;
			bk_t = 2.0f;
			return;
		}
		
		_out:;
		// Turns 150 to 210 degrees from the current heading, which is roughly a reversal, over 0.3
		// s.
		y = Random.Range(150.0f,210.0f);
		RotEmirVerSagaSola(y,0.3f);
		bk = true;
		bk_c = 0.0f;
		bk_t = 1.0f;
		return;
		
		_out2:;
		float bas_min,bas_max,geri_min,uc_b,uc_a,ortak_min,ortak_max,geri_max;
		
		// bas is a 150-degree window around y1 and geri is the backward window from 100 to 260
		// degrees past the current yaw. Example: own yaw 0 and y1 200 give bas 125 to 275, geri
		// 100 to 260, and a pick from 125 to 260.
		y1 = transform.rotation.eulerAngles.y + 180 + Ana.Aci180(Ana.aaaaBas.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y - 180);
		
		uc_a = y1+75;
		uc_b = y1-75;
		if(uc_b < uc_a)
		{
			bas_min = uc_b;
			bas_max = uc_a;
		}else{
			bas_min = uc_a;
			bas_max = uc_b;
		}
		
		y1 = transform.rotation.eulerAngles.y;
		
		uc_a = y1+260;
		uc_b = y1+100;
		if(uc_b < uc_a)
		{
			geri_min = uc_b;
			geri_max = uc_a;
		}else{
			geri_min = uc_a;
			geri_max = uc_b;
		}
		

		if(bas_min < geri_min)
		{
			ortak_min = geri_min;
		}else{
			ortak_min = bas_min;
		}
		if(bas_max < geri_max)
		{
			ortak_max = bas_max;
		}else{
			ortak_max = geri_max;
		}

		
		// If the windows do not overlap, any backward heading is used.
		if(ortak_min < ortak_max)
		{
			y = Random.Range(ortak_min,ortak_max);
		}else{
			y = Random.Range(geri_min,geri_max);
		}
		
		RotEmirVerEuler(y,0.9f);
		bk = true;
		bk_c = 0.0f;
		bk_t = 1.0f;
		return;
		
		_out3:;
		// A small sidestep of 10 to 30 degrees over 0.3 s, locking for only 0.35 s.
		y = Random.Range(10.0f,30.0f);
		RotEmirVerSagaSola(y,0.3f);
		bk = true;
		bk_c = 0.0f;
		bk_t = 0.35f;
	}
	
	
	//Serbest rot
	private void RotSerbest()
	{
		// Every rot_t seconds it draws a new interval and a turn of genis_min to genis_max
		// degrees, flipped negative when Ana.Sans(rot_denge_o) is true.
		rot_c += Time.deltaTime;
		if(rot_c > rot_t)
		{
			rot_c = 0.0f;
			rot_t = Random.Range(rot_min_t,rot_max_t);
			float f,q,w;
			q = roty_sertlik * 10.0f;
			w = Random.Range(roty_genis_min,roty_genis_max);
			if(Ana.Sans(rot_denge_o))
			{
				w *= -1.0f;
			}
			f = w;
			// The turn lasts roty_sertlik × 10 seconds. Example: roty_sertlik 0.105 gives about
			// 1.05 s.
			RotEmirVerSagaSola(f,q);
		}
	}
	
	//Torque Functions
	private void RotEmirVerSagaSola(float y, float t)
	{
		// Clearing rot_sureci_b lets the next Rot call replace any turn in progress with this one.
		// All three variants store a relative yaw normalised by Ana.Aci180.
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180(y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	private void RotEmirVerQuad(Quaternion q, float t)
	{
		rot_sureci_b = false;
		// Converts the absolute target yaw into a change from the current yaw.
		rot_nihai_y = Ana.Aci180(q.eulerAngles.y - transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	private void RotEmirVerEuler(float y, float t)
	{
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180(y - transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	private void Rot()
	{
		// Starts a pending command and resets the accumulated amount.
		if(!rot_sureci_b && rot_emir_b)
		{
			rot_emir_b = false;
			rot_sureci_b = true;
			rot_top_y = 0.0f;
		}
		
		//y brd ve emir
		{
			if(rot_sureci_b)
			{
				// The turn is spread evenly over rot_hedef_t. Example: 90 degrees over 0.3 s at
				// 0.02 s per frame gives 6 degrees per frame for 15 frames.
				rot_dy = Time.deltaTime * rot_nihai_y / rot_hedef_t;
				float dat;
				dat = Mathf.Abs(rot_nihai_y) - Mathf.Abs(rot_top_y);
				// The last step is cut to the remaining amount so the total never overshoots. That
				// step ends the turn.
				if(dat < Mathf.Abs(rot_dy))
				{
					rot_dy = Mathf.Sign(rot_dy) * dat;
					rot_sureci_b = false;
				}
				float f = transform.rotation.eulerAngles.y;
				transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, f + rot_dy, transform.rotation.eulerAngles.z);
				
				rot_top_y += rot_dy;
			}
			
		}
	}
	
	//Idle mode control
	private void IdleCtrl()
	{
		
		// In the near bands an idle animal starts moving at once. Otherwise, each time idle_t runs
		// out it keeps idling when Ana.Sans(o) is true, with o at 0.3 when far.
		if(mode == 1)
		{
			//yilan mod idle
			if(mode_yilana == 1 || mode_yilana == 2)
			{
				mode = 2; 
			}else{
				idle_c += Time.deltaTime;
				if(idle_c > idle_t)
				{
					float o = idle_o;
					if(mode_yilana == 3)
					{
						o = 0.3f;
					}
					idle_c = 0.0f;
					idle_t = Random.Range(idle_min_t,idle_max_t);
					if(!Ana.Sans(o))
					{
						mode = 2;
					}
				}else{
					// While the idle timer is running, the move timer below is not advanced.
					return;
				}
				
				
			}	
		}
		//mode control
		hiz_c += Time.deltaTime;
		// Every hiz_t seconds a moving animal drops back to idle, except in bands 1 and 2.
		if(hiz_c > hiz_t)
		{
			hiz_c = 0.0f;
			hiz_t = Random.Range(hiz_min_t,hiz_max_t);
			float f = idle_o;
			if(mode_yilana == 3)
			{
				f = 0.3f;
			}else if(mode_yilana == 1 || mode_yilana == 2)
			{
				return;
			}
			mode = 1;
			return;
		}
	}
	private void MovCtrl()
	{
		
		// A hit reaction always uses chase mode 3.
		if(hit_b)
		{
			mov_mode = 3;return;
		}
		
		mov_mode = 0;
		Vector3 tr;
		
		tr = transform.position + transform.TransformDirection(Vector3.forward * LIM_SU);
		// If the point 7 ahead is past Ana.THLIM it stands still, leaving RotKontrol to turn it
		// back.
		if(Mathf.Abs(tr.x) > Ana.THLIM || Mathf.Abs(tr.z) > Ana.THLIM)
		{
			mov_mode = 2;
			bk_t = 0.1f;
			return;
		}
		
		if(mode_yilana == 1 && saldiri_b)
		{
			mov_mode = 3;
			return;
		}
		
		// While any animal is attacking, the others keep full speed.
		if(Ana.saldiri_var_b){return;}
		
		if(mode_yilana == 1 || mode_yilana == 1)
		{
			// In band 1 it stops rather than run toward Ana.aaaaBas. Closeness is tested with a
			// point 13.5 ahead.
			float f = Vector3.Distance(Ana.aaaaBas.transform.position,transform.position);
			tr = transform.position + transform.TransformDirection(Vector3.forward * 13.5f);
			float d = Vector3.Distance(Ana.aaaaBas.transform.position,tr);
			
			if(d < f)
			{
				mov_mode = 2;
				return;
			}
			
		}
		
		// After a collision it moves at hiz_sinirli for 0.5 s.
		if(yavaslatma_b)
		{
			mov_mode = 1;
			yavaslatma_c += Time.deltaTime;
			if(yavaslatma_c > 0.5f)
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
		case 0:
			// Normal running uses 1.6 × hiz.
			Vector3 b2 = transform.position + transform.TransformDirection(Vector3.forward * hiz * 1.6f * Time.deltaTime);
			transform.position = b2;
			break;
		case 1:
			Vector3 b1 = transform.position + transform.TransformDirection(Vector3.forward * hiz_sinirli * Time.deltaTime);
			transform.position = b1;
			break;
		case 2:
			break;
		case 3:
			float x = Vector3.Distance(Ana.aaaaBas.transform.position,transform.position);
			float x1 = Ana.LIM_SALDIRI_MES;
			if(ykn_b)
			{
				x1 -= 3.0f;
			}
			
			// Hysteresis: it closes in until within LIM_SALDIRI_MES − 3, then waits until beyond
			// LIM_SALDIRI_MES before chasing again. Example: with a limit of 5 it stops at 2 and
			// resumes past 5.
			if(x > x1)
			{
				// The current attacker stays put for the first 0.35 s of its strike.
				if(Ana.saldiri_var_b && Ana.saldiran_go == gameObject && Ana.darbe_c < 0.35f)
				{
					break;
				}
				Vector3 b3 = transform.position + transform.TransformDirection(Vector3.forward * hiz * Time.deltaTime);
				transform.position = b3;
				
				ykn_b = true;
			}else{
				ykn_b = false;
			}
			break;
		}
		 
		
		
	}
	
	private void Radar()
	{
		// Inserts this animal into the shared 10-entry list Ana.rn, kept in rising distance to
		// Ana.aaaa. The farthest entry is dropped so the length stays at 10.
		float a = Vector3.Distance(transform.position,Ana.aaaa.transform.position);
		radarnesne rn = new radarnesne();
		for(int i=0;i<10;i++)
		{
			if(Ana.rn[i].mes > a)
			{
				rn.tur = 0;
				rn.mes = a;
				rn.pos = transform.position;
				Ana.rn.Insert(i,rn);
				Ana.rn.RemoveAt(10);
				break;
			}
		}
	}
	
	
	//Don control
	private void Don()
	{
		// Freezing drops gravity, zeroes motion and sleeps the body. DonCoz restores only gravity.
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		
		GetComponent<Rigidbody>().velocity = new Vector3(0.0f,0.0f,0.0f);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0f,0.0f,0.0f);
		
		GetComponent<Rigidbody>().Sleep();
		
		don_b = true;
	}
	private void DonCoz()
	{
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		
		don_b = false;
	}
	
	
	private void Saldiri()
	{
		
		// In band 1 it always attacks. Within a fifth of uzak_mesa it re-rolls every 2 to 4 s.
		// Farther away it never attacks.
		if(mode_yilana == 1)
		{
			saldiri_b = true;
			return;
		}
		
		
		
		if(MesafeLim())
		{
			saldiri_c += Time.deltaTime;
			
			// The timer still runs while another animal attacks, but no re-roll happens then.
			if(Ana.saldiri_var_b){return;}
			
			if(saldiri_c > saldiri_t)
			{
				saldiri_c = 0.0f;
				// When attacking, it stops with chance 1 − courage. When not, it starts with
				// chance courage, each as judged by Ana.Sans.
				saldiri_t = Random.Range(2,5);
				if(saldiri_b)
				{
					float f;
					f = 1.0f - courage;
					if(Ana.Sans(f)){saldiri_b = false;}
				}else{
					float f;
					f = courage;
					if(Ana.Sans(f)){saldiri_b = true;}
				}
			}
		}else{
			saldiri_b = false;
			saldiri_c = 0.0f;
			// A short first interval after entering range again.
			saldiri_t = 1.0f;
		}
	}

	private bool MesafeLim()
	{
		float a = Vector3.Distance(transform.position,Ana.aaaaBas.transform.position);
		// Example: uzak_mesa 50 gives an attack radius of 10.
		float z = Ana.uzak_mesa * 0.2f;
		if(a < z)
		{
			return true;
		}
		return false;
	}
	
	private float MesafeKac()
	{
		return Vector3.Distance(transform.position,Ana.aaaaBas.transform.position);
	}
	
	
	private void EngBar()
	{
		
		// Only for visible animals in bands 1 and 2.
		if(!rende.isVisible){return;}
		
		if(mode_yilana == 3 || mode_yilana == 0){return;}
		
		Vector3 trr = transform.position + transform.TransformDirection(Vector3.up * 4.0f);
		Vector3 stick = Ana.play_cam.WorldToViewportPoint(trr);
		float sele, sela;
		sela = Screen.height;
		sele = Screen.width;
		float scr, ta, tt;
		// Scales the viewport point to a 1280×720 reference. Example: 1920×1080 gives scr = 0.5625
		// and ta = 1, so the size is exactly 1280×720. A taller screen keeps width 1280 and grows
		// the height.
		scr = sela / sele;
		tt = 0.5625f;//9 / 16
		ta = tt / scr;
		if(scr <= tt)
		{
			sele = 1280.0f * ta;
			sela = 720.0f;
		}else{
			sela = 720.0f * (1.0f / ta);
			sele = 1280.0f;
		}
		stick.x *= sele;
		stick.x -= sele/2;
		stick.y *= sela;
		stick.y -= sela/2;
	}
	
	
	//Animation control
    private void Anim()
    {
        // A hit reaction overrides every other animation for 0.7 s.
        if(hit_b)
        {
			hit_c += Time.deltaTime;
			if(hit_c > 0.7f)
			{
				hit_b = false;
			}else{
				if(!GetComponent<Animation>().IsPlaying(an9))
				{
					GetComponent<Animation>().CrossFade(an9,0.03f);
				}
				return;
			}
		}
		
		if(mode == 0)
		{
			if(!GetComponent<Animation>().IsPlaying(an4))
			{
				GetComponent<Animation>().CrossFade(an4,0.03f);
				olu_c = 0.0f;
			}else{
				// Holds the death pose at 86% so it does not loop.
				if(GetComponent<Animation>()[an4].normalizedTime > 0.85f)
				{
					GetComponent<Animation>()[an4].normalizedTime = 0.86f;
				}
			}
			
			olu_c += Time.deltaTime;
			// Three seconds after death the kill is scored and counted toward the level goal, and
			// the animal is returned through Exp.
			if(olu_c > 3.0f)
			{
				Ana.PuanAdd(100);
				Ana.gorev_c++;
				if(Ana.gorev_c >= Ana.gorev_h)
				{
					Ana.LevelOk();
				}
				Exp();
			}
			
		}else
		if(mode == 2)
        {
			if(mov_mode == 0)
			{
	            if(!GetComponent<Animation>().IsPlaying(an3))
	            {
					// Run playback speed follows hiz. Example: hiz 7.5 gives about 1.0.
					GetComponent<Animation>()[an3].speed = 0.133f * hiz;
		            GetComponent<Animation>().CrossFade(an3,0.05f);
	            }
			}else if(mov_mode == 1)
			{
				if(!GetComponent<Animation>().IsPlaying(an2)){
		            GetComponent<Animation>().CrossFade(an2,0.05f);
	            }
			}else if(mov_mode == 2)
			{
				
				// While standing, it shows a turning stance during a turn.
				if(rot_sureci_b)
				{
		            if(!GetComponent<Animation>().IsPlaying(an2)){
			            GetComponent<Animation>().CrossFade(an2,0.1f);
		            }
				}else{
		            if(!GetComponent<Animation>().IsPlaying(an1)){
			            GetComponent<Animation>().CrossFade(an1,0.1f);
		            }
				}
				
			}else if(mov_mode == 3)
			{
				if(ykn_b)
				{
		            if(!GetComponent<Animation>().IsPlaying(an3)){
			            GetComponent<Animation>().CrossFade(an3,0.05f);
		            }
				}else{
					// An attack clip starts only if no animal holds the attack. Starting it claims
					// Ana.saldiri_var_b and sets a 150 push forward, left or right with darbe_t =
					// anger.
					switch (saldiri_anim)
					{
					case 0:
		            if(!GetComponent<Animation>().IsPlaying(an6)){
						
						if(!Ana.saldiri_var_b)
			            {
							Ana.saldiran_go = gameObject;
			            	Ana.saldiri_var_b = true;
			            	Ana.darbe_direk_b = true;
			            	Ana.darbe_c = 0.0f;
			            	Ana.darbe_t = anger;
			            	Ana.darbe_kuvvet = Vector3.up * 0.0f + transform.TransformDirection(Vector3.forward * 150.0f);
			            	
				            GetComponent<Animation>().CrossFade(an6,0.1f);
			            }
		            }else{
						// Past 85% the clip ends, it returns to fight idle, and the next variant
						// is drawn from 0 to 2.
						if(GetComponent<Animation>()[an6].normalizedTime > 0.85f)
						{
							GetComponent<Animation>().Stop(an6);
							if(!GetComponent<Animation>().IsPlaying(an1)){
					            GetComponent<Animation>().CrossFade(an1,0.05f);
				            }
							
							saldiri_anim = Random.RandomRange(0,3);
						}
		            }
					break;
					case 1:
		            if(!GetComponent<Animation>().IsPlaying(an7)){
						
						if(!Ana.saldiri_var_b)
			            {
							Ana.saldiran_go = gameObject;
			            	Ana.saldiri_var_b = true;
			            	Ana.darbe_direk_b = true;
			            	Ana.darbe_c = 0.0f;
			            	Ana.darbe_t = anger;
			            	Ana.darbe_kuvvet = Vector3.up * 0.0f + transform.TransformDirection(Vector3.left * 150.0f);
			            	
				            GetComponent<Animation>().CrossFade(an7,0.1f);
			            }
		            }else{
						if(GetComponent<Animation>()[an7].normalizedTime > 0.85f)
						{
							GetComponent<Animation>().Stop(an7);
							if(!GetComponent<Animation>().IsPlaying(an1)){
					            GetComponent<Animation>().CrossFade(an1,0.05f);
				            }
							
							saldiri_anim = Random.RandomRange(0,3);
						}
		            }
					break;
					case 2:
		            if(!GetComponent<Animation>().IsPlaying(an8)){
						
						if(!Ana.saldiri_var_b)
			            {
							Ana.saldiran_go = gameObject;
			            	Ana.saldiri_var_b = true;
			            	Ana.darbe_direk_b = true;
			            	Ana.darbe_c = 0.0f;
			            	Ana.darbe_t = anger;
			            	Ana.darbe_kuvvet = Vector3.up * 0.0f + transform.TransformDirection(Vector3.right * 150.0f);
			            	
				            GetComponent<Animation>().CrossFade(an8,0.1f);
			            }
		            }else{
						if(GetComponent<Animation>()[an8].normalizedTime > 0.85f)
						{
							GetComponent<Animation>().Stop(an8);
							if(!GetComponent<Animation>().IsPlaying(an1)){
					            GetComponent<Animation>().CrossFade(an1,0.05f);
				            }
							
							saldiri_anim = Random.RandomRange(0,3);
						}
		            }
					break;
					}
				}
			}
        }else if(mode == 1)
        {
			// An idle animal that is turning shows the turning stance.
			if(rot_sureci_b)
			{
	            if(!GetComponent<Animation>().IsPlaying(an2)){
		            GetComponent<Animation>().CrossFade(an2,0.1f);
	            }
				return;
			}
			
			// A new idle clip is chosen only when neither idle clip is playing: about 30% fight
			// idle, otherwise plain idle.
			if(Ana.Sans(0.3f))
			{
	            if(!GetComponent<Animation>().IsPlaying(an0) && !GetComponent<Animation>().IsPlaying(an1)){
		            GetComponent<Animation>().CrossFade(an1,0.2f);
	            }
			}else{
	            if(!GetComponent<Animation>().IsPlaying(an1) && !GetComponent<Animation>().IsPlaying(an0)){
		            GetComponent<Animation>().CrossFade(an0,0.2f);
	            }
			}
        }
    }
	
	
	/// <summary>
	/// Keeps the body upright. Pitch past ±45 is nudged back 1 degree per frame and past ±74 is
	/// rotated back 74 at once. Roll uses ±45 and ±60.
	/// </summary>
	private void Duzeltme()
	{
		float x,z;
		float o,d;
		float f;
		
		x = Ana.Aci180(transform.rotation.eulerAngles.x);
		z = Ana.Aci180(transform.rotation.eulerAngles.z);
		
		o = 0.0f + 45.0f;
		f = 1.0f;
		d = 0.0f + 74.0f;
		if(x > o)
		{
			transform.Rotate(-f,0,0);
		}
		if(x < -o)
		{
			transform.Rotate(-(-f / 1.0f),0,0);
		}
		if(x > d)
		{
			transform.Rotate(-d,0,0);
		}
		if(x < -d)
		{
			transform.Rotate(-(-d / 1.0f),0,0);
		}
		
		
		
		o = 0.0f + 45.0f;
		f = 1.0f;
		d = o + 15.0f;
		if(z > o)
		{
			transform.Rotate(0,0,-f);
		}
		if(z < -o)
		{
			transform.Rotate(0,0,-(-f));
		}
		if(z > d)
		{
			transform.Rotate(0,0,-d);
		}
		if(z < -d)
		{
			transform.Rotate(0,0,-(-d));
		}
		
		
		
		// Damps spin and horizontal drift every frame.
		GetComponent<Rigidbody>().angularVelocity *= 0.9f;
		
		GetComponent<Rigidbody>().velocity = Vector3.Scale(GetComponent<Rigidbody>().velocity, new Vector3(0.987f,0.998f,0.987f));
		if(GetComponent<Rigidbody>().velocity.y < 0)
		{
			// When falling, it brakes horizontally harder and multiplies downward speed by 1.4, so
			// it lands faster.
			GetComponent<Rigidbody>().velocity = Vector3.Scale(GetComponent<Rigidbody>().velocity, new Vector3(0.970f,1.4f,0.970f));
		}

		
		
	}
	
	
	
	
	
	void OnCollisionEnter(Collision co)
	{
		// Colliders whose names start with 'T' are ignored.
		if(co.collider.name[0] == 'T'){return;}
		
		
		string nam;
		char c;
		// The padding keeps the Substring calls below from failing on short names.
		nam = (co.collider).name + "12345";
		c = nam[4];
		nam = nam.Substring(0,4);
		
		if(nam == "kaya")
		{
			// "kaya" triggers the avoidance turn. "agac" also triggers the knock-back in Update.
			carpma = true;
		}else
		if(nam == "agac")
		{
			carpma = true;
			carpzip = true;
		}
		
		
		// Any name starting with "av", or any kaya/agac hit, slows movement for 0.5 s.
		nam = nam.Substring(0,2);
		
		if(nam == "av")
		{
			yavaslatma_b = true;
		}
		if(carpma)
		{
			yavaslatma_b = true;
		}
	}
	
	
	void OnTriggerEnter(Collider co)
	{
		// Names padded so any name starting with "arrow" counts as a hit.
		string nam = (co).name + "abcde";
		nam = nam.Substring(0,5);
		if(nam == "arrow")
		{
			Vuruldun();
		}
	}
	
	private void HitFromAAAA(float hitpower)
	{
		Debug.Log("opo");
		
		if(mode == 0){return;}
		

		if(mode == 0){return;}
		// Each living hit scores 10. A fatal hit also adds 5 to Ana.select_gold. A non-fatal hit
		// starts the 0.7 s hit reaction.
		eng -= hitpower;
		if(mode != 0)
		{
			Ana.PuanAdd(10);
		}
		if(eng <= 0.0f)
		{
			eng = 0.0f;
			mode = 0;
			
			Ana.select_gold += 5;
		}
		if(mode != 0)
		{
			hit_b = true;hit_c = 0.0f;
		}
	}
	
	public void Vuruldun()
	{
		if(mode == 0){return;}
		// With eng set to 1 by Imp, a single arrow (1.6) drops it to zero.
		eng -= 1.6f;
		
		
		// Speeds it up and restarts the idle timer, so a hit animal keeps running.
		hiz = hiz_max + 4.0f;
		hiz_c = 0.0f;
		
		Ana.PuanAdd((uint)(10 + Ana.vurus_puan));
		if(eng <= 0.0f)
		{
			eng = 0.0f;
			mode = 0;
		}
		if(mode != 0)
		{
			hit_b = true;hit_c = 0.0f;
		}
	}
 	
	
	
	private GameObject meco_go;
	/// <summary>
	/// Stores the object that receives the "Exp" and "Imp" messages.
	/// </summary>
	private void Meco(GameObject go)
	{
		meco_go = go;
	}
	
	//Export
	private void Exp()
	{
		// Disables the animal: it stops updating, animations stop, it is parked at a fixed
		// position, its collider is disabled and its body is put to sleep.
		meco_go.SendMessage("Exp");
		
		expimp = false;
		
		GetComponent<Animation>().Stop();
		gameObject.transform.position = new Vector3(0.0f,1234567.0f,0.0f);
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		cldr.enabled = false;
		GetComponent<Rigidbody>().velocity = new Vector3(0.0f,0.0f,0.0f);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0f,0.0f,0.0f);
		GetComponent<Rigidbody>().Sleep();

	}

	//Import
	private void Imp(uint renk_zorluk)
	{
		meco_go.SendMessage("Imp");
		
		
		uint level=0,index=0;
		// renk_zorluk packs level × 1000 + index. Example: 2005 gives level 2 and index 5.
		level = renk_zorluk / 1000;
		index = renk_zorluk % 1000;
		
		


		
		eng = 1.0f;
		
        // Re-enables the animal and resets its state to moving at full speed.
        rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
		cldr.enabled = true;
		gameObject.GetComponent<Rigidbody>().useGravity = true;

		expimp = true;
		
		carpma = false;
		
		don_b = false;
		
		mode = 2;
		
		hiz_sinirli = 1.0f;
		
		mov_mode = 0;
		idle_o = 0.8f;
		idle_min_t = 0.5f;
		idle_max_t = 2.0f;
		
		
		float ham,oran;
		// Each tuning value is scaled by difficulty and capped at 1. For example, man_zorluk 0.5
		// and hiz_p 0.5 give oran = 0.5, hiz_min_t = 1.5 s and hiz_max_t = 6 s.
		float carpan = Ana.man_zorluk + 0.5f;
		ham = Ana.levs[level].avlar[index].hiz_p;
		oran = carpan * ham;
		if(oran > 1)
		{oran = 1f;}
		hiz_min_t = 0.5f + 2.0f * (1.0f-oran);
		hiz_max_t = hiz_min_t * 4.0f;
		hiz_t = 1;
		
		ham = Ana.levs[level].avlar[index].hiz_v;
		oran = carpan * ham;
		if(oran > 1)
		{oran = 1f;}
		// Example: oran 0.5 gives hiz_min 0.75 × speedrun and hiz_max 1.125 × speedrun, while the
		// actual speed starts at speedrun.
		hiz_min = (0.4f + 0.7f*oran) * Ana.speedrun;
		hiz_max = hiz_min * 1.5f;
		hiz = Ana.speedrun;
		
		ham = Ana.levs[level].avlar[index].rot_p;
		oran = carpan * ham;
		if(oran > 1)
		{oran = 1f;}
		// Example: oran 0.5 gives random turns every 0.9 to 2.7 s.
		rot_min_t = 0.1f + 1.6f * (1.0f-oran);
		rot_max_t = rot_min_t * 3.0f;
		rot_t = 1.0f;

		ham = Ana.levs[level].avlar[index].rot_t;
		oran = carpan * ham;
		if(oran > 1)
		{oran = 1f;}
		// Example: oran 0.5 gives 1.05 × 0.1 = 0.105.
		roty_sertlik = 0.1f + 1.9f * (1.0f-oran);
		roty_sertlik *= 0.1f;

		
		ham = Ana.levs[level].avlar[index].rot_y;
		oran = carpan * ham;
		if(oran > 1)
		{oran = 1f;}
		// A larger oran gives wider random turns. With oran = 0.5 the range is 13.5 to 54 degrees.
		roty_genis_min = 5 + 17.0f * oran;
		roty_genis_max = roty_genis_min * 4;
		
		
		ham = Ana.levs[level].avlar[index].rot_o;
		// Example: rot_o 0.5 gives a 0.5 chance of flipping the turn direction. rot_o is not
		// scaled by difficulty.
		rot_denge_o = 0.1f + 0.8f * (1.0f-ham);
		
		
		transform.rotation = Quaternion.Euler(Vector3.zero);
		// Starts upright with a -20 vertical velocity so it drops onto the terrain.
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x,-20.0f,GetComponent<Rigidbody>().velocity.z);
		
		
		// ekA 1 gives anger 0.7 and ekA 0 gives 2.7.
		anger = 0.7f + (1.0f - Ana.levs[level].avlar[index].ekA) * 2.0f;
		courage = Ana.levs[level].avlar[index].ekB;
		
		// Mass follows the object's scale, replacing the 100 set in Start.
		rb.mass = 2f * transform.lossyScale.x;
		
	}
}
