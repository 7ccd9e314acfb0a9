/*
 * Runs one enemy animal as a per-frame state machine. Imp spawns it and sets its tuning from a
 * level table. Each Update then runs radar bookkeeping, an off-screen freeze check, tilt and
 * velocity damping, distance classing against Ana.yilannokta, idle and move switching, steering,
 * movement, animation and sound, in that order. Steering is split in two: RotKontrol and
 * RotSerbest only place a turn order through the RotEmirVer methods, and Rot carries it out a few
 * degrees per frame. Static fields of Ana hold state shared with other instances, such as the one
 * active attacker slot and a sorted radar list.
 */
using UnityEngine;

public class boar_sc : MonoBehaviour {
	
	// TURN
		private bool rot_sureci_b;
		/// <summary>
		/// Turn order handshake: a RotEmirVer method sets rot_emir_b, and Rot turns it into
		/// rot_sureci_b, the flag for a turn in progress.
		/// </summary>
		private bool rot_emir_b;
		private float rot_nihai_y;
		private float rot_hedef_t;
		private float rot_dy;
		private float rot_top_y;
		/// <summary>
		/// Movement kind read by Mov and Anim: 0 full speed hiz, 1 slowed to hiz_sinirli, 2
		/// standing, 3 approach and attack.
		/// </summary>
		private int mov_mode;
	
	// IDLE
		private float idle_o;
	
	//	IDLE SUCCESS
		private float idle_min_t;
		private float idle_max_t;
	
	//	IDLE STATE
		private float idle_t;
		private float idle_c;
		
	// SPEED
		private float hiz;
	
	//	SPEED STATE
		private float hiz_c;
		private float hiz_t;
		
	//	SPEED LIMIT
		private float hiz_min;
		private float hiz_max;
	
	//	SPEED PARAMS
		private float hiz_min_t;
		private float hiz_max_t;
		private float hiz_sinirli;
	
	// ROTATION
		private float rot_t;
	
	//	ROT STATE
		private float rot_c;
	
	//	ROT SUCCESS
		private float rot_min_t;
		private float rot_max_t;
	
	//	ROT PARAMS
		private float rot_denge_o;
	
	//	ROT Y-PARAMS
		private float roty_sertlik;
		private float roty_genis_min;
		private float roty_genis_max;



	
	//Materyal
	private Renderer rende;
	
	//Exp
	public bool expimp;
	
	//;--Rotasyon kontrolü için:
	private float bk_c;
	private float bk_t;
	/// <summary>
	/// Turn lock. While it is set, RotKontrol only counts bk_c up to bk_t and issues no new order,
	/// so a chosen turn is not overridden on the next frame.
	/// </summary>
	private bool bk;

	public Rigidbody rb;
	public Texture[] tx;
	private Collider cldr;
	
	//; A+-B+ degeri metre  olan hedef demek.
	private const float LIM_SU = 7f;
	private const float LIM_SU_RED = 7f;
	private const float LIM_SINIR = 9f;
	private const float AGAC_MESAFE = 29f;
	/// <summary>
	/// 0 means between the near band and the far limit; Yilana sets it every frame.
	/// </summary>
	private int mode_yilana; //1-Yakın, 2-Kova, 3-Uzak
	//------------------------------------------------------;Rotasyon
		
	private Vector3 pos;
	private bool don_b; //		Don/donme islemleri
	private int mode;   //      0 = dead, 1 = idle, 2 = move
	private bool carpma; //		Sadece bir defa calistirmak icin kullaniliyor.
	private float c_don;
	private bool yavaslatma_b;
	private float yavaslatma_c;
	private bool carpzip;
	public bool sleep;
	
	
	
	
	//SOUND
		private AudioSource as_1;
		private AudioSource as_2;
		private float c_au;
		private float t_au;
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
	//Saldırı:
	private bool saldiri_b;
	private bool hit_b;
	private bool ykn_b;
	private float saldiri_c;
	private float saldiri_t;
	private float hit_c;
	private int saldiri_anim;

	

		/// <summary>
		/// Energy. Imp sets it to 1, so one arrow hit in Vuruldun, which takes 1.6, kills.
		/// </summary>
		private float eng;
		private float anger;
		private float courage;
		
		private float olu_c;
		
		/// <summary>
		/// Receiver of the Exp and Imp messages; Meco must set it before Imp or Exp runs.
		/// </summary>
		private GameObject meco_go;

	void Meco(GameObject go){
		meco_go=go;
	}
	void Start () {
		expimp=false;
		rende=gameObject.GetComponentInChildren<Renderer> ();
		rb=gameObject.GetComponent("Rigidbody") as Rigidbody;
		rb.mass=100;
		cldr=gameObject.GetComponentInChildren<Collider> ();
		
		pos=transform.position;
		
		// Needs at least two AudioSource components on this object; as_1 and as_2 are switched
		// between by Au.
		AudioSource[] audios = gameObject.GetComponents<AudioSource>();
		as_1 = audios[0];
		as_2 = audios[1];
		
		an0 = "idle1";
		an1 = "idle1";
		an2 = an1;
		an3 = "run";
		an4 = "death";
		an5 = "death";
		an6 = "attack1";
		an7 = "attack1";
		an8 = "attack1";
		an9 = "getHit";
		
		// an1 and an2 name the same clip, as do an4 and an5 and an6 to an8, so the speed set last
		// for a clip is the one that stays; idle1 ends at 0.5.
		GetComponent<Animation>() [an0].speed = 0.9f;
		GetComponent<Animation>() [an1].speed = 0.9f;
		GetComponent<Animation>() [an2].speed = 0.5f;
		GetComponent<Animation>() [an3].speed = 1f;
		GetComponent<Animation>() [an4].speed = 0.5f;
		GetComponent<Animation>() [an5].speed = 0.5f;
		GetComponent<Animation>() [an6].speed = 1f;
		GetComponent<Animation>() [an7].speed = 1f;
		GetComponent<Animation>() [an8].speed = 1f;
		GetComponent<Animation>() [an9].speed = 0.5f;
		
	
	}//Start
	
	void Update () {
		
		//MENU LOOP
		if (!Ana.game_b){return;}
		
		// Nothing runs until Imp has set expimp, and Exp clears it again.
		if (!expimp){return;}
		
		EngBar();		
		Radar();
		//----ACAYIP CEZA ADAMI
		if (don_b){
			// A frozen instance thaws as soon as it is on screen or dead; until then the whole
			// Update is skipped.
			if (rende.isVisible || mode==0){
				DonCoz();
			}else{
				return;
			}
		}else{//coz -
				if (!rende.isVisible&&mode!=0){
					// c_don is the off-screen time before freezing. It resets while the animal is
					// 0.7 m or more above the terrain. Near the ground with mode_yilana 0 or 3 it
					// jumps to 10, so it trips at once whenever Ana.donma_t is below 10. Near the
					// ground in bands 1 or 2 it only grows.
					if (transform.position.y - Ana.TerH(transform.position.x,transform.position.z)<0.7f){
						if (mode_yilana==0 || mode_yilana==3){
							c_don=10;
						}					
					}else{
							c_don=0;
					}
					
					c_don += Time.deltaTime;
					if (c_don>Ana.donma_t){
						c_don=0;
						Don();
						return;
					}
				}//if rende visible
		}//if donuk degilken
		//----ACAYIP CEZA ADAMI
	
		Duzeltme();
		
		// IdleCtrl runs before the mode==2 check, so a switch to moving takes effect in the same
		// frame.
		if (mode!=0){
				Yilana();
				IdleCtrl();

				if (mode==2){
					RotKontrol();
					Rot();
					MovCtrl();
					Mov();	
					// Set by a tree collision: knocks the animal up and back, then sets rot_t just
					// past rot_c so the next free turn is due almost at once.
					if (carpzip){
							GetComponent<Rigidbody>().AddForce(Vector3.up*30+transform.TransformDirection(Vector3.back*200));
							transform.position+=transform.TransformDirection(Vector3.back*0.5f);
							transform.position+=transform.TransformDirection(Vector3.up*0.3f);
							carpzip=false;
							rot_t=rot_c+0.3f;
					}				
				}
		}		
		Anim();
		Au();
		
	}//Update
	
	
	void Yilana() {
		Vector3 a = transform.position;
		a += transform.TransformDirection(Vector3.forward*0.1f);
		float d = Vector3.Distance (a,Ana.yilannokta.transform.position);
		// Ana.enkuc_mes keeps the smallest distance reported by any instance.
		if (d<Ana.enkuc_mes){
			Ana.enkuc_mes=d;
		}
		// Only one instance is recorded in Ana.saldiran_go. It claims the slot only while no
		// attack is active and releases the Ana.yakin_av_var flag only if it still owns it.
		if (d<Ana.yakin_mesa){
			if (!Ana.saldiri_var_b){
				Ana.saldiran_go=gameObject;
				Ana.yakin_av_var=true;
			}	
		}else{
				if (Ana.saldiran_go==gameObject){
						Ana.yakin_av_var=false;
				}
		}
		// Checked nearest first, so a distance under yakin_mesa is band 1 even though it is also
		// under kova_mesa. bk_t=0 ends any running turn lock on the next RotKontrol call.
		if (d<Ana.yakin_mesa){
			mode_yilana=1;//Yakın	
			bk_t=0;
		}else if (d<Ana.kova_mesa){
				mode_yilana=2;//Kova
		}else if (d>Ana.uzak_mesa){
				mode_yilana=3;//Uzak	
		}else{
				mode_yilana=0;	
		}
		
	}
	
	
	
	void Au() {
		// A dead animal is silenced every frame.
		if (mode==0){
			if (as_1.isPlaying){as_1.Stop();}
			if (as_2.isPlaying){as_2.Stop();}
			return;
		}
		
		as_1.volume = 0.9f*Ana.set_sound;
		as_2.volume = 0.9f*Ana.set_sound;
		c_au += Time.deltaTime;
		if (c_au>t_au){
			c_au=0;
			// Bands 0 and 3 give silence. Bands 1 and 2 start as 2 and 1, but that value is then
			// replaced by the coin flip below, so either source may play.
			int anime = 0;
			if (mode_yilana==0){anime=0;}
			else if (mode_yilana==1){anime=2;}
			else if (mode_yilana==2){anime=1;}
			else if (mode_yilana==3){anime=0;}				
			
			if (anime!=0){
				if (Ana.Sans(0.5f)){anime=1;}
				else{anime=2;}
			}
			
			// Case 1 plays as_1 and case 2 plays as_2, each stopping the other; the new t_au sets
			// how long until the next pick.
			switch(anime){
				case 0:
					if (as_1.isPlaying){as_1.Stop();}
					if (as_2.isPlaying){as_2.Stop();}
					t_au=Random.Range(0.5f,1f);
				break;
				case 1:
					t_au=Random.Range(0.5f,1.5f);
					if (as_2.isPlaying){as_2.Stop();}
					if (!as_1.isPlaying){as_1.Play();}
				break;
				case 2:
					t_au=Random.Range(0.3f,0.9f);
					if (as_1.isPlaying){as_1.Stop();}
					if (!as_2.isPlaying){as_2.Play();}
				break;
			}		
		}
	}//Au
	
	
	
	void RotKontrol() {
		// Each return in this method leaves the order already placed, so later rules are only
		// checked once the lock runs out.
		if (bk) {
					bk_c += Time.deltaTime;
					if (bk_c > bk_t) {
						bk_c = 0;
						bk=false;
					}
					return;
		}
		if (mode==1){return;}
		
		
		bool sinir_disi = false;
		bool yilan_yakin = false;
		bool su_onde = false;
		// Ana.TH is the half-width of the allowed square, checked on x and z separately.
		if (Mathf.Abs(transform.position.x)>Ana.TH){sinir_disi=true;}else{}
		if (Mathf.Abs(transform.position.z)>Ana.TH){sinir_disi=true;}else{}
			
		if (sinir_disi){
			//;TURN LIM RULE
			rot_t=3;
			// Starts at a random offset of 10 to 319 degrees and tries up to 11 headings 30
			// degrees apart until the point 9 m ahead is inside the square. a=333 ends the loop;
			// if no heading fits, the last one tried is used.
			int a=0;
			float f=Random.Range(10,320);
			// ta is the boar's own Transform, not a copy. Each Rotate turns the boar itself while
			// it looks for a clear heading; its heading is then put back and the turn is ordered.
			Quaternion ilk_rot = transform.rotation;
			Transform ta=transform;
			ta.Rotate(0,f,0);
			// Each pass rotates the animal itself in steps of 30 degrees.
			while (a<11){
				Vector3 v = transform.position + ta.TransformDirection(Vector3.forward*LIM_SINIR);
				if ((Mathf.Abs(v.z)>Ana.TH) || (Mathf.Abs(v.x)>Ana.TH)){
					ta.Rotate(0,30,0);
					a++;
				}else{
					a=333;
				}
			}
			
			float hedef_y = ta.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			// The target is absolute, turned over 0.9 s and locked for 2 s; rot_t=3 also delays
			// the next free turn.
			RotEmirVerEuler(hedef_y,0.9f);
			bk=true;
			bk_c=0;
			bk_t=2;
			return;
		}
		
		
		//;TURN RULE
		Vector3 t = transform.position + transform.TransformDirection(Vector3.forward*LIM_SU);
		// Probes the terrain 7 m ahead; ground below Ana.su_y counts as water.
		float teren_h = Ana.TerHLimitsiz(t.x,t.z);
		if (teren_h<Ana.su_y){
			su_onde=true;
		}
		if (mode_yilana==1 || mode_yilana==2){yilan_yakin=true;}
		if (saldiri_b){yilan_yakin=false;}
		if (su_onde){
			// Stretches the current free-turn interval fivefold.
			rot_t*=5;
			int a=0;
			float f=Random.Range(10,320);
			Quaternion ilk_rot = transform.rotation;
			Transform ta=transform;
			ta.Rotate(0,f,0);
			while (a<11){
				Vector3 x = transform.position + ta.TransformDirection(Vector3.forward*LIM_SU);
				float su = Ana.TerHLimitsiz(x.x,x.z);
				// The search needs 0.1 above water level, a small margin over the trigger test
				// above.
				if (su < (Ana.su_y+0.1f)){
					ta.Rotate(0,30f,0);
					a++;
				}else{
					a=333;
				}
			}
			float hedef_y = ta.rotation.eulerAngles.y;
			transform.rotation = ilk_rot;
			RotEmirVerEuler(hedef_y,0.3f);
			bk=true;
			bk_c=0;
			bk_t=2;
			return;
		}
				// carpma is set by OnCollisionEnter and consumed here. Without the player near,
				// the animal turns 150 to 210 degrees relative to its heading over 0.3 s.
				if (yilan_yakin==false && carpma){
					carpma=false;
					//Saga-Sola donme emri
					float a = Random.Range(150f,210f);
					RotEmirVerSagaSola(a,0.3f);
					bk=true;
					bk_c=0;
					bk_t=1f;
				}else if(yilan_yakin==true && carpma){
						

						carpma=false;
						//Saga-Sola donme emri
						float a1 = transform.rotation.eulerAngles.y+180+Ana.Aci180(Ana.aaaaBas.transform.rotation.eulerAngles.y-transform.rotation.eulerAngles.y-180)+75;
						// Window A spans a1-150 to a1 around a heading set from the Ana.aaaaBas
						// yaw. Window B spans 100 to 260 degrees from the animal's own yaw, the
						// half behind it.
						float a2 = a1-150;
						
						float minaci; float maxaci;
						
						if (a2<a1){minaci=a2;maxaci=a1;}else{minaci=a1;maxaci=a2;}
						
						float b1 = transform.rotation.eulerAngles.y+260;
						float b2 = transform.rotation.eulerAngles.y+100;
						
						float minaci2; float maxaci2;
						
						if (b2<b1){minaci2=b2;maxaci2=b1;}else{minaci2=b1;maxaci2=b2;}
						
						
						////////////////////////---------------			
						float a;
						float acimin,acimax;
						
						// Intersects the two windows. For example A = 120..270 and B = 100..260
						// give 120..260. If they do not overlap, window B alone is used.
						if (minaci<minaci2){acimin=minaci2;}else{acimin=minaci;}
						if (maxaci<maxaci2){acimax=maxaci;}else{acimax=maxaci2;}
						
						if (acimin<acimax){
							a=Random.Range(acimin,acimax);
						}else{
							a=Random.Range(minaci2,maxaci2);
						}
						
						
						
						
						RotEmirVerEuler(a,0.9f);
						bk=true;
						bk_c=0;
						bk_t=1;
				}else{//Saldırı:
							// Saldiri may set or clear saldiri_b before the branch below reads it.
							Saldiri();
							if (saldiri_b){
									Vector3 va = Ana.yilannokta.transform.position;
									va+= Ana.yilannokta.transform.TransformDirection(Vector3.forward*0f);
									Vector3 vb = transform.position;
									vb+= transform.TransformDirection(Vector3.forward*0f);
									// Faces Ana.yilannokta. The zero-length offsets leave both
									// points unchanged, and the short 0.45 s lock lets the aim
									// refresh often.
									Quaternion q2 = Quaternion.LookRotation (va-vb);
									RotEmirVerQuad(q2,0.4f);
									bk=true;
									bk_c=0;
									bk_t=0.45f;
									return;
							}
							// Player not near: looks 29 m ahead for an obstacle, otherwise
							// wanders.
							if (yilan_yakin==false){
									//Rastgele Yüzünü Değiştir   !!!!!!!!!!!!!!!!!!!!!!!
									Vector3 fPos = transform.position;
									Vector3 downwards = transform.TransformDirection(Vector3.forward*1);
									Ray ray = new Ray(fPos, downwards);
									Debug.DrawRay(fPos, downwards);
									RaycastHit hit;
									  	// THIS HELPED
									  	//https://gamedev.stackexchange.com/questions/82103/using-raycast-to-detect-type-of-gameobject
				  					if (Physics.Raycast(ray, out hit, AGAC_MESAFE)) {
											// The padding keeps Substring(0,4) from throwing on
											// names shorter than four characters. A collider name
											// starting agac makes a small sidestep of 10 to 30
											// degrees.
											string name = hit.collider.name+"12345";
											if (name.Substring(0,4) == "agac"){
												float a=Random.Range(10f,30f);
												RotEmirVerSagaSola(a,0.3f);
												bk=true;
												bk_c=0;
												bk_t=0.35f;
												return;
											}//Agac
										}//if true
									RotSerbest();
									return;
									}else{
										//Rastgele Yüzünü Değiştir   !!!!!!!!!!!!!!!!!!!!!!!
										Vector3 vi = transform.position + transform.TransformDirection(Vector3.forward*0.2f);
										// Only if a 0.2 m step forward gets closer to Ana.aaaaBas
										// does it take that object's yaw plus -75 to 74 degrees;
										// otherwise it wanders.
										if (Vector3.Distance(vi,Ana.aaaaBas.transform.position) < Vector3.Distance(transform.position,Ana.aaaaBas.transform.position)){
											float yb = Ana.aaaaBas.transform.rotation.eulerAngles.y;
											yb+=Random.Range(-75,75);
											RotEmirVerEuler(yb,0.9f);
											bk=true;
											bk_c=0;
											bk_t=1.2f;
											return;
										}
										RotSerbest();
										return;									
									}
			}					
	}//RotKontrol
	
	/// <summary>
	/// Free wandering: when rot_t elapses, picks a new interval from rot_min_t to rot_max_t and a
	/// relative turn of roty_genis_min to roty_genis_max degrees.
	/// </summary>
	void RotSerbest() {
		rot_c+=Time.deltaTime;
		if (rot_c>rot_t){
			rot_c=0;
			rot_t=Random.Range(rot_min_t,rot_max_t);

			float c;
			float f=roty_sertlik*10;
			float r=Random.Range(roty_genis_min,roty_genis_max);
			// The turn goes the other way when Ana.Sans(rot_denge_o) is true; the duration is
			// roty_sertlik*10 seconds.
			if (Ana.Sans(rot_denge_o)){r*=-1;}
			c=r;
			RotEmirVerSagaSola(c,f);
		}
	}
	void RotEmirVerSagaSola(float y, float t) { //t=2 sn'de dönsün 45, y=-15 Saga yarim donus
			// Clearing rot_sureci_b drops any turn in progress, so the next Rot call starts this
			// order from zero. This method takes y as a turn relative to the current heading.
			rot_sureci_b=false;
			rot_nihai_y=Ana.Aci180(y);
			rot_hedef_t=t;
			rot_emir_b=true;
	}
	void RotEmirVerQuad(Quaternion q, float t) { //t=2 sn'de dönsün 45, y=-15 Saga yarim donus
			rot_sureci_b=false;
			// Stores only the yaw difference from the current heading to the quaternion's heading.
			rot_nihai_y=Ana.Aci180(q.eulerAngles.y-transform.rotation.eulerAngles.y);
			rot_hedef_t=t;
			rot_emir_b=true;
	}
	void RotEmirVerEuler(float y, float t) { //t=2 sn'de dönsün 45, y=-15 Saga yarim donus
			rot_sureci_b=false;
			// Takes an absolute yaw and stores the difference from the current yaw.
			rot_nihai_y=Ana.Aci180(y-transform.rotation.eulerAngles.y);
			rot_hedef_t=t;
			rot_emir_b=true;
	}
	


	void Rot() {
		// Starting a turn resets rot_top_y, the yaw applied so far.
		if (!rot_sureci_b && rot_emir_b){
			rot_emir_b=false;
			rot_sureci_b=true;
			rot_top_y=0;
		}
	
		if (rot_sureci_b){
			// Even step per frame: a 60 degree turn over 0.3 s at 0.02 s frames gives 4 degrees a
			// frame and ends after 15 frames.
			rot_dy=Time.deltaTime*rot_nihai_y/rot_hedef_t;//İlgili eksen dönme emri.
			float d = Mathf.Abs(rot_nihai_y) - Mathf.Abs(rot_top_y);//Kalan işlemdir.
			// The last step is clipped to the remaining amount, so the total applied equals
			// rot_nihai_y.
			if (d<Mathf.Abs(rot_dy)){
				rot_dy=Mathf.Sign(rot_dy)*d;
				rot_sureci_b=false;
			}
			float ff = transform.rotation.eulerAngles.y;
			// Only yaw changes; pitch and roll are kept as they are.
			transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x,ff+rot_dy,transform.rotation.eulerAngles.z);
			rot_top_y+=rot_dy;
		}
		
	}
	
	/// <summary>
	/// Switches mode between 1 (idle) and 2 (moving) using two timers: idle_c while idle and hiz_c
	/// while moving.
	/// </summary>
	void IdleCtrl() {
		
		if (mode==1){
			//;Durgon
			if (mode_yilana==1 || mode_yilana==2){
				// The player in band 1 or 2 ends idling at once.
				mode=2;
			}else{
				idle_c+=Time.deltaTime;
				if (idle_c>idle_t){
					float f=idle_o;
					// When the idle time ends, it stays idle while Ana.Sans(f) is true, with f
					// being idle_o or 0.3 in the far band, and starts moving otherwise.
					if (mode_yilana==3){f=0.3f;}
					idle_c=0;
					idle_t=Random.Range(idle_min_t,idle_max_t);
					if (!Ana.Sans(f)){
						mode=2;
						
					}
				}else{
					// Returning here keeps the move timer below from counting while idle.
					return;
				}
			}
		}//if mode==1
		
		//;Duräk
		hiz_c+=Time.deltaTime;
		if (hiz_c>hiz_t){
			hiz_c=0;
			hiz_t=Random.Range(hiz_min_t,hiz_max_t);
			float f=idle_o;
			if (mode_yilana==3){
				f=0.3f;
			}else if (mode_yilana==1 || mode_yilana==2){
				// Band 1 or 2 keeps the animal moving; otherwise the end of a move interval makes
				// it idle.
				return;
			}
			mode=1;
			return;
		}
		
	}
	
	void MovCtrl() {
		// Being hit forces mode 3, whose animation branch is skipped while getHit plays.
		if (hit_b){
				mov_mode=3; //3normal - 0zero
		}else{
				mov_mode=0;
				Vector3 v = transform.position+transform.TransformDirection(Vector3.forward*LIM_SU);
				if (Mathf.Abs(v.x)>Ana.THLIM || Mathf.Abs(v.z)>Ana.THLIM){
					mov_mode=2; //2 -Zero
					// Near the outer limit Ana.THLIM it stands still, and the turn lock is cut to
					// 0.1 s so RotKontrol can turn it soon.
					bk_t = 0.1f;
				}else{
					// Attacking in the near band uses approach mode 3. While another attack is
					// active, mode stays 0 and the slowdown below is skipped.
					if (mode_yilana==1 && saldiri_b){
						mov_mode=3;
						return;
					}else if (Ana.saldiri_var_b){
						return;
					}else if(mode_yilana==1 || mode_yilana==1){
						
						// Stops if a point 13.5 m ahead is closer to Ana.aaaaBas than the animal
						// itself.
						float d1 = Vector3.Distance(Ana.aaaaBas.transform.position , transform.position);
						v = transform.position + transform.TransformDirection(Vector3.forward*13.5f);
						float d2 = Vector3.Distance(Ana.aaaaBas.transform.position,v);
						if (d2<d1){
							mov_mode=2;
							return;
						}
					}
					// A collision slows the animal to hiz_sinirli for 0.5 s.
					if (yavaslatma_b){
						mov_mode=1;
						yavaslatma_c+=Time.deltaTime;
						if (yavaslatma_c>0.5f){yavaslatma_b=false;yavaslatma_c=0;}
					}
				}
		}
	}
	
	void Mov() {
			switch (mov_mode){
				case 0:
						Vector3 vector=transform.position+transform.TransformDirection(Vector3.forward*hiz*Time.deltaTime);
						transform.position=vector;
				break;
				case 1:
						Vector3 vector1=transform.position+transform.TransformDirection(Vector3.forward*hiz_sinirli*Time.deltaTime);
						transform.position=vector1;
				break;
				case 2:
				break;
				case 3:
						//Ana cara ikisinden biri yaklasinca
						float mes = Vector3.Distance(Ana.aaaaBas.transform.position,transform.position);
						// Moves toward the player until within Ana.LIM_SALDIRI_MES. Once moving,
						// ykn_b lowers the stop distance by 3. With a limit of 10, it starts
						// moving beyond 10 and keeps going until 7.
						float tt = Ana.LIM_SALDIRI_MES; //Saldiri yaparken ve darbe esnasinda karakterin sureci
						if (ykn_b){tt-=3;}
						
						if (mes>tt){
							// The active attacker waits until Ana.darbe_c reaches 0.35 before
							// closing in again.
							if (Ana.saldiri_var_b && Ana.saldiran_go==gameObject){
									if (Ana.darbe_c<0.35f){}else{
											vector1=transform.position+transform.TransformDirection(Vector3.forward*hiz*Time.deltaTime);
											transform.position=vector1;
											ykn_b=true;
									}
							}else{
								vector1=transform.position+transform.TransformDirection(Vector3.forward*hiz*Time.deltaTime);
								transform.position=vector1;
								ykn_b=true;
							}//Yavaslatma/Durma islemi
						}else{
							ykn_b=false;
						}
				break;
			}
	}//Mov
	
	//GLOBAL DEGIS
	void Radar() {
		// Keeps Ana.rn sorted by distance with a fixed length, which must be at least 10. The
		// instance is inserted before the first of the first ten entries that is farther away, and
		// the entry pushed to index 10 is dropped. If it is not closer than any of them, nothing
		// changes.
		float mes = Vector3.Distance(transform.position,Ana.aaaa.transform.position);
		radarnesne rnt = new radarnesne ();
		for (int g=0; g<10; g++){
			if (Ana.rn[g].mes>mes){
				rnt.tur=0;
				rnt.mes=mes;
				rnt.pos=transform.position;
				Ana.rn.Insert(g,rnt);
				Ana.rn.RemoveAt(10);
				break;
			}
		}	
	}//Radar
	
	void Don() {
		// Freezing turns off gravity, clears both velocities and puts the body to sleep; DonCoz
		// only turns gravity back on.
		gameObject.GetComponent<Rigidbody>().useGravity=false;
		GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().Sleep();
		don_b=true;
	}
	void DonCoz() {
		gameObject.GetComponent<Rigidbody>().useGravity=true;
		don_b=false;
	}
	
	void Saldiri() {
		//Saldırı yapmak icin onbellek
		if (mode_yilana==1){//Yakın
				// In the near band attack intent is set at once, with no timer or courage roll.
				saldiri_b=true;
				return;
		}
		
		
		
		if (MesafeLim()){
			saldiri_c+=Time.deltaTime;
			// While any attack is active, the decision is held but the timer keeps counting.
			if (Ana.saldiri_var_b){
				//devam ettir
				return;
			}
			if (saldiri_c>saldiri_t){saldiri_c=0;
				// The integer overload gives 2, 3 or 4 seconds until the next roll.
				saldiri_t=Random.Range(2,5);
				// When Ana.Sans returns true, an ongoing attack is dropped with the 1-courage
				// roll, and a new one starts with the courage roll.
				if (saldiri_b){//Eger saldiri true ise babayiginin sanssi sonunu degistirebilir
					float aa = 1f - courage;
					if (Ana.Sans(aa)){
						saldiri_b=false;
					}
					
				}else{
					float a = courage;
					if (Ana.Sans(a)){
						saldiri_b=true;
					}				
				}
			}//if
		}else{
			// Outside the range intent is cleared, and the first roll after re-entering comes
			// after 1 s.
			saldiri_b=false;
			saldiri_c=0;
			saldiri_t=1;
		}
	}//Saldiri
	
	private bool MesafeLim() {
		float d = Vector3.Distance(transform.position,Ana.aaaaBas.transform.position);
		// The range is a fifth of Ana.uzak_mesa: 10 when that is 50.
		float lim = Ana.uzak_mesa*0.2f;

		if (d<lim){
			return true;	
		}else{
			return false;	
		}
	}
	float  MesafeKac() {
		return (Vector3.Distance(transform.position,Ana.aaaaBas.transform.position));
	}
	
	void EngBar() {
		// Skipped when the animal is off screen or in band 0 or 3.
		if (!rende.isVisible || mode_yilana==3 || mode_yilana==0){
			return;
		}
		
		
		Vector3 q = transform.position + transform.TransformDirection(Vector3.up*4);
		Vector3 p = Ana.play_cam.WorldToViewportPoint(q);
		
		float height,width;
		
		float  divx = Screen.height;
		float  divy = Screen.width;
		float divz = divx/divy;
		float dv2 = 9f/16;
		// divz is height over width. A screen at 16:9 or wider keeps height 720 and widens width.
		// A 2400x1080 screen gives divz 0.45, dv3 1.25, width 1600.
		float dv3 = dv2 / divz;

		if (divz <= dv2) {
			width=1280f*dv3;
			height=720;
		}else {
			height=720*(1/dv3);
			width=1280;
		}
		

		
		// Turns the viewport point 4 m above the animal into coordinates centred on the screen
		// within that width and height.
		p.x*=width;
		p.x-=(width/2);
		p.y*=height;
		p.y-=(height/2);
		
	}//EngBar
	
	void Anim() {
		if (hit_b){
			hit_c+=Time.deltaTime;
			// getHit plays for 0.7 s, and the early return blocks every other clip until then.
			if (hit_c>0.7f){hit_b=false; }else{
				if (!GetComponent<Animation>().IsPlaying(an9)){
					GetComponent<Animation>().CrossFade (an9,0.03f);
				}
				return;
			}
		}
		if (mode==0){
			if (!GetComponent<Animation>().IsPlaying(an4)){
				GetComponent<Animation>().CrossFade (an4,0.03f);
				olu_c=0;
			}
			else if (GetComponent<Animation>()[an4].normalizedTime>0.85f){
				// Holds the death pose at 86 percent so the clip does not finish or loop.
				GetComponent<Animation>()[an4].normalizedTime = 0.86f;
			}
			
			olu_c+=Time.deltaTime;
			// Three seconds after the death clip starts, the kill is scored once: Exp clears
			// expimp, so Update stops before this can repeat.
			if (olu_c>3f){
				Ana.PuanAdd(100);
				
				Ana.gorev_c++;
				if (Ana.gorev_c>=Ana.gorev_h){
					//Level tamam
					Ana.LevelOk();	
				}
				
				Exp();
			}
			
		}else if (mode==2){
			if (mov_mode==0){
				//ColliderLook
				if (!GetComponent<Animation>().IsPlaying(an3)){
					// The run clip's speed follows hiz and is only set when the crossfade starts.
					GetComponent<Animation>()[an3].speed=0.133f*hiz;
					GetComponent<Animation>().CrossFade (an3,0.05f);
				}
			}else if (mov_mode==1){
				if (!GetComponent<Animation>().IsPlaying(an2)){
					GetComponent<Animation>().CrossFade (an2,0.05f);
				}
			}else if (mov_mode==2){
				//ZeroLook
								if (rot_sureci_b){
										if (!GetComponent<Animation>().IsPlaying(an2)){
											GetComponent<Animation>().CrossFade (an2,0.1f);
										}
								}else{
									if (!GetComponent<Animation>().IsPlaying(an1)){
										GetComponent<Animation>().CrossFade (an1,0.1f);
									}
								}

			}else if (mov_mode==3){
				//NormalLook
				
				if (ykn_b){
					if (!GetComponent<Animation>().IsPlaying(an3)){		
						GetComponent<Animation>().CrossFade (an3,0.05f);	
					}
				}else{
					// The three variants play the same clip and differ only in the push direction
					// of Ana.darbe_kuvvet: forward, left or right, each with strength 150.
					switch (saldiri_anim){
						case 0:
							if (!GetComponent<Animation>().IsPlaying(an6)){
								// A swing starts only if no other attack is active. Starting it
								// claims the global attacker slot and sets Ana.darbe_t to anger.
								if (!Ana.saldiri_var_b){
									Ana.saldiran_go=gameObject;
									Ana.saldiri_var_b=true;
									Ana.darbe_direk_b=true;
									Ana.darbe_c=0;
									Ana.darbe_t=anger;
									Ana.darbe_kuvvet=Vector3.up*0+transform.TransformDirection(Vector3.forward*150);
									GetComponent<Animation>().CrossFade (an6,0.1f);
								}
							}else if (GetComponent<Animation>()[an6].normalizedTime>0.85f){
								// At 85 percent the swing ends, idle fades in, and the next
								// variant is 0, 1 or 2.
								GetComponent<Animation>().Stop(an6);
								if (!GetComponent<Animation>().IsPlaying(an1)){
									GetComponent<Animation>().CrossFade (an1,0.05f);
								}
								saldiri_anim=Random.RandomRange(0,3);
							}							
						break;
						case 1:
							if (!GetComponent<Animation>().IsPlaying(an7)){
								if (!Ana.saldiri_var_b){
									Ana.saldiran_go=gameObject;
									Ana.saldiri_var_b=true;
									Ana.darbe_direk_b=true;
									Ana.darbe_c=0;
									Ana.darbe_t=anger;
									Ana.darbe_kuvvet=Vector3.up*0+transform.TransformDirection(Vector3.left*150);
									GetComponent<Animation>().CrossFade (an7,0.1f);
								}
							}else if (GetComponent<Animation>()[an7].normalizedTime>0.85f){
								GetComponent<Animation>().Stop(an7);
								if (!GetComponent<Animation>().IsPlaying(an1)){
									GetComponent<Animation>().CrossFade (an1,0.05f);
								}
								saldiri_anim=Random.RandomRange(0,3);
							}							
						break;
						case 2:
							if (!GetComponent<Animation>().IsPlaying(an8)){
								if (!Ana.saldiri_var_b){
									Ana.saldiran_go=gameObject;
									Ana.saldiri_var_b=true;
									Ana.darbe_direk_b=true;
									Ana.darbe_c=0;
									Ana.darbe_t=anger;
									Ana.darbe_kuvvet=Vector3.up*0+transform.TransformDirection(Vector3.right*150);
									GetComponent<Animation>().CrossFade (an8,0.1f);
								}
							}else if (GetComponent<Animation>()[an8].normalizedTime>0.85f){
								GetComponent<Animation>().Stop(an8);
								if (!GetComponent<Animation>().IsPlaying(an1)){
									GetComponent<Animation>().CrossFade (an1,0.05f);
								}
								saldiri_anim=Random.RandomRange(0,3);
							}							
						break;
					}					
				}
		
				
			}
		}else if (mode==1){
					if (rot_sureci_b){
							if (!GetComponent<Animation>().IsPlaying(an2)){
								GetComponent<Animation>().CrossFade (an2,0.1f);
							}
					}else{
						// Both branches only start an idle clip when neither an0 nor an1 is
						// playing.
						if (Ana.Sans(0.3f)){
							if (!GetComponent<Animation>().IsPlaying(an0) && !GetComponent<Animation>().IsPlaying(an1)){
								GetComponent<Animation>().CrossFade (an1,0.2f);
							}
						}else{
							if ((!GetComponent<Animation>().IsPlaying(an1)) &&
							!GetComponent<Animation>().IsPlaying(an0)){
								GetComponent<Animation>().CrossFade (an0,0.2f);
							}						
						}
					}
		}
				
	}//AnimationTutar
	
	void Duzeltme() {
		//; ANGEL LIMIT RULE
		float x =  Ana.Aci180(transform.rotation.eulerAngles.x);
		// Pitch over 45 degrees is nudged back 1 degree a frame, and pitch over 74 gets the full
		// limit taken off. x is read once, so 80 becomes about 80-1-74 = 5. Roll uses 45 and 60
		// the same way.
		float z = Ana.Aci180(transform.rotation.eulerAngles.z);
		float aci = 45;
		float ham = 1; //Default rotasyon emridir.
		float lim = 74; //Ani sekilde "-x" ye donerken max degree.
		
		if (x>aci){
			transform.Rotate(-ham,0,0);
		}if (x<-aci){
			transform.Rotate(-ham/-1f,0,0);
		}if (x>lim){
			transform.Rotate(-lim,0,0);
		}if (x<-lim){
			transform.Rotate(-lim/-1f,0,0);
		}
				
		aci = 45;
		ham = 1; //Default rotasyon emridir.
		lim = 60; //Ani sekilde "-x" ye donerken max degree.
		if (z>aci){
			transform.Rotate(0,0,-ham);
		}if (z<-aci){
			transform.Rotate(0,0,-ham/-1f);
		}if (z>lim){
			transform.Rotate(0,0,-lim);
		}if (z<-lim){
			transform.Rotate(0,0,-lim/-1f);
		}

		
		
		// Per-frame damping: spin loses 10 percent, horizontal speed 1.3 percent and vertical 0.2
		// percent. A falling body instead speeds its fall by 1.4 times while losing 3 percent
		// sideways.
		GetComponent<Rigidbody>().angularVelocity *= 0.9f;
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x*0.987f,
                                                         GetComponent<Rigidbody>().velocity.y*0.998f,
		                                                 GetComponent<Rigidbody>().velocity.z*0.987f);
		if (GetComponent<Rigidbody>().velocity.y<0){
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x*0.97f,
                                                         GetComponent<Rigidbody>().velocity.y*1.4f,
		                                                 GetComponent<Rigidbody>().velocity.z*0.97f);
		}		

	}//Duzeltme
	
	void OnCollisionEnter(Collision co) {
		// Colliders whose names start with T are ignored.
		if (co.collider.name[0]=='T'){return;}
		// The padding lets the index and Substring calls below work on short names.
		string name = co.collider.name+"12345"; //LOD0 degerini aliyor cesitli sekilde
		char tur = name[4];
		name=name.Substring(0,4);
		// Rock (kaya) and tree (agac) hits set carpma for RotKontrol, and only tree hits add the
		// push-back handled in Update.
		if ( name == "kaya"){
			carpma=true;
		}else if( name == "agac"){
			carpma=true;
			carpzip=true;
		}
		
		// Names starting av only slow the animal; every carpma hit slows it as well.
		name=name.Substring(0,2);
		if ( name == "av"){
			yavaslatma_b=true;
		}
		
		if (carpma){
			yavaslatma_b=true;
		}
		
	}//OnCollisionEnter
	
	
	void OnTriggerEnter(Collider co) {
		// A trigger whose name starts with arrow counts as an arrow hit.
		string a = co.name+"abcde";
		a=a.Substring(0,5);
		if (a=="arrow"){
			Vuruldun();
		}
	}
	
	void HitFromAAAA(float hitpower) {
		Debug.Log("opo");
		if (mode==0){return;}
		if (mode==0){return;}
		eng=eng-hitpower;
		// Points are added before the death check, so the killing hit also scores and a kill adds
		// 5 gold.
		if (mode!=0){Ana.PuanAdd(10);}
		if (eng<=0){eng=0;mode=0;Ana.select_gold+=5;}
		if (mode!=0){hit_b=true;hit_c=0; }
	}
	
	public void Vuruldun(){
		if (mode==0){return;}
		eng=eng-1.60f;
		// A hit sets the speed to hiz_max+4 and restarts the move timer, so the animal runs off at
		// once.
		hiz=hiz_max+4;
		hiz_c=0;
		Ana.PuanAdd((uint)(10+Ana.vurus_puan));
		//Grafiksel
		if (eng<=0){eng=0;mode=0;}
		// hit_b is only set on a surviving hit, so a dead animal goes straight to the death clip.
		if (mode!=0){hit_b=true;hit_c=0; }
	}
	
	void Exp() {
		// Clearing expimp stops Update. The body is moved away, its collider and gravity are
		// disabled, and it is put to sleep until Imp runs again.
		meco_go.SendMessage("Exp"); expimp=false;
		GetComponent<Animation>().Stop();
		gameObject.transform.position = new Vector3(0,1234567,0);
		gameObject.GetComponent<Rigidbody>().useGravity=false;
		cldr.enabled=false;
		GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
		GetComponent<Rigidbody>().Sleep(); 
	}
	
	void Imp(uint renk_zorluk) {
		meco_go.SendMessage("Imp");
		// renk_zorluk packs two values. For example, 3012 gives level 3 and index 12. index must
		// stay below 1000 and both must be valid indexes into Ana.levs and avlar.
		uint level = renk_zorluk/1000;
		uint index = renk_zorluk%1000;
		//Renk_zorluk sayisi yabandomuzun zorluk ve renk bilgisi için kullaniliyor
		
		eng=1;
		//Materyal
		rende.material.mainTexture = tx[Ana.levs[level].avlar[index].renk];
		// Re-enables what Exp turned off and resets the flags, so a recycled instance starts
		// moving in mode 2.
		cldr.enabled=true;
		gameObject.GetComponent<Rigidbody>().useGravity=true;
		
		expimp=true;
		carpma=false;	
		don_b=false;	//Don islemi
		mode=2;	//Baslangýc
		hiz_sinirli=1f;

		mov_mode=0;

		idle_o=0.8f;

		//---------IDLE SUCCESS
		idle_min_t=0.5f;
		idle_max_t=2f;
		
		//---INZIBAT SPEED
		float ham,oran;
		// Each level factor oran below is carpan times the table value, capped at 1. A higher oran gives
		// shorter waits and wider turns.
		float carpan = Ana.man_zorluk+0.5f;
		ham = Ana.levs[level].avlar[index].hiz_p; oran=carpan*ham; if (oran>1f){oran=1f;}
		// Example with oran = 0.5: hiz_min_t = 0.5 + (2 - 1) = 1.5 s and hiz_max_t = 6 s. With oran = 1
		// the minimum is 0.5 s.
		hiz_min_t=0.5f+(2f-2f*oran);
		hiz_max_t=hiz_min_t*4;hiz_t=1;	

		ham = Ana.levs[level].avlar[index].hiz_v; oran=carpan*ham; if (oran>1f){oran=1f;}
		// Example with oran = 0.5: hiz_min = 0.75 * speedrun and hiz_max = 1.125 * speedrun. hiz
		// starts at speedrun, so the first run uses that speed.
		hiz_min=(0.4f+0.7f*oran)*Ana.speedrun;
		hiz_max=hiz_min*1.5f;	hiz=Ana.speedrun; //Ilk turu hizli geciriyoruz flagi
		
		//---ROTASAYON SPEED
		ham = Ana.levs[level].avlar[index].rot_p; oran=carpan*ham; if (oran>1f){oran=1f;}
		// Example with oran = 0.5: rot_min_t = 0.1 + 0.8 = 0.9 s and rot_max_t = 2.7 s between free
		// turns.
		rot_min_t=0.1f+(1.6f-1.6f*oran);
		rot_max_t=rot_min_t*3;rot_t=1;

		ham = Ana.levs[level].avlar[index].rot_t; oran=carpan*ham; if (oran>1f){oran=1f;}
		// Example with oran = 0.5: (0.1 + 0.95) * 0.1 = 0.105. RotSerbest multiplies this by 10, so
		// each free turn takes 1.05 s.
		roty_sertlik = 0.1f+(1.9f-1.9f*oran);
		roty_sertlik *= 0.1f;
		ham = Ana.levs[level].avlar[index].rot_y; oran=carpan*ham; if (oran>1f){oran=1f;}
		// Example with oran = 0.5: turns of 13.5 to 54 degrees.
		roty_genis_min = 5+17*oran;
		roty_genis_max = roty_genis_min*4;
		
		// Without carpan or cap: a table value of 0 gives 0.9 and 1 gives 0.1, the chance that a
		// free turn goes the other way.
		ham = Ana.levs[level].avlar[index].rot_o; rot_denge_o = 0.1f+(0.8f-0.8f*ham);

		transform.rotation=Quaternion.Euler(Vector3.zero);
		// Starts each spawn with a downward speed of 20 so it drops to the ground.
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x,
                                                         -20,
                                                         GetComponent<Rigidbody>().velocity.z);
		
		// A table value of 1 gives 0.7 and 0 gives 2.7. anger becomes Ana.darbe_t when a swing
		// starts, and courage is the chance used in Saldiri.
		anger=0.7f + (1f-Ana.levs[level].avlar[index].ekA)*2;
		courage=Ana.levs[level].avlar[index].ekB;
		
		// Mass is twice the x scale, replacing the 100 set in Start.
		rb.mass=2*transform.lossyScale.x;
		
	}
}//boar_sc
