/*
 * Runs one hunted animal's behaviour each frame, but only while Ana.game_b and expimp are both
 * set. It adds its distance to the shared Ana.rn radar list and freezes its physics after staying
 * off-screen. It keeps itself upright and damps its velocity, then sorts its distance to
 * Ana.yilannokta into mode_yilana. In mode 2 it chooses turns and moves forward. Turns work as a
 * one-slot order: RotKontrol or RotSerbest call a RotEmirVer method, which stores a relative yaw
 * and a duration, and Rot spends that yaw over the following frames. Static Ana fields
 * (saldiri_var_b, saldiran_go, darbe_*) carry attack state between animals. Imp loads stats from
 * Ana.levs, hits lower eng until mode 0, and the death branch of Anim scores and then calls Exp.
 */
using UnityEngine;

public class gazelle_sc : MonoBehaviour {
	//Rotate
	private bool rot_sureci_b=false;
	private bool rot_emir_b=false;
	/// <summary>
	/// rot_nihai_y is the turn's relative yaw in degrees and rot_hedef_t its duration in seconds;
	/// rot_dy is this frame's step and rot_top_y the amount turned so far.
	/// </summary>
	private float rot_nihai_y;
	private float rot_hedef_t;
	private float rot_dy;
	private float rot_top_y;

	/// <summary>
	/// Selects the case in Mov: 0 moves at hiz, 1 moves at hiz_sinirli, 2 stays still, 3 closes in
	/// to Ana.LIM_SALDIRI_MES.
	/// </summary>
	private int mov_mode;

	//Idle
	private float idle_o;
	private float idle_min_t;
	private float idle_max_t;
	private float idle_t;
	private float idle_c;
	//
	private float hiz;
	private float hiz_c;
	private float hiz_t;
	private float hiz_min;
	private float hiz_max;
	private float hiz_min_t;
	private float hiz_max_t;
	private float hiz_sinirli;
	//
	private float rot_t;
	private float rot_c;
	private float rot_min_t;
	private float rot_max_t;
	private float rot_denge_o;
	private float roty_sertlik;
	private float roty_genis_min;
	private float roty_genis_max;
	//
	private Renderer rende;
	public bool expimp=false;
	//
	private float bk_c;
	private float bk_t;
	private bool bk=false;
	public Rigidbody rb;
	public Texture[] tx;
	//
	//
	private Collider cldr;
	//
	private const float LIM_SU=7.0f; 
	private const float LIM_SU_RED=7.0f;
	private const float LIM_SINIR=9.0f;
	private const float AGAC_MESAFE=29.0f;
	//
	private int mode_yilana;
	private Vector3 pos;
	//
	private bool don_b=false;
	private int mode;
	//
	private bool carpma=false;
	//
	private float c_don;
	//
	private bool yavaslatma_b;
	private float yavaslatma_c;
	//
	//
	private bool carpzip=false;
	public bool sleep;
	//
	private AudioSource as_1;
	private AudioSource as_2;
	private float c_au;
	private float t_au;
	//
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
	//
	private bool saldiri_b=false;
	private bool hit_b=false;
	//
	private bool ykn_b=false;
	private float saldiri_c;
	private float saldiri_t;
	private float hit_c;
	private int saldiri_anim;
	//
	private float eng;
	private float anger;
	private float courage;
	private float olu_c=0.0f;
	//
	private GameObject meco_go;
	//
	void Start () {
		// The animal does nothing until Imp hands it a hunt entry and sets expimp, along with the
		// level stats.
		expimp=false;
		rende=this.gameObject.GetComponentInChildren<Renderer>();
		rb=this.gameObject.GetComponent("Rigidbody") as Rigidbody;
		// Imp replaces this mass with 2 × lossyScale.x.
		rb.mass=100.0f;
		cldr=this.gameObject.GetComponentInChildren<Collider>();
		pos=this.transform.position;
		AudioSource[] audios=this.gameObject.GetComponents<AudioSource>();
		// At least two AudioSource components are needed; with fewer, audios[1] throws.
		as_1=audios[0];
		as_2=audios[1];

		an0="Idle01";
		an1="Eating";
		an2="Eating";
		an3="Run With Jump";
		an4="Death";
		an5="Death";
		an6="Jump Attack";
		an7="Jump Attack";
		an8="Jump Attack";
		an9="Hit Back";
		//
		this.GetComponent<Animation>()[an0].speed=0.9f;
		this.GetComponent<Animation>()[an1].speed=0.9f;
		this.GetComponent<Animation>()[an2].speed=0.9f;
		this.GetComponent<Animation>()[an3].speed=1.0f;
		this.GetComponent<Animation>()[an4].speed=0.5f;
		this.GetComponent<Animation>()[an5].speed=0.5f;
		this.GetComponent<Animation>()[an6].speed=1.0f;
		this.GetComponent<Animation>()[an7].speed=1.0f;
		this.GetComponent<Animation>()[an8].speed=1.0f;
		this.GetComponent<Animation>()[an9].speed=0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Ana.game_b==false){
			return;
		}
		if(expimp==false){
			return;
		}
		//
		EngBar();
		//
		Radar();
		//
		if(don_b){
			// Once frozen, the animal stays frozen until it is visible again or dead. Until then
			// Update returns here, so it gets no AI, animation or audio.
			if(rende.isVisible || mode==0){
				DonCoz();
			}else{
				return;
			}
		}else{
			if(rende.isVisible==false&&mode!=0){ 
				// If the animal is within 0.7 above the terrain and has no nearby threat
				// (mode_yilana 0 or 3), c_don jumps to 10. Unless Ana.donma_t is 10 or more, it
				// then freezes this frame. Being higher up resets the counter, so an airborne
				// animal never freezes.
				if(this.transform.position.y-Ana.TerH(this.transform.position.x,this.transform.position.z)<0.7f){
					if(mode_yilana==0 || mode_yilana==3){
						c_don=10f;
					}
				}else{
					c_don=0;
				}
				c_don+=Time.deltaTime;
				if(c_don>Ana.donma_t){
					c_don=0;
					Don();
					return;
				}
			}
		}
		//
		Duzeltme();
		//
		if(mode!=0){
			//
			Yilana();
			//
			IdleCtrl();
			// Turning and moving happen only in mode 2; in mode 1 the animal only runs its idle
			// timers.
			if(mode==2){
				RotKontrol();
				Rot();
				//
				MovCtrl();
				Mov();
				//
				if(carpzip==true){
					// Knock-back after hitting an "agac" collider: a force backward and up, plus a
					// direct shift of 0.5 back and 0.3 up. Setting rot_t to rot_c+0.3 makes
					// RotSerbest's next random turn come 0.3 s later.
					this.GetComponent<Rigidbody>().AddForce(Vector3.up*30.0f+this.transform.TransformDirection(Vector3.back*200.0f));
					this.transform.position+=this.transform.TransformDirection(Vector3.back*0.5f);
					this.transform.position+=this.transform.TransformDirection(Vector3.up*0.3f);
					carpzip=false;
					rot_t=rot_c+0.3f;
				}
			}
		}
		//
		Anim();
		//
		Au();
	}
	//
	private void Yilana(){
		// Distance is measured from a point 0.1 ahead of the animal, not from its pivot.
		Vector3 v=this.transform.position;
		v+=this.transform.TransformDirection(Vector3.forward*0.1f);
		float f=Vector3.Distance(v,Ana.yilannokta.transform.position);
		// Ana.enkuc_mes only ever moves down here, so it holds the smallest distance any animal
		// has reported.
		if(f<Ana.enkuc_mes){
			Ana.enkuc_mes=f;
		}
		if(f<Ana.yakin_mesa){
			// The nearby-prey slot is claimed only while no attack is running. Only the current
			// Ana.saldiran_go clears Ana.yakin_av_var when it moves away.
			if(Ana.saldiri_var_b==false){
				//
				Ana.saldiran_go=this.gameObject;
				Ana.yakin_av_var=true;
			}
		}else{
			if(Ana.saldiran_go==this.gameObject){
				Ana.yakin_av_var=false;
			}
		}
		//
		if(f<Ana.yakin_mesa){
			mode_yilana=1;
			// Setting bk_t to 0 ends any turn lock on the next RotKontrol call, so a close animal
			// re-plans almost at once.
			bk_t=0;
		}else if(f<Ana.kova_mesa){
			mode_yilana=2;
		}else if(f>Ana.uzak_mesa){
			mode_yilana=3;
		}else{
			mode_yilana=0;
		}
	}
	//
	private void Au(){
		// A dead animal stops both sources every frame.
		if(mode==0){
			//
			if(as_1.isPlaying){
				as_1.Stop();
			}
			if(as_2.isPlaying){
				as_2.Stop();
			}
			return;
		}
		as_1.volume=0.9f*Ana.set_sound;
		as_2.volume=0.9f*Ana.set_sound;
		//
		c_au+=Time.deltaTime;
		// Sound is re-chosen every t_au seconds. mode_yilana only decides between silence and
		// sound, because any non-zero choice is then replaced by a coin flip between as_1 and
		// as_2.
		if(c_au>t_au){
			//
			c_au=0f;
			//
			int mode_au=0;
			//
			if(mode_yilana==0){
				mode_au=0;
			}else if(mode_yilana==1){
				mode_au=2;
			}else if(mode_yilana==2){
				mode_au=1;
			}else if(mode_yilana==3){
				mode_au=0;
			}
			//
			if(mode_au!=0){
				if(Ana.Sans(0.5f)){
					mode_au=1;
				}else{
					mode_au=2;
				}
			}
			//
			switch(mode_au){
			case 0://none
				if(as_1.isPlaying){
					as_1.Stop();
				}
				if(as_2.isPlaying){
					as_2.Stop();
				}
				t_au=Random.Range(0.5f,1.0f);
				break;
			case 1://as_1
				t_au=Random.Range(0.5f,1.5f);
				if(as_2.isPlaying){
					as_2.Stop();
				}
				if(as_1.isPlaying==false){
					as_1.Play();
				}
				break;
			case 2://as_2
				t_au=Random.Range(0.3f,0.9f);
				if(as_1.isPlaying){
					as_1.Stop();
				}
				if(as_2.isPlaying==false){
					as_2.Play();
				}
				break;
			}
		}
	}
	//
	private void RotKontrol(){
		// Precedence inside the bounds: a collision with no threat, then a collision under threat,
		// then attack, then threat, then an obstacle ahead, then a free turn. Water ahead
		// overrides all of them, and leaving Ana.TH overrides everything.
		if(bk){
			bk_c+=Time.deltaTime;
			if(bk_c>bk_t){
				bk_c=0f;
				bk=false;
			}
			//
			return;
		}
		if(mode==1){
			return;
		}
		//
		bool sinir_disi=false;
		Vector3 v;
		float f;
		float f1;
		//
		if(Mathf.Abs(this.transform.position.x)>Ana.TH){
			sinir_disi=true;
		}
		if(Mathf.Abs(this.transform.position.z)>Ana.TH){
			sinir_disi=true;
		}
		//
		if(sinir_disi==false){
			//
			bool su_onde=false;
			bool yilan_yakin=false;
			//
			v=this.transform.position+this.transform.TransformDirection(Vector3.forward*LIM_SU);
			f=Ana.TerHLimitsiz(v.x,v.z);
			//
			if(f<Ana.su_y){
				su_onde=true;
			}
			//
			if(mode_yilana==1 || mode_yilana==2){
				yilan_yakin=true;
			}
			//
			if(saldiri_b){
				// An attacking animal skips the flee branches below.
				yilan_yakin=false;
			}
			//
			if(su_onde==false){
				//
				if(yilan_yakin==false && carpma){
					// Collision with no threat: turn 150..210 degrees relative, roughly reversing,
					// within 0.3 s, and lock for 1 s.
					carpma=false;
					//
					f=Random.Range(150f,210f);
					RotEmirVerSagaSola(f,0.3f);
					//
					bk=true;
					bk_c=0f;
					bk_t=1f;
					return;
				}
				if(yilan_yakin==true && carpma){
					carpma=false;
					//
					float bas_min,bas_max,geri_min,geri_max,ortak_min,ortak_max,geri_a,geri_b,bas_a,bas_b;
					v=Ana.aaaaBas.transform.rotation.eulerAngles;
					// f1 is the centre of an arc of ±75 degrees that is intersected with the arc
					// behind the animal (own yaw +100..+260). Example: own yaw 0 and f1 = 200 give
					// arcs 125..275 and 100..260, so the new heading is drawn from 125..260.
					f1=this.transform.rotation.eulerAngles.y+180f+Ana.Aci180(v.y-this.transform.rotation.eulerAngles.y-180f);
					//
					bas_a=f1+75f;
					bas_b=f1-75f;
					//
					if(bas_b<bas_a){
						bas_min=bas_b;
						bas_max=bas_a;
					}else{
						bas_min=bas_a;
						bas_max=bas_b;
					}
					//
					v=this.transform.rotation.eulerAngles;
					f1=v.y;
					//
					geri_a=f1+260f;
					geri_b=f1+100f;
					//
					if(geri_b<geri_a){
						geri_min=geri_b;
						geri_max=geri_a;
					}else{
						geri_min=geri_a;
						geri_max=geri_b;
					}
					//
					if(bas_min<geri_min){
						ortak_min=geri_min;
					}else{
						ortak_min=bas_min;
					}
					//
					if(bas_max<geri_max){
						ortak_max=bas_max;
					}else{
						ortak_max=geri_max;
					}
					//
					if(ortak_min<ortak_max){
						f=Random.Range(ortak_min,ortak_max);
					}else{
						f=Random.Range(geri_min,geri_max);
					}
					//
					RotEmirVerEuler(f,0.9f);
					//
					bk=true;
					bk_c=0f;
					bk_t=1f;
					return;
				}
				//
				Saldiri();
				// When attacking, the animal turns to face Ana.yilannokta within 0.4 s and
				// re-plans after 0.45 s.
				if(saldiri_b){
					//
					Vector3 v1=Ana.yilannokta.transform.position;
					v1+=Ana.yilannokta.transform.TransformDirection(Vector3.forward*0f);
					//
					Vector3 v2=this.transform.position;
					v2+=this.transform.TransformDirection(Vector3.forward*0f);
					//
					Quaternion q=Quaternion.LookRotation(v1-v2);
					//
					RotEmirVerQuad(q,0.4f);
					//
					bk=true;
					bk_c=0f;
					bk_t=0.45f;
					//
					return;
				}
				if(yilan_yakin){
					//
					v=this.transform.position+this.transform.TransformDirection(Vector3.forward*0.2f);
					//
					if(Vector3.Distance(v,Ana.aaaaBas.transform.position)<Vector3.Distance(this.transform.position,Ana.aaaaBas.transform.position)){
						v=Ana.aaaaBas.transform.rotation.eulerAngles;
						f1=v.y;
						//
						float f2=Random.Range(-75,75);
						f1+=f2;
						//
						RotEmirVerEuler(f1,0.9f);
						//
						bk=true;
						bk_c=0f;
						bk_t=1.2f;
						return;
					}
					//
					RotSerbest();
					return;
				}
				//
				Vector3 v4=this.transform.position;
				Vector3 v5=this.transform.TransformDirection(Vector3.forward*1f);
				Ray r=new Ray(v4,v5);
				//
				Debug.DrawRay(v4,v5);
				//
				RaycastHit rh;
				if(Physics.Raycast(r,out rh,AGAC_MESAFE)){
					// The "12345" padding keeps Substring(0,4) from throwing on names shorter than
					// four characters.
					string isim=rh.collider.name+"12345";
					isim=isim.Substring(0,4);
					// For a collider whose name starts with "agac" within 29 units ahead, the
					// animal makes a small 10..30 degree turn and locks for 0.35 s.
					if(isim=="agac"){
						//
						f=Random.Range(10f,30f);
						RotEmirVerSagaSola(f,0.3f);
						//
						bk=true;
						bk_c=0f;
						bk_t=0.35f;
						return;
					}
				}
				//
				RotSerbest();
				return;
			}
			//
			rot_t*=5.0f;
			//
			int i=0;
			f=Random.Range(10,320);
			Quaternion ilk_rot = transform.rotation;
			Transform tra=this.transform;
			// tra is the animal's own transform, so the search rotates the object itself and
			// restores ilk_rot before issuing the order. It tries a random offset (int range
			// 10..319), then adds 30 degrees up to 11 times until the probe point is at least 0.1
			// above Ana.su_y. If none qualifies, the last heading tried is used.
			tra.Rotate(0,f,0);
			//
			v=this.transform.position+tra.TransformDirection(Vector3.forward*LIM_SU);
			f1=Ana.TerHLimitsiz(v.x,v.z);
			while(f1<Ana.su_y+0.1f && i<11){
				tra.Rotate(0,30,0);
				i++;
				v=this.transform.position+tra.TransformDirection(Vector3.forward*LIM_SU);
				f1=Ana.TerHLimitsiz(v.x,v.z);
			}
			//
			float hedef_y = tra.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			RotEmirVerEuler(hedef_y,0.3f);
			bk=true;
			bk_c=0f;
			bk_t=2f;
			return;
		}
		//
		rot_t=3f;
		//
		int i1=0;
		f=Random.Range(10,320);
		Quaternion ilk_rot2 = transform.rotation;
		Transform tra1=this.transform;
		tra1.Rotate(0,f,0);
		//
		v=this.transform.position+tra1.TransformDirection(Vector3.forward*LIM_SINIR);
		while((Mathf.Abs(v.z)>Ana.TH || Mathf.Abs(v.x)>Ana.TH) && i1<11){
			tra1.Rotate(0,30,0);
			i1++;
			v=this.transform.position+tra1.TransformDirection(Vector3.forward*LIM_SINIR);
		}
		//
		float hedef_y2 = tra1.rotation.eulerAngles.y;
		transform.rotation = ilk_rot2;
		RotEmirVerEuler(hedef_y2,0.9f);
		bk=true;
		bk_c=0f;
		bk_t=2f;
	}
	//
	private void RotSerbest(){
		rot_c+=Time.deltaTime;
		// Every rot_t seconds (random between rot_min_t and rot_max_t) the animal turns by
		// roty_genis_min..max degrees, negated when Ana.Sans(rot_denge_o) holds. The duration is
		// roty_sertlik×10, which is 0.1..2 s for the range Imp sets.
		if(rot_c>rot_t){
			rot_c=0f;
			rot_t=Random.Range(rot_min_t,rot_max_t);
			//
			float ry;
			float yertmz=roty_sertlik*10f;
			float ry1=Random.Range(roty_genis_min,roty_genis_max);
			//
			if(Ana.Sans(rot_denge_o)){
				ry1*=-1f;
			}
			ry=ry1;
			//
			RotEmirVerSagaSola(ry,yertmz);
			//
		}
	}
	//
	private void RotEmirVerSagaSola(float y,float t){
		// The three order methods differ only in how they get the relative yaw: directly, from a
		// quaternion's yaw minus the current yaw, or from an absolute yaw. Each clears
		// rot_sureci_b, so a new order replaces a turn in progress.
		rot_sureci_b=false;
		rot_nihai_y=Ana.Aci180(y);
		//
		rot_hedef_t=t;
		rot_emir_b=true;
	}
	private void RotEmirVerQuad(Quaternion q,float t){
		rot_sureci_b=false;
		rot_nihai_y=Ana.Aci180(q.eulerAngles.y-this.transform.rotation.eulerAngles.y);
		//
		rot_hedef_t=t;
		rot_emir_b=true;
	}
	private void RotEmirVerEuler(float y,float t){
		rot_sureci_b=false;
		rot_nihai_y=Ana.Aci180(y-this.transform.rotation.eulerAngles.y);
		//
		rot_hedef_t=t;
		rot_emir_b=true;
	}
	//
	private void Rot(){
		if(rot_sureci_b==false && rot_emir_b){
			rot_emir_b=false;
			rot_sureci_b=true;
			//
			rot_top_y=0f;
		}
		//
		if(rot_sureci_b){
			//
			rot_dy=Time.deltaTime*rot_nihai_y/rot_hedef_t;
			//
			float k=Mathf.Abs(rot_nihai_y)-Mathf.Abs(rot_top_y);
			// The last step is clipped to the exact remainder and ends the turn, so the total
			// never overshoots rot_nihai_y.
			if(k<Mathf.Abs(rot_dy)){
				rot_dy=Mathf.Sign(rot_dy)*k;
				rot_sureci_b=false;
			}
			//
			float ta=this.transform.rotation.eulerAngles.y;
			// Only yaw changes; x and z are kept from the current Euler angles.
			this.transform.rotation=Quaternion.Euler(this.transform.rotation.eulerAngles.x,ta+rot_dy,this.transform.rotation.eulerAngles.z);
			//
			rot_top_y+=rot_dy;
		}
	}
	//
	private void IdleCtrl(){
		//
		if(mode==1){
			// In idle, a threat at level 1 or 2 switches to mode 2 at once. Otherwise the animal
			// returns until idle_t elapses, so the move timer below doesn't advance while it is
			// idle.
			if(mode_yilana==1 || mode_yilana==2){
				mode=2;
			}else{
				//
				idle_c+=Time.deltaTime;
				//
				if(idle_c>idle_t){
					//
					float o=idle_o;
					//
					if(mode_yilana==3){
						o=0.3f;
					}
					//
					idle_c=0f;
					idle_t=Random.Range(idle_min_t,idle_max_t);
					//
					if(Ana.Sans(o)==false){
						mode=2;
					}
				}else{
					return;
				}
			}
		}
		//
		hiz_c+=Time.deltaTime;
		//
		if(hiz_c>hiz_t){
			//
			hiz_c=0f;
			hiz_t=Random.Range(hiz_min_t,hiz_max_t);
			//
			float o=idle_o;
			//
			if(mode_yilana==3){
				o=0.3f;
			}else if(mode_yilana==1 || mode_yilana==2){
				return;
			}
			//
			mode=1;
			return;
		}
	}
	//
	private void MovCtrl(){
		if(hit_b){
			//
			mov_mode=3;
			//
			return;
		}
		//
		mov_mode=0;
		//
		Vector3 v=this.transform.position+this.transform.TransformDirection(Vector3.forward*LIM_SU);
		//
		if(Mathf.Abs(v.x)>Ana.THLIM || Mathf.Abs(v.z)>Ana.THLIM){
			// The point 7 ahead lies beyond ±Ana.THLIM, so the animal stops. bk_t becomes 0.1 so
			// the running turn lock ends soon and RotKontrol can pick a heading back inward.
			mov_mode=2;
			bk_t=0.1f;
			return;
		}
		//
		if(mode_yilana==1 && saldiri_b){
			mov_mode=3;
			return;
		}
		//
		if(Ana.saldiri_var_b){
			return;
		}
		//
		if(mode_yilana==1 || mode_yilana==1){
			//
			float da=Vector3.Distance(Ana.aaaaBas.transform.position,this.transform.position);
			//
			v=this.transform.position+this.transform.TransformDirection(Vector3.forward*13.5f);
			//
			float db=Vector3.Distance(Ana.aaaaBas.transform.position,v);
			//
			if(db<da){
				mov_mode=2;
				return;
			}
		}
		//
		if(yavaslatma_b){
			mov_mode=1;
			//
			yavaslatma_c+=Time.deltaTime;
			if(yavaslatma_c>0.5f){
				yavaslatma_b=false;
				yavaslatma_c=0;
			}
		}
	}
	//
	private void Mov(){
		switch(mov_mode){
		case 0://normal
			//
			Vector3 v=this.transform.position+this.transform.TransformDirection(Vector3.forward*hiz*Time.deltaTime);
			//
			this.transform.position=v;
			break;
		case 1://yavas
			//
			Vector3 v1=this.transform.position+this.transform.TransformDirection(Vector3.forward*hiz_sinirli*Time.deltaTime);
			//
			this.transform.position=v1;
			break;
		case 2://stop
			//
			break;
		case 3:
			//
			float d=Vector3.Distance(Ana.aaaaBas.transform.position,this.transform.position);
			//
			float d1=Ana.LIM_SALDIRI_MES;
			if(ykn_b){
				d1-=3;
			}
			//
			if(d>d1){
				// The current attacker holds still for the first 0.35 s of Ana.darbe_c.
				if(Ana.saldiri_var_b && Ana.saldiran_go==this.gameObject && Ana.darbe_c<0.35f){
					break;
				}
				//
				Vector3 v11=this.transform.position+this.transform.TransformDirection(Vector3.forward*hiz*Time.deltaTime);
				//
				this.transform.position=v11;
				//
				ykn_b=true;
			}else{
				ykn_b=false;
			}
			break;
		}
	}
	//
	private void Radar(){
		//
		float d=Vector3.Distance(this.transform.position,Ana.aaaa.transform.position);
		//
		radarnesne rn=new radarnesne();
		//
		for(int i=0;i<10;i++){
			// The animal inserts itself before the first of the first ten entries with a larger
			// mes, then removes index 10 so the list length stays the same. This needs at least
			// ten entries beforehand.
			if(Ana.rn[i].mes>d){
				rn.tur=0;
				rn.mes=d;
				rn.pos=this.transform.position;
				Ana.rn.Insert(i,rn);
				Ana.rn.RemoveAt(10);
				break;
			}
		}
	}
	//
	private void Don(){
		// Freezing turns off gravity and clears all motion; DonCoz only restores gravity.
		this.gameObject.GetComponent<Rigidbody>().useGravity=false;
		GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().Sleep();
		//
		don_b=true;
	}
	private void DonCoz(){
		this.gameObject.GetComponent<Rigidbody>().useGravity=true;
		//
		don_b=false;
	}
	private void Saldiri(){
		//
		if(mode_yilana==1){
			//
			saldiri_b=true;
			//
			return;
		}
		//
		if(MesafeLim()){
			saldiri_c+=Time.deltaTime;
			//
			if(Ana.saldiri_var_b){
				return;
			}
			if(saldiri_c>saldiri_t){
				//
				saldiri_c=0;
				saldiri_t=Random.Range(2,5);
				//
				if(saldiri_b){
					//
					float d=1-courage;
					//
					if(Ana.Sans(d)){
						saldiri_b=false;
					}
				}else{
					//
					float d=courage;
					//
					if(Ana.Sans(d)){
						saldiri_b=true;
					}
				}
			}
		}else{
			//
			saldiri_b=false;
			saldiri_c=0;
			saldiri_t=1f;
		}
	}
	//
	private bool MesafeLim(){
		float f1=Vector3.Distance(this.transform.position,Ana.aaaaBas.transform.position);
		//
		float f2=Ana.uzak_mesa*0.2f;
		//
		if(f1<f2){
			return true;
		}
		return false;
	}
	private float MesafeKac(){
		float f1=Vector3.Distance(this.transform.position,Ana.aaaaBas.transform.position);
		return f1;
	}
	//
	private void EngBar(){
		if(rende.isVisible==false){
			return;
		}
		//
		if(mode_yilana==3 || mode_yilana==0){
			return;
		}
		//
		Vector3 v=this.transform.position+this.transform.TransformDirection(Vector3.up*4f);
		// Maps a point 4 above the animal into a 1280×720 reference space centred on 0, widened to
		// the screen's aspect. At 2560×1080 the ratio is 0.421875, fark1 is 1.333 and w is about
		// 1706.7, while h stays 720.
		v=Ana.play_cam.WorldToViewportPoint(v);
		//
		float w;
		float h=Screen.height;
		w=Screen.width;
		//
		float ekranorani=h/w;
		//
		float tw=0.5625f;
		float fark1=tw/ekranorani;
		//
		if(ekranorani<=tw){
			w=1280f*fark1;
			h=720f;
		}else{
			h=720f*(1f/fark1);
			w=1280;
		}
		//
		v.x*=w;
		v.x-=w/2f;
		v.y*=h;
		v.y-=h/2f;
	}
	//
	private void Anim(){
		//
		if(hit_b){
			hit_c+=Time.deltaTime;
			if(hit_c>0.7f){
				hit_b=false;
			}else{
				if(this.GetComponent<Animation>().IsPlaying(an9)==false){
					GetComponent<Animation>().CrossFade(an9,0.03f);
				}
				return;
			}
		}
		if(mode==0){//olu
			//
			if(this.GetComponent<Animation>().IsPlaying(an4)==false){
				GetComponent<Animation>().CrossFade(an4,0.03f);
				olu_c=0.0f;
			}else if(GetComponent<Animation>()[an4].normalizedTime>0.85f){
				// Past 85% the death clip is pinned at 0.86, which holds the pose near its end.
				GetComponent<Animation>()[an4].normalizedTime=0.86f;
			}
			//
			olu_c+=Time.deltaTime;
			// Three seconds after the death clip starts, the animal scores 100 and counts toward
			// Ana.gorev_h. Exp then clears expimp, which stops Update, so this runs once.
			if(olu_c>3.0f){
				Ana.PuanAdd(100);
				//
				Ana.gorev_c++;
				if(Ana.gorev_c>=Ana.gorev_h){
					Ana.LevelOk();
				}
				//
				Exp();
			}
		}else if(mode==2){//ilerle
			//
			if(mov_mode==0){//normal
				if(this.GetComponent<Animation>().IsPlaying(an3)==false){
					// Run speed follows movement speed; for example, hiz 7.5 gives about 1.0. It
					// is set only when the clip starts.
					GetComponent<Animation>()[an3].speed=0.133f*hiz;
					GetComponent<Animation>().CrossFade(an3,0.05f);
				}
			}else if(mov_mode==1){//yavas
				if(this.GetComponent<Animation>().IsPlaying(an2)==false){
					GetComponent<Animation>().CrossFade(an2,0.05f);
				}
			}else if(mov_mode==2){//stop
				if(this.rot_sureci_b){
					if(this.GetComponent<Animation>().IsPlaying(an2)==false){
						GetComponent<Animation>().CrossFade(an2,0.1f);
					}
				}else{
					if(this.GetComponent<Animation>().IsPlaying(an1)==false){
						GetComponent<Animation>().CrossFade(an1,0.1f);
					}
				}
			}else if(mov_mode==3){//bekle
				if(ykn_b){
					if(this.GetComponent<Animation>().IsPlaying(an3)==false){
						GetComponent<Animation>().CrossFade(an3,0.05f);
					}
					return;
				}
				//
				switch(saldiri_anim){
				case 0:
					if(this.GetComponent<Animation>().IsPlaying(an6)==false){
						//
						if(Ana.saldiri_var_b==false){
							//
							Vector3 v;
							//
							Ana.saldiran_go=this.gameObject;
							Ana.saldiri_var_b=true;
							Ana.darbe_direk_b=true;
							Ana.darbe_c=0f;
							Ana.darbe_t=anger;
							//
							v=Vector3.up*0+this.transform.TransformDirection(Vector3.forward*150);
							//
							Ana.darbe_kuvvet=v;
							//
							GetComponent<Animation>().CrossFade(an6,0.1f);
						}
					}else if(GetComponent<Animation>()[an6].normalizedTime>0.85f){
						GetComponent<Animation>().Stop(an6);
						if(this.GetComponent<Animation>().IsPlaying(an1)==false){
							GetComponent<Animation>().CrossFade(an1,0.05f);
						}
						saldiri_anim=Random.RandomRange(0,3);
					}
					break;
				case 1:
					if(this.GetComponent<Animation>().IsPlaying(an7)==false){
						//
						if(Ana.saldiri_var_b==false){
							//
							Vector3 v;
							//
							Ana.saldiran_go=this.gameObject;
							Ana.saldiri_var_b=true;
							Ana.darbe_direk_b=true;
							Ana.darbe_c=0f;
							Ana.darbe_t=anger;
							//
							v=Vector3.up*0+this.transform.TransformDirection(Vector3.left*150);
							//
							Ana.darbe_kuvvet=v;
							//
							GetComponent<Animation>().CrossFade(an7,0.1f);
						}
					}else if(GetComponent<Animation>()[an7].normalizedTime>0.85f){
						GetComponent<Animation>().Stop(an7);
						if(this.GetComponent<Animation>().IsPlaying(an1)==false){
							GetComponent<Animation>().CrossFade(an1,0.05f);
						}
						saldiri_anim=Random.RandomRange(0,3);
					}
					break;
				case 2:
					if(this.GetComponent<Animation>().IsPlaying(an8)==false){
						//
						if(Ana.saldiri_var_b==false){
							//
							Vector3 v;
							//
							Ana.saldiran_go=this.gameObject;
							Ana.saldiri_var_b=true;
							Ana.darbe_direk_b=true;
							Ana.darbe_c=0f;
							Ana.darbe_t=anger;
							//
							v=Vector3.up*0+this.transform.TransformDirection(Vector3.right*150);
							//
							Ana.darbe_kuvvet=v;
							//
							GetComponent<Animation>().CrossFade(an8,0.1f);
						}
					}else if(GetComponent<Animation>()[an8].normalizedTime>0.85f){
						GetComponent<Animation>().Stop(an8);
						if(this.GetComponent<Animation>().IsPlaying(an1)==false){
							GetComponent<Animation>().CrossFade(an1,0.05f);
						}
						saldiri_anim=Random.RandomRange(0,3);
					}
					break;
				}
			}
		}else if(mode==1){//idle
			if(rot_sureci_b){
				if(this.GetComponent<Animation>().IsPlaying(an2)==false){
					GetComponent<Animation>().CrossFade(an2,0.1f);
				}
				return;
			}else{
				//
				if(Ana.Sans(0.3f)){
					if(this.GetComponent<Animation>().IsPlaying(an0)==false && this.GetComponent<Animation>().IsPlaying(an1)==false){
						GetComponent<Animation>().CrossFade(an1,0.2f);
					}
				}else{
					if(this.GetComponent<Animation>().IsPlaying(an1)==false && this.GetComponent<Animation>().IsPlaying(an0)==false){
						GetComponent<Animation>().CrossFade(an0,0.2f);
					}
				}
			}
		}
	}
	//
	private void Duzeltme(){
		//

		float af;
		float ab;
		float ac;
		float ad;
		float me;
		//
		af=Ana.Aci180(this.transform.rotation.eulerAngles.x);
		ab=Ana.Aci180(this.transform.rotation.eulerAngles.z);
		//
		ac=45;
		me=1;
		ad=74;
		//
		if(af>ac){
			this.transform.Rotate(0-me,0,0);
		}
		if(af<-ac){
			this.transform.Rotate(0-(-me*1),0,0);
		}
		if(af>ad){
			this.transform.Rotate(0-ad,0,0);
		}
		if(af<-ad){
			this.transform.Rotate(0-(-ad*1),0,0);
		}
		//
		ac=45;
		me=1;
		ad=60;
		//
		if(ab>ac){
			this.transform.Rotate(0,0,0-me);
		}
		if(ab<-ac){
			this.transform.Rotate(0,0,0-(-me*1));
		}
		if(ab>ad){
			this.transform.Rotate(0,0,0-ad);
		}
		if(ab<-ad){
			this.transform.Rotate(0,0,0-(-ad*1));
		}
		//
		GetComponent<Rigidbody>().angularVelocity*=0.9f;
		// Per-frame damping: horizontal ×0.987 and vertical ×0.998. While falling, the vertical
		// speed is also ×1.4 and the horizontal ×0.97, so the animal drops faster.
		GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0.987f,GetComponent<Rigidbody>().velocity.y*0.998f,GetComponent<Rigidbody>().velocity.z*0.987f);
		if(GetComponent<Rigidbody>().velocity.y<0){
			GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0.97f,GetComponent<Rigidbody>().velocity.y*1.4f,GetComponent<Rigidbody>().velocity.z*0.97f);
		}
	}
	//
	void OnCollisionEnter(Collision co){
		//
		if(co.collider.name[0]=='T'){
			return;
		}
		//
		string agac_isim=co.collider.name+"12345";
		char saha=agac_isim[4];
		agac_isim=agac_isim.Substring(0,4);
		if(agac_isim=="kaya"){
			carpma=true;
		}else if(agac_isim=="agac"){
			carpma=true;
			carpzip=true;
		}
		// Colliders whose names start with "av", and any collision that set carpma, trigger the
		// 0.5 s slow-down.
		agac_isim=agac_isim.Substring(0,2);
		if(agac_isim=="av"){
			//
			yavaslatma_b=true;
		}
		if(carpma){
			yavaslatma_b=true;
		}
	}
	//
	void OnTriggerEnter(Collider co){
		string agac_isim=co.name+"abcde";
		// The "abcde" padding keeps Substring(0,5) valid; names starting with "arrow" count as
		// hits.
		agac_isim=agac_isim.Substring(0,5);
		if(agac_isim=="arrow"){
			Vuruldun();
		}
	}
	//
	private void HitFromAAAA(float hitpower){
		Debug.Log("opo");
		// Hits on a dead animal are ignored. Each other hit scores 10, and a killing hit adds 5 to
		// Ana.select_gold.
		if(mode==0){
			return;
		}
		//
		eng-=hitpower;
		//
		if(mode!=0){
			Ana.PuanAdd(10);
		}
		//
		if(eng<=0f){
			eng=0f;
			mode=0;
			Ana.select_gold+=5;
		}
		if(mode!=0){
			hit_b=true;
			hit_c=0f;
		}
	}
	//
	public void Vuruldun(){
		if(mode==0){
			return;
		}
		//
		eng-=1.6f;
		//
		hiz=hiz_max+4;
		hiz_c=0;
		//
		Ana.PuanAdd((uint)(10+Ana.vurus_puan));
		//
		if(eng<=0f){
			eng=0f;
			mode=0;
		}
		if(mode!=0){
			hit_b=true;
			hit_c=0f;
		}
	}
	//
	private void Meco(GameObject go){
		meco_go=go;
	}
	private void Exp(){
		// Tells meco_go, then stops Update and disables the collider, gravity and motion.
		meco_go.SendMessage("Exp");
		//
		expimp=false;
		GetComponent<Animation>().Stop();
		this.gameObject.transform.position=new Vector3(0f,1234567f,0f);
		this.gameObject.GetComponent<Rigidbody>().useGravity=false;
		cldr.enabled=false;
		GetComponent<Rigidbody>().velocity=new Vector3(0f,0f,0f);
		GetComponent<Rigidbody>().angularVelocity=new Vector3(0f,0f,0f);
		//
		GetComponent<Rigidbody>().Sleep();
	}
	//
	private void Imp(uint renk_zorluk){
		meco_go.SendMessage("Imp");
		//
		uint level=renk_zorluk/1000;
		uint index=renk_zorluk%1000;
		eng=1f;
		rende.material.mainTexture=tx[Ana.levs[level].avlar[index].renk];
		cldr.enabled=true;
		this.gameObject.GetComponent<Rigidbody>().useGravity=true;
		expimp=true;
		//
		carpma=false;
		//
		don_b=false;
		//
		//
		mode=2;//0=olu 1=idle 2=ilerle
		//
		hiz_sinirli=1f;
		//
		mov_mode=0;//normal haraket
		//
		idle_o=0.8f;
		idle_min_t=0.5f;
		idle_max_t=2f;
		//
		float ham,oran;
		//
		float carpan=Ana.man_zorluk+0.5f;
		//
		//
		ham=Ana.levs[level].avlar[index].hiz_p;
		oran=carpan*ham;
		if(oran>1f){
			oran=1f;
		}
		hiz_min_t=0.5f+2f*(1-oran);//0.5..2.5
		hiz_max_t=hiz_min_t*4;//2..10
		hiz_t=1f;
		//
		ham=Ana.levs[level].avlar[index].hiz_v;
		oran=carpan*ham;
		if(oran>1f){
			oran=1f;
		}
		hiz_min=(0.4f+0.7f*oran)*Ana.speedrun*2.1f;
		hiz_max=hiz_min*1.5f;
		hiz=Ana.speedrun*2.1f;
		//
		ham=Ana.levs[level].avlar[index].rot_p;
		oran=carpan*ham;
		if(oran>1f){
			oran=1f;
		}
		rot_min_t=0.1f+1.6f*(1-oran);//0.1..1.7
		rot_max_t=rot_min_t*3;//0.3..5
		rot_t=1f;
		//
		ham=Ana.levs[level].avlar[index].rot_t;
		oran=carpan*ham;
		if(oran>1f){
			oran=1f;
		}
		roty_sertlik=0.1f+1.9f*(1-oran);//0.1..2
		roty_sertlik*=0.1f;//0.01..0.2
		//
		//
		ham=Ana.levs[level].avlar[index].rot_y;
		oran=carpan*ham;
		if(oran>1f){
			oran=1f;
		}
		roty_genis_min=5+17*(oran);//5..22
		roty_genis_max=roty_genis_min*4;//20..88
		//
		ham=Ana.levs[level].avlar[index].rot_o;
		// rot_o is not scaled by difficulty: raw 0 gives 0.9 and raw 1 gives 0.1.
		rot_denge_o=0.1f+0.8f*(1-ham);
		//
		this.transform.rotation=Quaternion.Euler(Vector3.zero);
		GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x,-20,GetComponent<Rigidbody>().velocity.z);
		//
		anger=0.7f+(1f-Ana.levs[level].avlar[index].ekA)*2f;
		courage=Ana.levs[level].avlar[index].ekB;
		//
		this.rb.mass=2f*this.transform.lossyScale.x;
	}
}
