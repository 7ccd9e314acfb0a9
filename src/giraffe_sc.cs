/*
 * Drives one hunted animal. Each frame, Update is gated by Ana.game_b and expimp. It files a radar
 * entry, freezes the body while it is off screen, then runs the distance check, the idle and move
 * switch, the turn planner and the mover, and last picks the animation and sound. Turning happens
 * in two stages: RotKontrol and RotSerbest only post an order through the RotEmirVer methods, and
 * Rot plays that order out over several frames. Much state is shared through Ana's static fields,
 * and this class only claims an attack when Ana.saldiri_var_b is false. Meco must supply meco_go
 * before Imp or Exp runs, since both send messages to it.
 */
using UnityEngine;

public class giraffe_sc : MonoBehaviour 
{
	/// <summary>
	/// LIM_SU is the look-ahead for the water probe in RotKontrol and the edge probe in MovCtrl.
	/// LIM_SINIR is the probe length in the edge heading search and, times 1.5, the look-ahead in
	/// MovCtrl.
	/// </summary>
	const float LIM_SU = 7F;
	const float LIM_SU_RED = 7F;
	const float LIM_SINIR = 9F;
	/// <summary>
	/// Range of the forward raycast that looks for colliders whose names start with "agac".
	/// </summary>
	const float AGAC_MESAFE = 29F;
	/// <summary>
	/// Set every frame by Yilana from the distance to Ana.yilannokta: 1 inside yakin_mesa, 2 inside
	/// kova_mesa, 3 beyond uzak_mesa, 0 otherwise.
	/// </summary>
	int mode_yilana; //0:uzak 1:cok yakin, 2:yakin, 3:cok uzak
	private Vector3 pos;
	/// <summary>
	/// True while Don has frozen the body; DonCoz clears it once the renderer is visible or the
	/// animal is dead.
	/// </summary>
	private bool don_b = false;
	private int mode = 1; //0:olu, 1:idle, 2:mov, 
	/// <summary>
	/// Set by a rock or tree collision and consumed by the next RotKontrol pass that reaches its
	/// collision branches.
	/// </summary>
	private bool carpma = false;
	private float c_don = 0;
	/// <summary>
	/// The slow-walk flag; MovCtrl holds mov_mode at 1 for 0.5 seconds after it is set.
	/// </summary>
	private bool yavaslatma_b = false;
	private float yavaslatma_c = 0;
	/// <summary>
	/// The RotEmirVer methods post a relative angle in rot_nihai_y and a duration in rot_hedef_t,
	/// then raise rot_emir_b. Rot turns rot_sureci_b on and adds rot_dy each frame, summing it in
	/// rot_top_y, until the order is used up.
	/// </summary>
	private bool rot_sureci_b;
	private bool rot_emir_b;
	private float rot_nihai_y;
	private float rot_hedef_t;
	private float rot_dy;
	private float rot_top_y;
	/// <summary>
	/// 0 runs at hiz, 1 walks at hiz_sinirli, 2 stands, 3 closes in on Ana.aaaaBas; MovCtrl sets
	/// it, and Mov and Anim read it.
	/// </summary>
	private int mov_mode;
	/// <summary>
	/// Set by a tree collision; Update applies one pushback while in mode 2 and then clears it.
	/// </summary>
	private bool carpzip = false;
	public bool sleep = false;
	/// <summary>
	/// Start takes the first two AudioSource components, so the object needs at least two.
	/// </summary>
	private AudioSource as_1,as_2;
	private float c_au;
	private float t_au;
	private float idle_o;
	private float idle_min_t;
	private float idle_max_t;
	private float idle_t;
	private float idle_c;
	private float hiz;
	private float hiz_c;
	private float hiz_t;
	private float hiz_min;
	private float hiz_max;
	private float hiz_min_t;
	private float hiz_max_t;
	private float hiz_sinirli;
	private float rot_t;
	private float rot_c;
	private float rot_min_t;
	private float rot_max_t;
	private float rot_denge_o;
	private float roty_sertlik;
	private float roty_genis_min;
	private float roty_genis_max;
	private Renderer rende; 
	public Rigidbody rb;
	public Texture[] tx;
	private Collider cldr;
	
	private string an0,an1,an2,an3,an4,an5,an6,an7,an8,an9;
	/// <summary>
	/// bk is a lock-out: RotKontrol makes no new decision for bk_t seconds after posting an order.
	/// </summary>
	private bool saldiri_b = false;
	private bool hit_b = false;
	private bool bk = false;
	private float bk_c = 0;
	private float bk_t = 0;
	/// <summary>
	/// True while Mov case 3 is closing in; it lowers the stop distance by 3.
	/// </summary>
	private bool ykn_b = false;
	private float saldiri_c = 0;
	private float saldiri_t = 0;
	private float hit_c = 0;
	public bool expimp = false;
	/// <summary>
	/// Which of the three attack clips Anim plays next, 0 to 2.
	/// </summary>
	private int saldiri_anim;
	/// <summary>
	/// Imp sets this to 1 and Vuruldun takes 1.6, so one Vuruldun after Imp brings it to 0 and
	/// kills.
	/// </summary>
	private float eng = 0;
	/// <summary>
	/// Copied into Ana.darbe_t whenever this animal starts an attack.
	/// </summary>
	private float anger;
	private float courage;
	/// <summary>
	/// Time since the death clip started; after 3 seconds the kill is scored and Exp runs.
	/// </summary>
	private float olu_c = 0;
	
	void Start () 
	{	
		// Update runs from now on, using zeroed tuning fields until Imp fills them; Imp also
		// replaces the mass of 100 set below.
		expimp = true;
		rende = gameObject.GetComponentInChildren<Renderer>();
		rb=gameObject.GetComponent("Rigidbody") as Rigidbody;
		rb.mass = 100;
        
		cldr = gameObject.GetComponentInChildren<Collider>();
		pos = transform.position;
		
		AudioSource[] audios = gameObject.GetComponents<AudioSource>();
		as_1 = audios[0]; as_2 = audios[1];

		an0="deer_lay";
		an1="deer_eating";
		// an2 names the same clip as an1, an5 the same as an4, and an7 and an8 the same as an6, so
		// each later speed line overrides the earlier one for that clip: "deer_eating" ends at
		// 0.5. Anim later changes the galloping speed again.
		an2=an1;
		an3="deer_galloping";
		an4="deer_died";
		an5="deer_died";
		an6="deer_attack";
		an7="deer_attack";
		an8="deer_attack";
		an9="deer_up";
		GetComponent<Animation>()[an0].speed = 0.9f;//lay
		GetComponent<Animation>()[an1].speed = 0.9f;//eating
		GetComponent<Animation>()[an2].speed = 0.5f;//walking
		GetComponent<Animation>()[an3].speed = 1.0f;//galloping
		GetComponent<Animation>()[an4].speed = 0.5f;//died
		GetComponent<Animation>()[an5].speed = 0.5f;//died
		GetComponent<Animation>()[an6].speed = 1.0f;//attack
		GetComponent<Animation>()[an7].speed = 1.0f;//attack
		GetComponent<Animation>()[an8].speed = 1.0f;//attack
		GetComponent<Animation>()[an9].speed = 0.5f;//deer_up
	}
	
	void Update () 
	{	
		if(!Ana.game_b)return;
		if(!expimp)return;
		EngBar();
		Radar();
		if(don_b)
		{
			// While frozen, nothing else runs until the animal is visible again or dead; DonCoz
			// only restores gravity, and the rest of the frame then carries on.
			if(rende.isVisible || mode==0)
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
			if(!rende.isVisible&&mode!=0)
			{
				// The freeze count runs only when the body is within 0.7 of Ana.TerH; in the air
				// c_don is reset every frame. On the ground in far modes 0 or 3 it jumps to 10,
				// which brings the freeze forward. mode_yilana here still holds last frame's
				// value, because Yilana runs later.
				if(transform.position.y - Ana.TerH(transform.position.x,transform.position.z) < 0.7f)
				{
					if(mode_yilana==0 || mode_yilana==3)c_don = 10;
				}
				else
				{
					c_don = 0;
				}
				
				c_don += Time.deltaTime;
				if(c_don > Ana.donma_t)
				{
					c_don = 0;
					Don ();
					return;
				}
			}
		}
        
		// Duzeltme runs for dead animals too, so tilt and velocity stay damped.
		Duzeltme();
		if(mode!=0)
		{
			Yilana();
			IdleCtrl();
			if(mode==2)
			{
				RotKontrol();
				Rot();
				MovCtrl ();
				Mov ();	
				if(carpzip)
				{
					// The tree pushback applies a force and also shifts the animal 0.5 back and
					// 0.3 up directly; rot_t = rot_c + 0.3 puts the next free turn 0.3 seconds
					// away.
					GetComponent<Rigidbody>().AddForce( Vector3.up*30  + transform.TransformDirection(Vector3.back*200));
					transform.position += transform.TransformDirection(Vector3.back*0.5f);
					transform.position += transform.TransformDirection(Vector3.up*0.3f);
					carpzip = false;
					rot_t = rot_c + 0.3f;
				}
			}
		}

		// Anim and Au also run in mode 0; that is how the death clip, the scoring and the
		// silencing happen.
		Anim ();
		Au ();
		
		
	}
	
	private void Yilana()
	{
		
		Vector3 pp = transform.position;
		// Distance is measured from a point 0.1 ahead of the animal; the smallest distance seen is
		// kept in Ana.enkuc_mes.
		pp += transform.TransformDirection(Vector3.forward*0.1f);
		float mes = Vector3.Distance(pp,Ana.yilannokta.transform.position);
		if(mes < Ana.enkuc_mes)
		{
			Ana.enkuc_mes = mes;
		}
		// The animal claims Ana.saldiran_go when close and no attack is active. It clears
		// yakin_av_var only if it is the one that claimed it.
		if(mes < Ana.yakin_mesa){ if(Ana.saldiri_var_b == false){Ana.saldiran_go = gameObject; Ana.yakin_av_var=true;}}
		else if(Ana.saldiran_go == gameObject)
		{
			Ana.yakin_av_var=false;
		}
		if(mes < Ana.yakin_mesa)
		{
			mode_yilana = 1;
			// A very close threat ends any running lock-out at once.
			bk_t=0;
		}
		else if( mes < Ana.kova_mesa )
		{
			mode_yilana = 2;
		}
		else if (mes > Ana.uzak_mesa )
		{
			mode_yilana = 3;
		}
		else
		{
			mode_yilana = 0;
		}
	}
	
	private void Au()
	{
		if(mode==0)
		{
			if(as_1.isPlaying)as_1.Stop();
			if(as_2.isPlaying)as_2.Stop();
			return;
		}
		// Volume follows Ana.set_sound every frame.
		as_1.volume = 0.9f * Ana.set_sound;
		as_2.volume = 0.9f * Ana.set_sound;
		c_au += Time.deltaTime;
		// Every t_au seconds a new choice is made. Modes 1 and 2 ask for a sound; modes 0 and 3
		// stop both sources and wait 0.5 to 1 second.
		if(c_au > t_au)
		{
			c_au = 0;
			int res = 0;
			if(mode_yilana==0)
			{
				res = 0;
			}
			else if(mode_yilana==1)
			{
				res = 2;
			}
			else if(mode_yilana==2)
			{
				res = 1;
			}else if(mode_yilana==3)
			{
				res = 0;
			}
			
			// When the distance asks for a sound, a random pick chooses which of the two plays.
			if(res != 0)
			{
				if(Ana.Sans (0.5f))
				{res = 1;}else{res = 2;}
			}
			
			switch(res)
			{
			case 0:
				if(as_1.isPlaying)as_1.Stop();
				if(as_2.isPlaying)as_2.Stop();
				t_au = Random.Range (0.5f, 1.0f);
				break;
			case 1:
				t_au = Random.Range (0.5f,1.5f);
				if(as_2.isPlaying)as_2.Stop();
				if(!as_1.isPlaying)as_1.Play();
				break;
			case 2:
				t_au = Random.Range (0.3f, 0.9f);
				if(as_1.isPlaying)
					as_1.Stop();
				if(!as_2.isPlaying)
					as_2.Play();
				break;
			}
		}
	}
	
	private void RotKontrol()
	{
		// Choices are tried in priority order: lock-out, outside ±Ana.TH, water ahead, collision,
		// attack facing, tree ahead, then wandering or fleeing. Each branch that posts an order
		// starts a lock-out and returns, so one call posts at most one order.
		if(bk)
		{
			bk_c += Time.deltaTime;
			if(bk_c > bk_t)
			{
				bk_c =0;
				bk = false;
			}
			return;
		}
		
		if(mode==1)return;
		
		bool sinir_disi=false,yilan_yakin = false,su_onde = false;
		if(  Mathf.Abs(transform.position.x)> Ana.TH )
		{
			sinir_disi = true;
		}
		if(  Mathf.Abs(transform.position.z)> Ana.TH )
		{
			sinir_disi = true;
		}
		if(sinir_disi)
		{
			// Setting rot_t to 3 delays the next free turn in RotSerbest.
			rot_t = 3;
			int sayac = 0;
			// The int overload gives 10 to 319. The search then steps 30 degrees up to 11 times;
			// if no probe lands inside, the last heading tried is used anyway.
			float aci = Random.Range(10,320);
			// ff is the same Transform, so Rotate turns the animal itself during the search; its
			// heading is put back before the order turns it to the heading found.
			Quaternion ilk_rot = transform.rotation;
			Transform ff = transform;
			ff.Rotate(0,aci,0);
			Vector3 spos = transform.position + ff.TransformDirection(Vector3.forward*LIM_SINIR);
			while((Mathf.Abs(spos.z) > Ana.TH || Mathf.Abs(spos.x) > Ana.TH) && sayac < 11)
			{
				ff.Rotate(0,30,0);
				sayac++;
				spos = transform.position + ff.TransformDirection(Vector3.forward*LIM_SINIR);
			}
			
			float hedef_y = ff.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			// The turn takes 0.9 seconds, and the 2-second lock-out lets it finish before another
			// decision is made.
			RotEmirVerEuler(hedef_y,0.9f);
			bk = true; bk_c = 0; bk_t = 2;
			return;
		}
		
		Vector3 pos = transform.position + transform.TransformDirection(Vector3.forward*LIM_SU);
		// Probes the ground height LIM_SU ahead; below Ana.su_y counts as water.
		float ttt = Ana.TerHLimitsiz(pos.x,pos.z);
		if( ttt < Ana.su_y )
		{
			su_onde=true;
		}
		if(mode_yilana==1 || mode_yilana==2)
		{
			yilan_yakin=true;
		}
		if(saldiri_b){yilan_yakin=false;}
		if(su_onde)
		{
			// Multiplying rot_t stretches the current free-turn interval, so the next free turn
			// comes later.
			rot_t = rot_t * 5f;
			int sayac2 = 0;
			ttt = Random.Range(10,320);
			Quaternion ilk_rot = transform.rotation;
			Transform oo = transform;
			oo.Rotate(0,ttt,0);
			pos = transform.position + oo.TransformDirection(Vector3.forward*LIM_SU);
			ttt = Ana.TerHLimitsiz(pos.x,pos.z);
			// The search asks for 0.1 above su_y, a margin over the test that started it.
			while(ttt < Ana.su_y+0.1f && sayac2 < 11)
			{
				oo.Rotate(0,30,0);
				sayac2++;
				pos = transform.position + oo.TransformDirection(Vector3.forward*LIM_SU);
				ttt = Ana.TerHLimitsiz(pos.x,pos.z);
			}
			  
			float hedef_y = oo.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			RotEmirVerEuler(hedef_y,0.3f);
			bk = true; bk_c = 0; bk_t = 2;
			return;
		}
		
		if(yilan_yakin==false && carpma==true)
		{
			carpma = false;
			// With no threat near, a collision turns the animal 150 to 210 degrees relative to its
			// heading.
			float ccc = Random.Range(150f,210f);
			RotEmirVerSagaSola(ccc,0.3f);
			bk = true; bk_c = 0; bk_t = 1;
			return;
		}
		else if(yilan_yakin==true && carpma==true)
		{
			carpma = false;
			float bas_min, bas_max, bas_a, bas_b, geri_a, geri_b, geri_min, geri_max;
			// The code builds two windows. bas spans 150 degrees set by Ana.aaaaBas's heading;
			// geri runs from heading+100 to heading+260, behind the animal. A random heading is
			// drawn from their overlap, or from geri if they do not overlap. With heading 0, geri
			// is 100 to 260.
			bas_a = transform.rotation.eulerAngles.y + 180 + Ana.Aci180(Ana.aaaaBas.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y - 180) + 75;
			bas_b = bas_a - 150;
			if(bas_b < bas_a){bas_min =bas_b; bas_max =bas_a;}else{bas_min = bas_a; bas_max = bas_b;}
			
			geri_a = transform.rotation.eulerAngles.y + 180+80;
			geri_b = transform.rotation.eulerAngles.y + 20+80;
			if(geri_b < geri_a){geri_min =geri_b; geri_max =geri_a;}else{geri_min = geri_a; geri_max = geri_b;}
			
			float ortak_min = 0;
			if(bas_min < geri_min)
			{ortak_min = (geri_min);}else{ortak_min = (bas_min);}
			
			float ortak_max = 0;
			if(bas_max < geri_max)
			{ortak_max = (bas_max);}else{ortak_max = (geri_max);}
			
			float ac;
			if(ortak_min < ortak_max)
			{
				ac = Random.Range(ortak_min,ortak_max);
			}
			else
			{
				ac = Random.Range(geri_min,geri_max);
			}
			RotEmirVerEuler(ac,0.9f);
			bk = true; bk_c = 0; bk_t = 1;
			return;
		}
		
		// Saldiri updates saldiri_b first, so the test below sees this frame's decision.
		Saldiri();
		if(saldiri_b)
		{
			Vector3 k1 = Ana.yilannokta.transform.position;
			k1 += Ana.yilannokta.transform.TransformDirection(Vector3.forward*0);
			Vector3 k2 = transform.position;
			k2 += transform.TransformDirection(Vector3.forward*0);
			// The animal faces Ana.yilannokta; the zero-length offsets leave both points at the
			// positions.
			Quaternion q = Quaternion.LookRotation(k1-k2);
			RotEmirVerQuad(q,0.4f);
			bk = true; bk_c = 0; bk_t = 0.45f;
			return;
		}
		else if(yilan_yakin==false)
		{
			Vector3 pp1 = transform.position;
			Vector3 fwd1 = transform.TransformDirection(Vector3.forward*1);
			Ray ry = new Ray(pp1,fwd1);
			Debug.DrawRay(pp1, fwd1);
			RaycastHit a;
			if(Physics.Raycast(ry,out a,AGAC_MESAFE))
			{
				// Padding the name lets Substring(0,4) work for names shorter than four
				// characters.
				string isim = a.collider.name + "12345";
				
				if(isim.Substring(0,4)=="agac")
				{
					float sapma_aci = Random.Range(10f,30f);
					RotEmirVerSagaSola(sapma_aci,0.3f);
					bk = true; bk_c = 0; bk_t = 0.35f;
					return;
				}
			}
			
			RotSerbest();
			return;

		}
		else
		{
			Vector3 ileri = transform.position + transform.TransformDirection(Vector3.forward*0.2f);
			// Fleeing: if a 0.2 step forward brings the animal closer to Ana.aaaaBas, it turns to
			// that object's own heading plus an int offset of -75 to 74.
			if(Vector3.Distance(ileri,Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position,Ana.aaaaBas.transform.position))
			{
				float hedef_aci = Ana.aaaaBas.transform.rotation.eulerAngles.y;
				float sapma = Random.Range(-75,75);
				hedef_aci += sapma;
				RotEmirVerEuler(hedef_aci,0.9f);
				bk = true; bk_c = 0; bk_t = 1.2f;
				return;
			}
			RotSerbest();
			return;
		}
	}
	
	private void RotSerbest()
	{
		// Every rot_t seconds the animal posts a turn of roty_genis_min to roty_genis_max degrees.
		// The sign is flipped when Ana.Sans(rot_denge_o) is true, the turn lasts roty_sertlik*10
		// seconds, and a new interval is drawn.
		rot_c+=Time.deltaTime;
		if(rot_c > rot_t)
		{
			rot_c = 0;
			rot_t = Random.Range(rot_min_t,rot_max_t);
			float emir_y;
			float ic_emir_t = roty_sertlik*10;
			float emir_y_temp = Random.Range(roty_genis_min,roty_genis_max);
			if(Ana.Sans(rot_denge_o))
			{emir_y_temp*=-1;}
			emir_y = emir_y_temp;
			
			RotEmirVerSagaSola(emir_y,ic_emir_t);
		}
	}
	/// <summary>
	/// SagaSola takes an angle relative to the current heading. Clearing rot_sureci_b makes Rot
	/// drop any turn in progress and start this one on its next call.
	/// </summary>
	private void RotEmirVerSagaSola(float y,float t)
	{
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180(y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	private void RotEmirVerQuad(Quaternion q,float t)
	{
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180(q.eulerAngles.y-transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	/// <summary>
	/// Takes an absolute heading and converts it to a turn relative to the current heading.
	/// </summary>
	private void RotEmirVerEuler(float y,float t)
	{
		rot_sureci_b = false;
		rot_nihai_y = Ana.Aci180(y-transform.rotation.eulerAngles.y);
		rot_hedef_t = t;
		rot_emir_b = true;
	}
	
	private void Rot()
	{
		if(rot_sureci_b==false && rot_emir_b)
		{
			rot_emir_b = false;
			rot_sureci_b = true;
			rot_top_y = 0;
		}
		if(rot_sureci_b)
		{
			// Example: rot_nihai_y 90 and rot_hedef_t 0.3 at 0.02 seconds per frame give 6 degrees
			// per frame, so the turn takes 15 frames; the last step is cut to what remains.
			rot_dy = (Time.deltaTime*rot_nihai_y)/rot_hedef_t;
			
			float kalan = Mathf.Abs(rot_nihai_y) - Mathf.Abs(rot_top_y);
			if(kalan<Mathf.Abs(rot_dy))
			{
				rot_dy = Mathf.Sign(rot_dy)*kalan;
				rot_sureci_b = false;
			}
			float old_y = transform.rotation.eulerAngles.y;
			// The rotation is rebuilt from Euler angles, keeping x and z.
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,old_y+rot_dy,transform.rotation.eulerAngles.z);
			rot_top_y +=rot_dy;
		}
	}
	
	private void IdleCtrl()
	{
		if(mode==1)
		{
			// When idle, a threat in mode 1 or 2 starts movement at once. Otherwise, every idle_t
			// seconds the animal stays idle when Ana.Sans(idle_o) is true (0.3 in mode 3) and
			// starts moving when it is false.
			if(mode_yilana==1 || mode_yilana==2)
			{
				mode = 2;
			}
			else
			{
				idle_c += Time.deltaTime;
				if(idle_c > idle_t)
				{
					float idle_o_y = idle_o;
					if(mode_yilana==3){idle_o_y = 0.3f;}
					idle_c = 0;
					idle_t = Random.Range(idle_min_t,idle_max_t);
					if(!Ana.Sans(idle_o_y))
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
		
		// While moving, every hiz_t seconds the animal goes back to idle, unless the threat is in
		// mode 1 or 2.
		hiz_c += Time.deltaTime;
		if(hiz_c > hiz_t)
		{
			hiz_c = 0;
			hiz_t = Random.Range(hiz_min_t,hiz_max_t);
			float idle_o_y = idle_o;
			if(mode_yilana==3){idle_o_y = 0.3f;}else if(mode_yilana==1 || mode_yilana==2){return;}
			mode = 1;
			return;
		}
	}
	
	private void MovCtrl()
	{
		// A hit switches to the attack approach until the hit ends.
		if(hit_b)
		{
			mov_mode = 3;
			return;
		}
		mov_mode = 0;
		
		Vector3 pos = transform.position + transform.TransformDirection(Vector3.forward*LIM_SU);
		// If the point LIM_SU ahead is past ±Ana.THLIM, the animal stands; bk_t = 0.1 shortens any
		// running lock-out.
		if(Mathf.Abs(pos.x) > Ana.THLIM || Mathf.Abs(pos.z) > Ana.THLIM )
		{
			mov_mode = 2;
			bk_t = 0.1f;
			return;
		}
		if(mode_yilana==1 && saldiri_b)
		{
			mov_mode = 3;
			return;
		}
		// While any attack is active, no further checks run, so mov_mode stays 0.
		if(Ana.saldiri_var_b){return;}
		if(mode_yilana==1 || mode_yilana==1)
		{
			float mesa1 = Vector3.Distance(Ana.aaaaBas.transform.position,transform.position);
			// The animal stands when the point 13.5 ahead is closer to Ana.aaaaBas than it is now.
			pos = transform.position + transform.TransformDirection(Vector3.forward*LIM_SINIR*1.5f);
			float mesa2 = Vector3.Distance(Ana.aaaaBas.transform.position,pos);
			if(mesa2<mesa1){mov_mode = 2;return;}
		}
		if(yavaslatma_b)
		{
			mov_mode = 1;
			yavaslatma_c+= Time.deltaTime;
			if(yavaslatma_c > 0.5f)
			{
				yavaslatma_b = false;
				yavaslatma_c = 0;
			}
		}
	}
	
	private void Mov()
	{
		// Movement moves the transform directly, at units per second scaled by Time.deltaTime.
		switch(mov_mode)
		{
			case 0:
				Vector3 pos1 = transform.position + transform.TransformDirection(Vector3.forward*hiz*Time.deltaTime);
				transform.position = pos1;
				break;
			case 1:
				Vector3 pos2 = transform.position + transform.TransformDirection(Vector3.forward*hiz_sinirli*Time.deltaTime);
				transform.position = pos2;
				break;
			case 2:
				break;
			case 3:
				float mesa1 = Vector3.Distance(Ana.aaaaBas.transform.position,transform.position);
				float mesa2 = Ana.LIM_SALDIRI_MES;
				// The stop distance works as hysteresis. Moving sets ykn_b, which lowers the
				// distance by 3, so the animal closes 3 units past the point where it started;
				// once it stops, it needs the full distance to start again.
				if(ykn_b)
				{
					mesa2-=3;
				}
				if(mesa1>mesa2)
				{
					// The animal that holds the attack does not advance while Ana.darbe_c is below
					// 0.35.
					if(Ana.saldiri_var_b && Ana.saldiran_go == gameObject && Ana.darbe_c < 0.35f){break;}
					Vector3 pos3 = transform.position + transform.TransformDirection(Vector3.forward*hiz*Time.deltaTime);
					transform.position = pos3;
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
		float ccc = Vector3.Distance(transform.position,Ana.aaaa.transform.position);
		radarnesne rn = new radarnesne();
		// Ana.rn is kept at ten entries. This entry goes in before the first one that is farther
		// from Ana.aaaa, and the one pushed to index 10 is removed, so a list sorted nearest first
		// stays sorted.
		for(int a=0;a<10;a++)
		{
			if( Ana.rn[a].mes > ccc )
			{
				rn.tur = 0;
				rn.mes = ccc;
				rn.pos = transform.position;
				Ana.rn.Insert(a,rn);
				Ana.rn.RemoveAt(10);
				break;
			}
		}
	}

	private void Don()
	{
		// Gravity goes off, velocities are zeroed and the body sleeps, so a frozen animal stays in
		// place.
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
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
		// A very close threat always means attack. Within 0.2*uzak_mesa of Ana.aaaaBas, every
		// saldiri_t seconds (int range, 2 to 4) the animal stops attacking with chance 1-courage
		// or starts with chance courage. No decision is made while another attack is active.
		if(mode_yilana==1)
		{
			saldiri_b = true;
			return;
		}
		if(MesafeLim())
		{
			saldiri_c+= Time.deltaTime;
			if(Ana.saldiri_var_b){return;}
			if(saldiri_c > saldiri_t)
			{
				saldiri_c=0;
				saldiri_t = Random.Range(2,5);
				
				if(saldiri_b)
				{
					float oran = 1-courage;
					if(Ana.Sans(oran))
					{
						saldiri_b = false;
					}
				}
				else
				{
					float oran = courage;
					if(Ana.Sans(oran))
					{
						saldiri_b = true;
					}
				}
			}
		}
		else
		{
			// Outside the range the state resets, with saldiri_t set to 1, so the first decision
			// after coming back in takes 1 second.
			saldiri_b = false;
			saldiri_c = 0;
			saldiri_t = 1;
		}
		
	}
	
	private bool MesafeLim()
	{
		float m = Vector3.Distance(transform.position,Ana.aaaaBas.transform.position);
		float n = Ana.uzak_mesa*0.2f;
		if(m<n)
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
		
		if(!rende.isVisible || mode_yilana==3 || mode_yilana==0)return;
		Vector3 p = transform.position + transform.TransformDirection(Vector3.up*4);
		Vector3 ekran_pos = Ana.play_cam.WorldToViewportPoint(p);
		float h1=0,w1=0;
		float ar_y = Screen.height;
		float ar_x = Screen.width;
		float ar = ar_y / ar_x;
		float k = (9.0f/16.0f) / ar;
		if(ar <= (9.0f/16.0f))
		{
			w1 = 1280*k;
			h1 = 720;
		}
		else
		{
			h1 = 720 * (1 / k);
			w1 = 1280;
		}
		ekran_pos.x *= w1;
		ekran_pos.x -= w1/2;
		ekran_pos.y *= h1;
		ekran_pos.y -= h1/2;
	}
	
	private void Anim()
	{
		// The hit clip an9 plays for 0.7 seconds and overrides every other animation.
		if(hit_b)
		{
			hit_c += Time.deltaTime;
			if(hit_c > 0.7f)
			{
				hit_b = false;
				
			}
			else
			{
				if(!GetComponent<Animation>().IsPlaying(an9))
				{
					GetComponent<Animation>().CrossFade(an9,0.03f);
				}
				return;
			}
		}
		
		if(mode==0)
		{
			if(!GetComponent<Animation>().IsPlaying(an4))
			{
				GetComponent<Animation>().CrossFade(an4,0.03f);
				olu_c = 0;
			}
			else if(GetComponent<Animation>()[an4].normalizedTime > 0.85f)
			{
				// Holding normalizedTime at 0.86 freezes the death pose near its end.
				GetComponent<Animation>()[an4].normalizedTime = 0.86f;
			}
			
			olu_c+=Time.deltaTime;
			// This runs only once, because Exp clears expimp and Update then stops.
			if(olu_c > 3)
			{
				Ana.PuanAdd(100);
				Ana.gorev_c++;
				if(Ana.gorev_c >= Ana.gorev_h)
				{
					Ana.LevelOk();
				}
				Exp();
			}
		}
		else if(mode == 2)
		{
			switch(mov_mode)
			{
			case 0:
				if(!GetComponent<Animation>().IsPlaying(an3))
				{
					// Galloping speed scales with hiz: hiz 7.5 gives about 1.0.
					GetComponent<Animation>()[an3].speed = 0.133f * hiz;
					GetComponent<Animation>().CrossFade(an3,0.05f);
				}
				break;
			case 1:
				if(!GetComponent<Animation>().IsPlaying(an2))
				{
					GetComponent<Animation>().CrossFade(an2,0.05f);
				}
				break;
				case 2://yavaslatarak karsiya don
				if(rot_sureci_b)
				{
					if(!GetComponent<Animation>().IsPlaying(an2))
					{
						GetComponent<Animation>().CrossFade(an2,0.1f);
					}
				}
				else//DUR
				{
					if(!GetComponent<Animation>().IsPlaying(an1))
					{
						GetComponent<Animation>().CrossFade(an1,0.1f);
					}
				}
				break;
				case 3://duz saldiri seti
				// While closing in, the animal gallops instead of attacking.
				if(ykn_b)
				{
					if(!GetComponent<Animation>().IsPlaying(an3))
					{
						GetComponent<Animation>().CrossFade(an3,0.05f);
					}
					break;
				}
				switch(saldiri_anim)
				{
				case 0:
					if(!GetComponent<Animation>().IsPlaying(an6))
					{
						
						// The attack starts only if no attack is active; it claims Ana.saldiran_go
						// and sets the blow timing from anger. Otherwise the clip does not start
						// and the animal waits.
						if(Ana.saldiri_var_b==false)
						{
							Ana.saldiran_go = gameObject;
							Ana.saldiri_var_b = true;
							Ana.darbe_direk_b = true;
							Ana.darbe_c = 0;
							Ana.darbe_t = anger;
							// Case 0 pushes forward with 150; case 1 pushes left and case 2 right.
							Ana.darbe_kuvvet = Vector3.up*0+transform.TransformDirection(Vector3.forward*150);
							GetComponent<Animation>().CrossFade(an6,0.1f);
						}
					}
					else if(GetComponent<Animation>()[an6].normalizedTime > 0.85f)
					{
						GetComponent<Animation>().Stop(an6);
						if(!GetComponent<Animation>().IsPlaying(an1))
						{
							GetComponent<Animation>().CrossFade(an1,0.05f);
						}
						// The int overload gives 0, 1 or 2 for the next clip.
						saldiri_anim = Random.RandomRange(0,3);
					}
					break;
				case 1:
					if(!GetComponent<Animation>().IsPlaying(an7))
					{
						if(Ana.saldiri_var_b==false)
						{
							Ana.saldiran_go = gameObject;
							Ana.saldiri_var_b = true;
							Ana.darbe_direk_b = true;
							Ana.darbe_c = 0;
							Ana.darbe_t = anger;
							Ana.darbe_kuvvet = Vector3.up*0+transform.TransformDirection(Vector3.left*150);
							GetComponent<Animation>().CrossFade(an7,0.1f);
						}
					}
					else if(GetComponent<Animation>()[an7].normalizedTime > 0.85f)
					{
						GetComponent<Animation>().Stop(an7);
						if(!GetComponent<Animation>().IsPlaying(an1))
						{
							GetComponent<Animation>().CrossFade(an1,0.05f);
						}
						saldiri_anim = Random.RandomRange(0,3);
					}
					break;
				case 2:
					if(!GetComponent<Animation>().IsPlaying(an8))
					{
						
						if(Ana.saldiri_var_b==false)
						{
							Ana.saldiran_go = gameObject;
							Ana.saldiri_var_b = true;
							Ana.darbe_direk_b = true;
							Ana.darbe_c = 0;
							Ana.darbe_t = anger;
							Ana.darbe_kuvvet = Vector3.up*0+transform.TransformDirection(Vector3.right*150);
							GetComponent<Animation>().CrossFade(an8,0.1f);
						}
					}
					else if(GetComponent<Animation>()[an8].normalizedTime > 0.85f)
					{
						GetComponent<Animation>().Stop(an8);
						if(!GetComponent<Animation>().IsPlaying(an1))
						{
							GetComponent<Animation>().CrossFade(an1,0.05f);
						}
						saldiri_anim = Random.RandomRange(0,3);
					}
					break;
				}
				break;
				
			}
		}
		else if(mode==1)
		{
			if(rot_sureci_b)
			{
				if(!GetComponent<Animation>().IsPlaying(an2))
				{
					GetComponent<Animation>().CrossFade(an2,0.1f);
				}
				return;
			}
			// Each frame a 30% chance picks eating, otherwise lying, but a pick only takes effect
			// when neither clip is playing.
			if(Ana.Sans(0.3f))
			{
				if(!GetComponent<Animation>().IsPlaying(an0) && !GetComponent<Animation>().IsPlaying(an1))
				{
					GetComponent<Animation>().CrossFade(an1,0.2f);
				}
			}
			else
			{
				if(!GetComponent<Animation>().IsPlaying(an1) && !GetComponent<Animation>().IsPlaying(an0))
				{
					GetComponent<Animation>().CrossFade(an0,0.2f);
				}
			}
		}
	}
	
	private void Duzeltme()
	{
		float angx, angz, lim, p, engel;
		angx = Ana.Aci180(transform.rotation.eulerAngles.x);
		angz = Ana.Aci180(transform.rotation.eulerAngles.z);
		
		lim = 45; p = 1; engel=74;
		// Past 45 degrees the tilt is nudged back 1 degree per frame; past 74 it is also rotated
		// back by 74. For example, x at 80 ends near 5.
		if(angx > lim)
		{transform.Rotate(-p,0,0);}
		if(angx < -lim)
		{transform.Rotate(-(-p/1.0f),0,0);}
		
		if(angx > engel)
		{transform.Rotate(-engel,0,0);}
		if(angx < -engel)
		{transform.Rotate(-(-engel/1.0f),0,0);}
		
		lim = 45; p = 1; engel = 60;
		if(angz > lim)
		{transform.Rotate(0,0,-p);}
		if(angz < -lim)
		{transform.Rotate(0,0,-(-p));}
		
		if(angz > engel)
		{transform.Rotate(0,0,-engel);}
		if(angz < -engel)
		{transform.Rotate(0,0,-(-engel));}
		
		GetComponent<Rigidbody>().angularVelocity*=0.9f;
		// Damps spin and drift each frame.
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x*0.987f,GetComponent<Rigidbody>().velocity.y*0.998f,GetComponent<Rigidbody>().velocity.z*0.987f);
		// While falling, vertical speed grows 1.4 times per frame: -2 becomes -2.8.
		if(GetComponent<Rigidbody>().velocity.y < 0)
		{
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x*0.97f,GetComponent<Rigidbody>().velocity.y*1.4f,GetComponent<Rigidbody>().velocity.z*0.97f);
		}
	}
	
	void OnCollisionEnter (Collision co)
	{
		// Colliders whose names start with 'T' are ignored.
		if(co.collider.name[0] == 'T'){return;}
		// Padding lets Substring(0,4) work for short names.
		string isim = co.collider.name + "12345";
		
		isim = isim.Substring(0,4);
		if(isim=="kaya")
		{
			carpma = true;
		}
		else if(isim=="agac")
		{
			carpma = true;
			carpzip = true;
		}
		
		// isim now has four characters, so taking two stays in range.
		isim = isim.Substring(0,2);
			
		// An "av" prefix, like any rock or tree hit, starts the 0.5-second slow walk.
		if(isim=="av")
		{
			yavaslatma_b = true;
		}
			
		if(carpma)
		{
			yavaslatma_b = true;
		}
	
	}

	#region Trigger
	void OnTriggerEnter (Collider co)
	{
		// Padding lets Substring(0,5) work for short names.
		string op = co.name + "abcde";
		op = op.Substring(0,5);
		if(op=="arrow")
		{
			Vuruldun();
		}
	}
	#endregion Trigger
	
	private void HitFromAAAA(float hitpower)
	{
		Debug.Log("opo");
		if(mode==0){return;}
		// Takes hitpower from eng and scores 10 while the animal is alive. A kill adds 5 to
		// Ana.select_gold; a survivor plays the hit clip.
		eng -= hitpower;
		if(mode!=0)
		{
			Ana.PuanAdd(10);
		}
		if(eng <= 0)
		{
			eng = 0;
			mode = 0;
			Ana.select_gold+=5;
		}
		if(mode!=0)
		{
			hit_b = true;
			hit_c = 0;
		}
	}
	
	public void Vuruldun()
	{
		if(mode==0){return;}
		eng-=1.6f;
		// A hit gives a burst speed of hiz_max+4. Resetting hiz_c restarts the move timer, so the
		// animal keeps running.
		hiz = hiz_max+4;
		hiz_c = 0;
		Ana.PuanAdd((uint)(10+Ana.vurus_puan));
		if(eng <= 0)
		{
			eng = 0;
			mode = 0;
		}
		if(mode!=0)
		{
			hit_b = true;
			hit_c = 0;
		}
	}
	GameObject meco_go;
	private void Meco(GameObject go)
	{
		// Stores the object that Exp and Imp send their messages to.
		meco_go = go;
	}

	private void Exp()
	{
		meco_go.SendMessage("Exp");
		expimp = false;
		gameObject.GetComponent<Animation>().Stop();
		// Parks the animal far above the scene, with its collider and physics stopped, until the
		// next Imp.
		gameObject.transform.position = new Vector3(0,1234567,0);
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		cldr.enabled = false;
		GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().Sleep();
	}
	
	private void Imp(uint renk_zorluk)
	{
		meco_go.SendMessage("Imp");
		// renk_zorluk packs level*1000 + index: 2005 gives level 2, index 5.
		uint level = renk_zorluk / 1000;
		uint index = renk_zorluk % 1000;
		
		eng = 1;
		rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
		cldr.enabled = true;
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		expimp = true;
		carpma = false;
		don_b = false;
		// A fresh animal starts out moving.
		mode = 2;
		hiz_sinirli = 1;
		mov_mode = 0;
		idle_o = 0.8f;
		idle_min_t = 0.5f;
		idle_max_t = 2;
		
		float ham, oran;
		// man_zorluk 0.5 gives carpan 1.0, so each factor's oran is the table value itself, capped
		// at 1.
		float carpan = Ana.man_zorluk + 0.5f;
		
		
		ham = Ana.levs[level].avlar[index].hiz_p;//0 ile 1 arasinda olan zorluk faktorlerini
		oran = carpan * ham;//manzorlugun bu deger ile caprarak etkin zorluk derecesini almak
		if(oran>1){oran=1;}
		
		// Higher difficulty shortens the move interval: oran 0 gives 2.5 to 10 seconds, oran 1 gives
		// 0.5 to 2 seconds.
		hiz_min_t = 0.5f + 2f*(1-oran);
		hiz_max_t = hiz_min_t * 4;
		hiz_t = 1;
		
		ham = Ana.levs[level].avlar[index].hiz_v;
		oran = carpan * ham;
		if(oran>1){oran=1;}
		
		// With oran 0.6 and speedrun 10, hiz_min is (0.4 + 0.42) * 10 = 8.2 and hiz_max is 12.3.
		hiz_min = (0.4f + 0.7f*oran)*Ana.speedrun;
		hiz_max = hiz_min * 1.5f;
		hiz = Ana.speedrun;
		
		
		ham = Ana.levs[level].avlar[index].rot_p;
		oran = carpan * ham;
		if(oran>1){oran=1;}
		
		// oran 1 gives turn intervals of 0.1 to 0.3 seconds; oran 0 gives 1.7 to 5.1 seconds.
		rot_min_t = 0.1f + 1.6f*(1-oran);
		rot_max_t = rot_min_t * 3;
		rot_t = 1;
		
		ham = Ana.levs[level].avlar[index].rot_t;
		oran = carpan * ham;
		if(oran>1){oran=1;}
		
		// RotSerbest multiplies this by 10 for the turn duration, so it ranges from 0.2 seconds
		// (oran 1) to 2 seconds (oran 0).
		roty_sertlik =  0.1f + 1.9f*(1-oran);
		roty_sertlik *= 0.1f;
		
		ham = Ana.levs[level].avlar[index].rot_y;
		oran = carpan * ham;
		if(oran>1){oran=1;}
		
		// Turn width runs from 5 to 20 degrees at oran 0 up to 22 to 88 degrees at oran 1.
		roty_genis_min = 5f + 17f*oran;
		roty_genis_max = roty_genis_min * 4;
		
		ham = Ana.levs[level].avlar[index].rot_o;
		
		// rot_o 0 gives a 0.9 chance of flipping a free turn's sign; rot_o 1 gives 0.1.
		rot_denge_o = 0.1f+0.8f*(1-ham);
		
		
		
		transform.rotation = Quaternion.Euler(Vector3.zero);
		// The starting downward speed of 20 drops the animal onto the ground.
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x,-20,GetComponent<Rigidbody>().velocity.z);
		// ekA 1 gives anger 0.7; ekA 0 gives 2.7.
		anger = 0.7f + (1-Ana.levs[level].avlar[index].ekA)*2f;
		courage = Ana.levs[level].avlar[index].ekB;
		// Mass scales with the object's x scale.
		rb.mass = 2.0f*transform.lossyScale.x;
	}
}
