/*
 * Drives one flying creature that turns, climbs and flies forward by moving its transform
 * directly, and falls under physics once it has been hit. Imp loads its speed and turning ranges
 * from Ana.levs and switches it on, and from then on Update runs while both Ana.game_b and expimp
 * are true. Each frame RotKontrol or RotSerbest may store a turn order through one of the
 * RotEmirVer methods, and Rot then carries that order out over several frames. The collision
 * handlers only set the flags carpma, carpzip and yavaslatma_b, which the next Update reads.
 * Vuruldun sets mode to 0, Anim then plays the fall animations and after 5 seconds awards points
 * and calls Exp, which parks the object and stops Update.
 */
using UnityEngine;
using System;

public class crow2_sc : MonoBehaviour {

	/// <summary>
	/// rot_emir_b marks a stored turn order that Rot has not yet picked up; rot_sureci_b is true
	/// while Rot is applying one.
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
	/// rot_nihai_x and rot_nihai_y are the total pitch and yaw offsets in degrees, rot_hedef_t is
	/// how many seconds they are spread over, and rot_top_x and rot_top_y are how much has been
	/// applied so far.
	/// </summary>
	private float rot_nihai_x;
	private float rot_nihai_y;
	private float rot_hedef_t;
	private float rot_dx;
	private float rot_dy;
	private float rot_top_x;
	private float rot_top_y;

	/// <summary>
	/// MovCtrl resets this every frame and Mov reads it: 0 moves at the normal speed, 1 moves at
	/// hiz_sinirli, 2 does not move forward.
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

	/// <summary>
	/// While bk is true, RotKontrol only counts bk_c up to bk_t and gives no new order, so a forced
	/// turn is not overridden at once.
	/// </summary>
	private float bk_c;
	private float bk_t;
	private bool bk;


	public Rigidbody rb;
	public Texture[] tx;
	private Collider cldr;
	Collider ates_col;

	private const float LIM_SU=9f;
	private const float LIM_SU_RED=6f;
	private const float LIM_KARADAN=3f;


	int mode_yilana=0; //0 normal 1 yak 2 kov 3 cok uzak

	Vector3 pos;
	bool don_b=false;
	public int mod;
	public int rot_cy;

	/// <summary>
	/// In the code shown, Imp sets mode to 2 and Vuruldun sets it to 0; any nonzero value counts as
	/// alive.
	/// </summary>
	int mode=0; //0drop 1spawn 2normal 3yavas

	public float c;

	public float rot_i;
	public float rot_iy;
	public bool rot_yon;


	/// <summary>
	/// A collision sets carpma and the next RotKontrol consumes it by ordering a turn back. carpzip
	/// is consumed in Update by a push up and back.
	/// </summary>
	bool carpma=false;
	float c_don;

	/// <summary>
	/// MovCtrl holds mov_mode at 1 for 0.5 seconds of yavaslatma_c and then clears this flag.
	/// </summary>
	bool yavaslatma_b=false;
	float yavaslatma_c;

	Quaternion q;

	Vector3 sonkara_pos;

	float c_x;
	float c_y;
	float c_z;

	float ax;
	float ay;
	float az;
	float vv;


	float px;    						   //asamali hesabi icin
	float py;
	float pz;

	float lx;
	float ly;
	float lz;


	float cl_x;
	float cl_y;
	float cl_z;

	bool carptidon_b=false;
	float t_x;
	float t_y;
	float t_z;

	bool beyaz_b=false;
	float zor_x=0;
	bool carpzip;

	bool denizde;

	AudioSource as_1;
	AudioSource as_2;
	AudioSource as_3;
	float c_au;
	float t_au;

	//extra animasyon ve rotasyonlarla
	float rotself_c;
	float rotself_t;
	float rotself_z;
	float rotself_dz;

	public float rot_hiz;//units degree per second
	public float animmovehiz;

	float c_dead;
	/// <summary>
	/// Counts seconds since death in unscaled time, so the 5-second removal in Anim goes on
	/// whatever Time.timeScale is.
	/// </summary>
	float olu_c;

	string an0;
	string an1;
	string an2;
	string an3;
	string an4;

	ParticleSystem alev_ps;
	ParticleSystem patla_ps;

	// Use this for initialization
	void Start () {



		// Update stays idle until Imp sets expimp to true.
		expimp=false;
		rende=gameObject.GetComponentInChildren<Renderer>();

		rb=gameObject.GetComponent("Rigidbody") as Rigidbody;
		rb.mass=10;
		cldr=gameObject.GetComponentInChildren<Collider>();
		pos=transform.position;


		denizde=false;

		an0="inAirDeathGoToFall";
		an1="fly";
		an2=an1;
		an3="groundedDeath";
		an4="glide";
	

		// Needs at least two ParticleSystems among the children; the first one found is used as
		// alev_ps and the second as patla_ps.
		ParticleSystem[] pss=gameObject.GetComponentsInChildren<ParticleSystem>();
		alev_ps=pss[0];
		patla_ps=pss[1];

		// Needs at least two AudioSources on this object, which Au plays alternately.
		AudioSource[] audios=gameObject.GetComponents<AudioSource>();
		as_1=audios[0];
		as_2=audios[1];
		

	}
	
	// Update is called once per frame
	void Update () {

		if(Ana.game_b==false){return;}
		if(expimp==false){return;} //hareket varyasyonu haricindeki update fonk durdurur //exp sirayönn eliminate

		// Radar runs before the freeze checks, so a frozen creature still updates the shared
		// distance records.
		Radar();

		//donme
		if(don_b){

		if(rende.isVisible){  //kameraya giriyor ise donmeyi coz
			DonCoz();}

		// A living creature that is frozen does nothing more this frame, even if it was just
		// unfrozen above. A dead one is always unfrozen so it can keep falling.
		if(mode!=0)return;

		DonCoz(); //droparken donmeyi coz

		}else{
			//uzaktaysa donme olasi
			if(mode!=0){
				if(rende.isVisible==false){
					float don_provisi=0;

					// mode_yilana still holds last frame's value here, because Yilana runs later.
					// With a delay of 0 for modes 0 and 3, the first frame spent off screen with a
					// positive deltaTime freezes the creature.
					if(mode_yilana==0 || mode_yilana==3)don_provisi=0;
					else if(mode_yilana==1)don_provisi=5;                    //kanca icin donme provisi 5 sn
					else don_provisi=Ana.donma2_t;
					
					c_don+=Time.deltaTime;
					if(c_don>don_provisi){
						c_don=0;
						Don();
						return;}


					}
			}	
		}
			


		//normal surec
		if(mode!=0){
							
					
			// Yilana runs before the mode 2 block because Mov, Anim and Au all read mode_yilana.
			Yilana();

			if(mode==2){  //nornmal  0drop 1spawn 2normal 3yavas

				RotKontrol();
				Rot();
				RotSelf();
		
				
				// Every hiz_t seconds the cruising speed and the next interval are drawn again
				// from the ranges Imp set.
				hiz_c+=Time.deltaTime;
				if(hiz_c>hiz_t){
					hiz_c=0;
					hiz_t=UnityEngine.Random.Range(hiz_min_t, hiz_max_t);
					hiz=UnityEngine.Random.Range(hiz_min, hiz_max);

				}
			


				//yavaslama bitince asagidakiler sekil aliyor
		MovCtrl();
		Mov();

				// After this push, setting rot_t to rot_c+0.3 makes RotSerbest give a new random
				// turn about 0.3 seconds later, unless a lockout from RotKontrol is still running.
				if(carpzip){
					GetComponent<Rigidbody>().AddForce(Vector3.up*80+transform.TransformDirection(Vector3.back*10));
					transform.position+=transform.TransformDirection(Vector3.back*0.5f);
					transform.position+=transform.TransformDirection(Vector3.up*0.5f);
					carpzip=false;
					rot_t=rot_c+0.3f;
				}

		}
		}


		// Anim runs for dead creatures too, because it handles the fall and the removal.
		Anim();


		//þahýs ne olursa olsun z'yi 35 dereceye kadar
		if(Ana.Aci180(transform.rotation.eulerAngles.z)>35){
			transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 35);
		}
		else if(Ana.Aci180(transform.rotation.eulerAngles.z)<-35){
			transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -35);
		}


		// A living creature is moved only through its transform, so all physics velocity is
		// cleared each frame. A dead one keeps only downward vertical velocity, so it falls
		// straight and never bounces up.
		if(mode!=0){  //fizik dondurmasi ve cekisme dondurmasi icin
			GetComponent<Rigidbody>().velocity*=0;
			GetComponent<Rigidbody>().angularVelocity=Vector3.zero;
		}
		else if(GetComponent<Rigidbody>().velocity.y>0){  //havadaki kusin asagi carpmasi icin
			GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0, 0, GetComponent<Rigidbody>().velocity.z*0);
		}else{
			GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z*0);GetComponent<Rigidbody>().angularVelocity=Vector3.zero;}

		Au();
	}

	void Radar(){  //enkucuk mesafe

	// Ana.enkuc_mes is only ever lowered here, so it holds the smallest distance reported by any
	// caller.
	float m=Vector3.Distance(transform.position,Ana.aaaa.transform.position);   //donme engelleme icin
		if(m<Ana.enkuc_mes)Ana.enkuc_mes=m;

	   radarnesne rn=new radarnesne();
		// Ana.rn is treated as 10 entries kept in rising order of mes. For example, with distances
		// 2, 5 and 9 and m equal to 4, the new entry goes in at index 1 and RemoveAt(10) drops the
		// entry pushed past the end. A fresh entry is added every frame the creature is closer
		// than some stored one.
		for(int i=0;i<10;i++){

				if(Ana.rn[i].mes>m){

				rn.tur=1;
				rn.mes=m;
				rn.pos=transform.position;
				Ana.rn.Insert(i,rn);
				Ana.rn.RemoveAt(10);
				break;}
		}
}

	
	void Yilana(){
	
		float mes=Vector3.Distance(transform.position,Ana.aaaaBas.transform.position);

		// The checks run in this order, so with yakin smaller than kova a distance below yakin
		// gives 1, a distance below kova gives 2, a distance above uzak gives 3, and anything else
		// gives 0.
		if(mes<Ana.yakin_mesa){mode_yilana=1;}//kanca
		else if(mes<Ana.kova_mesa){mode_yilana=2;}//kovala
		else if(mes>Ana.uzak_mesa){mode_yilana=3;}//serbest
		else{mode_yilana=0;}//normal
	}


	void RotKontrol(){
		if(bk){
			bk_c+=Time.deltaTime;
			if(bk_c>bk_t){
				bk_c=0;
				bk=false;
			}
			return;
		}//geri tepiyor ise cik


		// The allowed height band follows the terrain under the creature, and its floor is never
		// lower than one unit above Ana.su_y.
		y_min=Ana.TerH(transform.position.x,transform.position.z)+Ana.kus_min_y;
		y_max=Ana.TerH(transform.position.x,transform.position.z)+Ana.kus_max_y;
		if(y_min<Ana.su_y+1)y_min=Ana.su_y+1;

		
		// Below the band it orders a negative pitch, which in Unity's convention lifts the nose,
		// and it snaps the height up to y_min at once. Above the band it orders a positive pitch
		// without snapping.
		if(transform.position.y<y_min){
			float a = UnityEngine.Random.Range(-rot_genis_max,-rot_genis_min);
			RotEmirVerEuler(a,transform.rotation.eulerAngles.y,0.4f);

			bk=true;
			bk_c=0;
			bk_t=0.5f;

			transform.position=new Vector3(transform.position.x,y_min,transform.position.z);
			return;}//asagi gidiyorsa
		if(transform.position.y>y_max){float a = UnityEngine.Random.Range(rot_genis_min,rot_genis_max);
			RotEmirVerEuler(a,transform.rotation.eulerAngles.y,0.4f);
			bk=true;
			bk_c=0;
			bk_t=0.5f;
return;}//yukari gidiyorsa


		// RotEmirVerSagaSolaYukariAsagi takes offsets relative to the current heading, so a yaw of
		// 120 to 240 degrees turns the creature roughly around within 0.2 seconds.
		if(carpma){
			carpma=false;
				
			float a=UnityEngine.Random.Range(-30,30);
			float y = UnityEngine.Random.Range(120,240);
			RotEmirVerSagaSolaYukariAsagi(a,y,0.2f);

			bk=true;
			bk_c=0;
			bk_t=0.3f;



		}else{

			//kenardaysa tepiyor

			if(	transform.position.x<-Ana.TH ||
				transform.position.z<-Ana.TH ||
				transform.position.x> Ana.TH ||
				transform.position.z> Ana.TH  )
			{
				// Leaving the square of side 2 times Ana.TH forces the same turn-around, with a
				// 0.3-second lockout.
				float a=UnityEngine.Random.Range(-30,30);
				float y = UnityEngine.Random.Range(120,240);
				RotEmirVerSagaSolaYukariAsagi(a,y,0.2f);

				bk=true;
				bk_c=0;
				bk_t=0.3f;
				return;  

			}


			//yilanin yanindan geciyorsa yana tepme
			if(mode_yilana==1){

				// If a point 0.1 units ahead is closer to Ana.aaaaBas, the creature is heading
				// toward it. It is then given an absolute yaw within 75 degrees of that object's
				// yaw and a level pitch.
				Vector3 ileri=transform.position+transform.TransformDirection(Vector3.forward*0.1f);
				if( Vector3.Distance(ileri,Ana.aaaaBas.transform.position)<Vector3.Distance(transform.position,Ana.aaaaBas.transform.position))
				{
					float a=Ana.aaaaBas.transform.rotation.eulerAngles.y;
					float rr = UnityEngine.Random.Range(-75,75); 
					a+=rr;
					RotEmirVerEuler(0,a,0.1f);

					bk=true;
					bk_c=0;
					bk_t=0.2f;

				}else{RotSerbest();}
			}else{

				RotSerbest();
			}

		}
	}

	void RotSerbest(){
		bool hizli=false;
		rot_c+=Time.deltaTime;
		// Beyond Ana.THLIM the interval is forced to 0.5 seconds, so new random turns come often
		// near the edge.
		if(transform.position.x<-Ana.THLIM ||
			transform.position.z<-Ana.THLIM ||
			transform.position.x> Ana.THLIM ||
			transform.position.z> Ana.THLIM  )//biraz kenara yakindaysak hizli bir sekilde tekrar tepme
		{hizli=true;
			rot_t=0.5f;
		}

		if(rot_c>rot_t){
		    rot_c=0;
			
			rot_t=UnityEngine.Random.Range(rot_min_t, rot_max_t); 

			
			// Imp stores roty_sertlik already scaled by 0.1, so this duration is 0.1 plus 1.9
			// times (1 minus oran) seconds: 0.1 s at oran 1 and 2 s at oran 0.
			float x0=roty_sertlik*10;

			float xm=UnityEngine.Random.Range(roty_genis_min, roty_genis_max);
			if(Ana.Sans(rot_denge_o))xm*=-1;
			float x = xm;

			float m =UnityEngine.Random.Range(rot_genis_min, rot_genis_max);
			if(Ana.Sans(0.5f))m*=-1;

			
			float y = m; 

			// The roty_genis range goes into yaw and the rot_genis range into pitch. The yaw sign
			// flips when Ana.Sans(rot_denge_o) is true, and the pitch sign when Ana.Sans(0.5f) is
			// true.
			RotEmirVerSagaSolaYukariAsagi(y,x,x0);}
	}

	/// <summary>
	/// Stores relative offsets and clears the applied totals. A newer order replaces any order not
	/// yet finished.
	/// </summary>
	void RotEmirVerSagaSolaYukariAsagi(float x, float y, float t){
		rot_sureci_b=false;
		rot_nihai_x=x;
		rot_nihai_y=y;
		rot_hedef_t=t;
		rot_emir_b=true;
		
		rot_top_x=0;
		rot_top_y=0;

	}


	/// <summary>
	/// Turns an absolute target into offsets from the current Euler angles through Ana.Aci180. Roll
	/// is never part of an order.
	/// </summary>
	void RotEmirVerQuad(Quaternion q,float t){   // target
		rot_sureci_b=false;
		rot_nihai_x=Ana.Aci180(q.eulerAngles.x-transform.rotation.eulerAngles.x);
		rot_nihai_y=Ana.Aci180(q.eulerAngles.y-transform.rotation.eulerAngles.y);
		rot_hedef_t=t;
		rot_emir_b=true;
	}
	
	void RotEmirVerEuler(float x,float y,float t){
		rot_sureci_b=false;
		rot_nihai_x=Ana.Aci180(x-transform.rotation.eulerAngles.x);
		rot_nihai_y=Ana.Aci180(y-transform.rotation.eulerAngles.y);
		rot_hedef_t=t;
		rot_emir_b=true;
	}

	void RotSelf(){    //direkt donme ile //emir vermedigim

		// Every 1 to 6 whole seconds it picks a roll step of 0.05 to 0.75 degrees per frame and a
		// roll target of 0 to 14 degrees, and flips both signs together half the time.
		rotself_c+=Time.deltaTime;
	if(rotself_c>rotself_t){
		rotself_c=0;
		rotself_t=UnityEngine.Random.Range(1,7);
		rotself_dz=UnityEngine.Random.Range(0.05f,0.75f);
		rotself_z=UnityEngine.Random.Range(0,15);
		if(Ana.Sans(0.5f)){rotself_dz*=-1;rotself_z*=-1;}
	}


	// The roll moves by rotself_dz each frame until it passes rotself_z. For example, with a step
	// of 0.3 and a target of 10 it rolls 0.3 degrees per frame until the roll goes over 10.
	if(rotself_dz<0){
		if(Ana.Aci180(transform.rotation.eulerAngles.z)>rotself_z)transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z+rotself_dz);
	}else{
		if(Ana.Aci180(transform.rotation.eulerAngles.z)<rotself_z)transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z+rotself_dz);

	}
	}



	void Rot(){
		// The order is latched once, so a new order placed while a turn is running takes effect on
		// the next frame.
		if(rot_sureci_b==false && rot_emir_b==true){
			rot_emir_b=false;  //bir kere alsin her framede degil
			rot_sureci_b=true;
			rot_top_x=0;
			rot_top_y=0;
		}
		if(rot_sureci_b){
		   // The step is the share of the total for this frame. For example, a yaw of 180 over 0.2
		   // s with a deltaTime of 0.02 gives 18 degrees per frame for 10 frames.
		   rot_dx=Time.deltaTime*rot_nihai_x/rot_hedef_t;
		   rot_dy=Time.deltaTime*rot_nihai_y/rot_hedef_t;

			// The last step is clipped to what is left. Whichever axis finishes first ends the
			// whole order.
			float re=Mathf.Abs(rot_nihai_x)-Mathf.Abs(rot_top_x);
			if((re)<Mathf.Abs(rot_dx)){rot_dx=Mathf.Sign(rot_dx)*(re);rot_sureci_b=false;} // kalan roty axisten küçükse üstlenmesin
			re=Mathf.Abs(rot_nihai_y)-Mathf.Abs(rot_top_y);
			if((re)<Mathf.Abs(rot_dy)){rot_dy=Mathf.Sign(rot_dy)*(re);rot_sureci_b=false;}

			float ax=transform.rotation.eulerAngles.x;
			float ay=transform.rotation.eulerAngles.y;


			transform.rotation=Quaternion.Euler(ax+rot_dx, ay+rot_dy, transform.rotation.eulerAngles.z);


			rot_top_x+=rot_dx;
			rot_top_y+=rot_dy;
		}
	}


	void MovCtrl(){//else enerjiden dolayi yavaslat
		mov_mode=0;


		// Beyond Ana.THLIMB the creature stops moving forward and is pulled 1 percent toward the
		// origin each frame, for example from x = 100 to x = 99.
		if(	transform.position.x<-Ana.THLIMB ||
			transform.position.z<-Ana.THLIMB ||
			transform.position.x> Ana.THLIMB ||
			transform.position.z> Ana.THLIMB  )   
			{//kenario
			mov_mode=2; 

			transform.position=new Vector3(transform.position.x*0.99f,transform.position.y,transform.position.z*0.99f);
			return;}  //kenar kontrolu yavaslatiyoruz ezme
		   
			if(yavaslatma_b){
				mov_mode=1;
				yavaslatma_c+=Time.deltaTime;
				if(yavaslatma_c>0.5f){ //fren
					yavaslatma_b=false;  //fren kullandi fren bitti
					yavaslatma_c=0;
				}
			}
									

	}

	void Mov(){

		switch(mov_mode){

		   case 0: 

			float hiz_ctrl=hiz*1;
			// While chasing or while Ana.ates_kacismasi_b is true, the random speed is ignored and
			// 1.1 times Ana.speedrun is used.
			if(mode_yilana==1 || mode_yilana==2 || Ana.ates_kacismasi_b)hiz_ctrl=Ana.speedrun*1.1f;


			Vector3 xz=transform.position+transform.TransformDirection(Vector3.forward*hiz_ctrl*Time.deltaTime);
			transform.position=xz;
			break;

			case 1: 
			Vector3 ileri=transform.position+transform.TransformDirection(Vector3.forward*hiz_sinirli*Time.deltaTime);
			transform.position=ileri;
			break;
			
			case 2: 
			break;
		}

	}

	void Don(){


		// Freezing removes gravity and motion. DonCoz only turns gravity back on, because the
		// velocity is already zero.
		gameObject.GetComponent<Rigidbody>().useGravity=false;
		GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().Sleep();
		don_b=true;
	}

	void DonCoz(){
		gameObject.GetComponent<Rigidbody>().useGravity=true;
		don_b=false;

	}



	void Anim(){

		if(mode==0){
			// A dead creature within 0.3 units of the terrain plays the grounded-death clip,
			// otherwise the in-air death clip.
			if (transform.position.y-Ana.TerHLimitsiz(transform.position.x,transform.position.z)<0.3f){
				if(!GetComponent<Animation>().IsPlaying(an3)){
			GetComponent<Animation>().CrossFade(an3,0.05f);}
			}else{
			if(!GetComponent<Animation>().IsPlaying(an0)){
			GetComponent<Animation>().CrossFade(an0,0.05f);}
			}

			//animasyon bitince yoket
			olu_c+=Time.unscaledDeltaTime;
			// Exp sets expimp to false and stops Update, so points, gold and the task count are
			// added only once per death.
			if(olu_c>5){
				Ana.PuanAdd(200);
				Ana.select_gold+=5; //git gel oynayinca az oluyor ulasilmazlik sinirlarina itiyor

				//olunce görev guncelle
				Ana.gorev_c++;
				if(Ana.gorev_c>=Ana.gorev_h)Ana.LevelOk();

				Exp();
			}

		}else{//ölü degilse


		// A positive pitch means the nose is down. an2 is the same clip as an1, so only the
		// playback speed changes here.
		if(Ana.Aci180(transform.rotation.eulerAngles.x)>1){ //Asagi egilen hareketteyiz yukari yukselmeliyiz yavas anim helisiz 0.2 hiz olarak
			GetComponent<Animation>()[an2].speed=hiz*0.2f;
				if(!GetComponent<Animation>().IsPlaying(an2)){
				GetComponent<Animation>().CrossFade(an2,0.05f); //yukselirken
				}

			}else{//asagi inerken

			if(mode_yilana==1 || mode_yilana==2 || Ana.ates_kacismasi_b){GetComponent<Animation>()[an1].speed=hiz*0.5f;}
				else{GetComponent<Animation>()[an1].speed=hiz*0.2f;}
																   
				if(!GetComponent<Animation>().IsPlaying(an1)){
				GetComponent<Animation>().CrossFade(an1,0f);}
			}
		}
	}

	void Au(){//sound
			// Dead creatures are silent. Otherwise one of the two sources is tried every 0.4 to
			// 0.8 seconds, at full Ana.set_sound while chasing or fleeing and at 0.8 of it
			// otherwise.
			if(mode==0){
				if(as_1.isPlaying)as_1.Stop();
				if(as_2.isPlaying)as_2.Stop();
				return;
			}
	   
		c_au+=Time.deltaTime;
		if(c_au>t_au){
			//sounds
			if(mode_yilana==1 || mode_yilana==2 || Ana.ates_kacismasi_b){as_1.volume=Ana.set_sound;as_2.volume=Ana.set_sound;}
				else {as_1.volume=Ana.set_sound*0.8f;as_2.volume=Ana.set_sound*0.8f;}
			c_au=0;
			t_au=UnityEngine.Random.Range(0.4f,0.8f);
			// If the chosen source is already playing, this check plays nothing.
			if(Ana.Sans(0.5f)){if(!as_1.isPlaying){as_1.Play();}}else{if(!as_2.isPlaying){as_2.Play();}}
		
		}

	}

		void OnCollisionEnter(Collision co){
			// Colliders whose names begin with 'T' are ignored.
			if(co.collider.name[0]=='T'){return;}
			// The suffix lets names shorter than five characters still supply index 4 and a
			// four-character prefix.
			string name=co.collider.name+"12345";
			char letter=name[4];
			name=name.Substring(0,4);


		   if(name=="arro"){Vuruldun();return;} 



		   if(name=="kaya"){
			// For "kaya" names, a fifth character of 3, 4 or 5 causes a turn-back; any other
			// causes the push up and back.
			if(letter=='3'||letter=='4'||letter=='5'){  
				carpma=true;
			}else{carpzip=true;yavaslatma_b=true;}   

			}else

			if(name=="agac"){
			carpma=true;	
			}else

			if(name=="odun" || name=="muce" || name=="mant"){
			// When Ana.Sans(0.6f) is true these objects cause the push up and back, otherwise a
			// turn-back.
			if(Ana.Sans(0.6f)){
			carpzip=true;yavaslatma_b=true;
			}else{carpma=true;}
			}
		
			// Every turn-back collision also starts the 0.5-second slowdown in MovCtrl.
			if(carpma)yavaslatma_b=true; //25.12.2015 kenardan cikarken yavaslatiyor
	}

		void OnTriggerEnter(Collider co){

				// Padding to five characters lets short names reach Substring(0,5).
				string name=co.name+"abcde";
		name=name.Substring(0,5);

		if(name=="arrow"){Vuruldun();return;} 
	
}


	public void Vuruldun(){
		// Without this guard a second hit on a creature already dead would award points again.
		if(mode==0){return;} //Vuruldun zaten oldu, atese basination dogru fps dustugu icin tekrar vurdugu icin puan vermesin 



	   if(mode!=0){
		Ana.PuanAdd((uint)(50 + 2 * Ana.vurus_puan));}



		// Resetting olu_c starts the 5-second timer in Anim.
		olu_c=0;
		mode=0;
	}

	void Exp(){
		expimp=false;
		GetComponent<Animation>().Stop();
		// The object is moved far from the play area and its collider and physics are stopped. Imp
		// turns them back on.
		gameObject.transform.position=new Vector3(0,1234567f,0);
		gameObject.GetComponent<Rigidbody>().useGravity=false;
		cldr.enabled=false;
		GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		GetComponent<Rigidbody>().Sleep();





	}

	void Imp(uint renk_zorluk){

		// One code holds both indexes. For example, 3042 gives level 3 and index 42.
		uint level=renk_zorluk/1000; //chapter 
		uint index=renk_zorluk%1000; //place
		
		if(Ana.levs[level].avlar[index].renk==2 || Ana.levs[level].avlar[index].renk==3){beyaz_b=true;}else{beyaz_b=false;}


		// The texture index comes from renk, so tx needs an entry for every renk value used; renk
		// 2 or 3 also sets beyaz_b.
		rende.material.mainTexture=tx[Ana.levs[level].avlar[index].renk];
		rende.enabled=true;
		cldr.enabled=true;
		gameObject.GetComponent<Rigidbody>().useGravity=true;


		expimp=true;						 //    0drop 1spawn 2normal 3yavas
		
		carpma=false;
		don_b=false;
		mode=2;
		hiz_sinirli=1;
		mov_mode=0;

		idle_o=0.8f;
		idle_min_t=0.5f;
		idle_max_t=2f;

		float ham,oran;
		// Each table value is scaled by carpan and capped at 1 to give oran.
		float carpan=Ana.man_zorluk+0.5f;

		//hiz
		ham=Ana.levs[level].avlar[index].hiz_p;
		// oran is the difficulty-scaled parameter, capped at 1.
		oran=carpan*ham;	if(oran>1)oran=1;
		// Higher oran means shorter speed-change intervals. For example, oran 1 gives 0.5 to 2 s.
		hiz_min_t=0.5f+2*(1-oran);
		hiz_max_t=hiz_min_t*4;
		// The first speed change comes one second after the creature appears.
		hiz_t=1;

		ham=Ana.levs[level].avlar[index].hiz_v;
		oran=carpan*ham;	if(oran>1)oran=1;
		// For example, oran 0.5 gives a minimum of 0.95 times speedrun and a maximum of 1.425 times.
		hiz_min=(0.6f+0.7f*oran)*Ana.speedrun;
		hiz_max=hiz_min*1.5f;
		hiz=Ana.speedrun;


		//rot
		ham=Ana.levs[level].avlar[index].rot_p;
		oran=carpan*ham;	if(oran>1)oran=1;
		// oran 0 gives turns every 0.6 to 1.8 seconds, and oran 1 every 0.1 to 0.3 seconds.
		rot_min_t=0.1f+0.5f*(1-oran);
		rot_max_t=rot_min_t*3;
		rot_t=1;

		//rot y
		ham=Ana.levs[level].avlar[index].rot_t;
		oran=carpan*ham;	if(oran>1)oran=1;
		roty_sertlik=0.1f+1.9f*(1-oran);
		// It is multiplied back by 10 in RotSerbest to give the turn duration.
		roty_sertlik*=0.1f;

		ham=Ana.levs[level].avlar[index].rot_y;
		oran=carpan*ham;	if(oran>1)oran=1;
		// oran 0 gives yaw offsets of 5 to 20 degrees, and oran 1 gives 22 to 88.
		roty_genis_min=5f+17*oran;
		roty_genis_max=roty_genis_min*4;

		//rot denge
		ham=Ana.levs[level].avlar[index].rot_o;
		// This value uses the raw table value, not scaled by carpan or capped: 0 gives 0.9 and 1
		// gives 0.1.
		rot_denge_o=0.1f+0.8f*(1-ham);
		//rot
		ham=Ana.levs[level].avlar[index].ekA;
		oran=carpan*ham;	if(oran>1)oran=1;
		// oran 0 gives pitch offsets of 1 to 4 degrees, and oran 1 gives 8 to 32.
		rot_genis_min=1f+7*oran;
		rot_genis_max=rot_genis_min*4;


		ham=Ana.levs[level].avlar[index].ekB;
		oran=carpan*ham;	if(oran>1)oran=1;
		zor_x=oran;




		// Stops any particle effects still playing from an earlier use of this object.
		if(alev_ps.isPlaying){alev_ps.Stop();}
		if(patla_ps.isPlaying){patla_ps.Stop();}

	}
}
