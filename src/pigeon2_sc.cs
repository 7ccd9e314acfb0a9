/*
 * Drives one flying bird target. Imp reads an entry of Ana.levs into speed, timing and turn
 * settings and activates the bird, and Update then runs each frame only while Ana.game_b and
 * expimp are both true. A live bird (mode 2) does several things each frame: Yilana sorts its
 * distance from Ana.aaaaBas into a band, RotKontrol or RotSerbest picks a rotation order, Rot
 * eases it in, RotSelf adds roll, and MovCtrl with Mov move it forward. Vuruldun sets mode 0, and
 * after five seconds of death animation Anim scores the kill and calls Exp to park the bird.
 * Unseen birds are frozen by Don and thawed by DonCoz.
 */
using UnityEngine;

public class pigeon2_sc : MonoBehaviour
{
	/// <summary>
	/// Rotation order state: rot_emir_b marks an order set by a RotEmirVer method that has not
	/// started yet, and rot_sureci_b marks the order Rot is currently applying.
	/// </summary>
	bool rot_sureci_b;
	bool rot_emir_b;
	float x_max;
	float x_min;
	float y_max;
	float y_min;
	float z_max;
	float z_min;
	/// <summary>
	/// Total pitch and yaw change of the current order in degrees, the time rot_hedef_t it is
	/// spread over, the step for each frame and the amount applied so far.
	/// </summary>
	float rot_nihai_x;
	float rot_nihai_y;
	float rot_hedef_t;
	float rot_dx;
    float rot_dy;
	float rot_top_x;
    float rot_top_y;
	/// <summary>
	/// 0 moves at the current speed, 1 moves at hiz_sinirli while slowed, and 2 stops forward
	/// motion while MovCtrl pulls the bird inward.
	/// </summary>
	int mov_mode;
	float idle_o;
	float idle_min_t;
	float idle_max_t;
	float idle_t;
	float idle_c;
    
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
	
	Renderer rende;
	public bool expimp;
	float bk_c, bk_t;
	/// <summary>
	/// While true, RotKontrol only counts bk_c up to bk_t and issues no new order, which gives a
	/// recovery turn time to play out.
	/// </summary>
	bool bk;
	public Rigidbody rb;
	public Texture[] tx;
	Collider cldr;
	Collider ates_col;
	

	//radar
	const float LIM_SU=9.0f;
	const float LIM_SU_RED=6.0f;
	const float LIM_KARADAN=3.0f;
	/// <summary>
	/// Distance band to Ana.aaaaBas, set by Yilana: 1 inside yakin_mesa, 2 inside kova_mesa, 3
	/// beyond uzak_mesa, 0 otherwise.
	/// </summary>
	int mode_yilana;	
	
	// rota
	Vector3 pos;	
	/// <summary>
	/// True while Don has frozen the rigidbody; DonCoz clears it.
	/// </summary>
	bool don_b;
	/// <summary>
	/// 2 while flying after Imp, 0 once Vuruldun has killed the bird.
	/// </summary>
	int mode;
	/// <summary>
	/// Set by collisions; RotKontrol consumes it to order a turn-around.
	/// </summary>
	bool carpma;
	float c_don;
	
	/// <summary>
	/// Slow-down flag and timer; MovCtrl keeps mov_mode at 1 for 0.5 seconds after the flag is set.
	/// </summary>
	bool yavaslatma_b;
	float yavaslatma_c;
	Vector3 sonkara_pos;
	bool denizde;
	/// <summary>
	/// Roll wander for RotSelf: its timer, its interval, the target roll angle and the roll step
	/// for each call.
	/// </summary>
	float rotself_c;
	float rotself_t;
	float rotself_z;
	float rotself_dz;
    
    // animasyon
    public float rot_hiz;
    public float animmovehiz;
    public int mod;
    public int rot_cy;
	public float c;
	public float rot_i;
	public float rot_iy;
    public bool rot_yon;
    Quaternion q;
    float t_x;
    float t_y;
    float t_z;
    float c_x;
    float c_y;
    float c_z;
    float ax;
    float ay;
    float az;
    float vv;
    
	float px;
	float py;
	float pz;
	float lx;
	float ly;
	float lz;
	
	float cl_x;
	float cl_y;
	float cl_z;
	
	
	bool carptidon_b;
	
	bool beyaz_b;
	
	float zor_x;
	
	/// <summary>
	/// Set by glancing collisions; Update answers it with a bounce up and back.
	/// </summary>
	bool carpzip;
	
	AudioSource as_1;
	AudioSource as_2;
	AudioSource as_3;
	
	/// <summary>
	/// Timer and random interval between the wing sound attempts in Au.
	/// </summary>
	float c_au;
	float t_au;
	
	float c_dead;
	
	/// <summary>
	/// Unscaled seconds since death; Anim parks the bird once this passes five.
	/// </summary>
	float olu_c;
	
	
	string an0;
	string an1;
	string an2;
	string an3;
	string an4;
	
	ParticleSystem alev_ps;
	ParticleSystem patla_ps;
	
	/// <summary>
	/// Caches the child renderer, the collider, the first two child particle systems and the first
	/// two audio sources; the indexed lookups need at least two of each.
	/// </summary>
	void Start ()
	{
		expimp=false;
		rende = gameObject.GetComponentInChildren(typeof(Renderer)) as Renderer;
		rb = GetComponent("Rigidbody") as Rigidbody;
		rb.mass=10.0f;
		
		cldr = gameObject.GetComponentInChildren(typeof(Collider)) as Collider;
		pos = transform.position;
		
		denizde=false;
		
		an0="inAirDeathGoToFall";
		an1="fly";
		an2=an1;
		an3="groundedDeath";
		an4="glide";
		
		ParticleSystem[]  pss =gameObject.GetComponentsInChildren<ParticleSystem>();
		alev_ps=pss[0];
		patla_ps=pss[1];
		
		AudioSource[] audios;
		audios=gameObject.GetComponents<AudioSource>();
		as_1=audios[0];
		as_2=audios[1];
		
	}
	
	/// <summary>
	/// Order matters here: when the freeze timer reads mode_yilana, it still holds last frame's
	/// band, because Yilana runs only later in this method.
	/// </summary>
	void Update ()
	{

		if(Ana.game_b==false)
		{
		return;
		}
		if(expimp==false)
		{
		return;
		}
		Radar();

		// A frozen bird thaws when it is seen. A live bird still skips the rest of this frame,
		// while a dead one thaws regardless so that its fall continues.
		if(don_b==true)
		{
			if(rende.isVisible==true)
			{
				DonCoz();
			}
			if(mode!=0)
			{
			return;
			}	
			DonCoz();
		}
		else
		{
			if(mode!=0)
			{
				if(rende.isVisible==false)
				{
				
				// Seconds an unseen live bird may stay active before it freezes: 0 for bands 0 and
				// 3, so it freezes on the next unseen frame; 5 in band 1; Ana.donma2_t in band 2.
				// c_don is reset only on freezing, so unseen time adds up across separate spells.
				float donma2_t;
				if(mode_yilana==0 ||mode_yilana==3)
				{
				donma2_t=0.0f;
				}
				else if(mode_yilana==1)
				{
				donma2_t=5.0f;
				}
				else
				{
				donma2_t=Ana.donma2_t;
				}
			
				c_don+=Time.deltaTime;
				if(c_don>donma2_t)
				{
				c_don=0.0f;
				Don();
				return;
				}
				}
			}
		}
		
		if(mode!=0)
		{
		
			Yilana();
			
			
			if(mode==2)
			{
				RotKontrol();
				Rot();
				RotSelf();
				// Speed is redrawn at random intervals of hiz_min_t to hiz_max_t seconds; Imp sets
				// both bounds.
				hiz_c+=Time.deltaTime;
				if(hiz_c>hiz_t)
				{
				hiz_c=0.0f;
				hiz_t=Random.Range(hiz_min_t, hiz_max_t);
				hiz=Random.Range(hiz_min, hiz_max);
				}
				MovCtrl();
				Mov();
				// Bounce after a glancing hit: pushes the bird up and back, steps it 0.5 units
				// back and 0.5 up, and makes RotSerbest pick a new free turn 0.3 seconds from now.
				if(carpzip==true)
				{
				GetComponent<Rigidbody>().AddForce(Vector3.up*80.0f+transform.TransformDirection(Vector3.back*10.0f));
				transform.position +=transform.TransformDirection(Vector3.back*0.5f);
				transform.position +=transform.TransformDirection(Vector3.up*0.5f);
				carpzip=false;
				rot_t=rot_c+0.3f;
				}

			}
		}				
		Anim();	
		
		// Roll, as measured by Ana.Aci180, is held within ±35 degrees after RotSelf and Rot have
		// changed it.
		if(Ana.Aci180(transform.rotation.eulerAngles.z)>35.0f)
		{
		transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y,  35.0f);
		}
		else if(Ana.Aci180(transform.rotation.eulerAngles.z)<-35.0f)
		{
		transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y,  -35.0f);
		}


		// Live birds move only through their transform, so physics velocity is cleared every
		// frame. Dead birds keep only a downward vertical velocity, so they fall under gravity
		// without drifting sideways or rising.
		if(mode!=0)
		{
		GetComponent<Rigidbody>().velocity *= 0.0f;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		else
		{
			if(GetComponent<Rigidbody>().velocity.y>0.0f)
			{
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.0f, 0.0f, GetComponent<Rigidbody>().velocity.z *0.0f);
			}
			else
			{
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x * 0.0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z *0.0f);
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
		}
		
		
		Au();
	
	}
	
	
	/// <summary>
	/// Keeps Ana.rn ordered by distance to Ana.aaaa. This bird goes in before the first of the
	/// first ten entries that lies farther away, and the entry then at index 10 is dropped, so the
	/// list length stays the same. A bird farther than all ten entries is not added.
	/// </summary>
	void Radar()
	{
	
	float mesafe=Vector3.Distance(transform.position, Ana.aaaa.transform.position);
	radarnesne rntemp= new radarnesne();
	for(int i=0; i<10; i++)
		{
		if(Ana.rn[i].mes>mesafe)
		{
		rntemp.tur=1;
		rntemp.mes=mesafe;
		rntemp.pos=transform.position;
		Ana.rn.Insert(i, rntemp);
		Ana.rn.RemoveAt(10);
		break;
		}
		}
	}
	
	/// <summary>
	/// Bands are tested nearest first, so kova_mesa only applies outside yakin_mesa.
	/// </summary>
	void Yilana()
	{
	mode_yilana=0;
	float dis= Vector3.Distance( transform.position, Ana.aaaaBas.transform.position ); 
	
	if(dis<Ana.yakin_mesa)
	{
	mode_yilana=1;
	}
	else if(dis<Ana.kova_mesa)
	{
	mode_yilana=2;
	}
	else if(dis>Ana.uzak_mesa)
	{
	mode_yilana=3;
	}
	else
	{
	mode_yilana=0;
	}
		
	}
	
	
	/// <summary>
	/// Issues at most one rotation order per call, in this priority: height limits, collision, map
	/// edge, band-1 turn-away, then RotSerbest.
	/// </summary>
	void RotKontrol()
	{
	

	if(bk==true)
	{
	bk_c+=Time.deltaTime;
		if(bk_c>bk_t)
		{
		bk_c=0.0f;
		bk=false;
		}
	return;	
	}
	
	
	// The allowed height band is terrain height plus Ana.kus_min_y and Ana.kus_max_y, with the
	// floor raised to one unit above Ana.su_y.
	y_min=Ana.TerH(transform.position.x, transform.position.z)+Ana.kus_min_y;
	y_max=Ana.TerH(transform.position.x, transform.position.z)+Ana.kus_max_y;

	if(y_min<Ana.su_y+1.0f)
	{
	y_min=Ana.su_y+1.0f;
	}

	float gerai;
	float sapma;
	
	// Too low: pitches to a negative, nose-up angle in the rot_genis range over 0.4 seconds and
	// lifts the bird straight onto y_min.
	if(transform.position.y<y_min)
	{

	gerai=Random.Range(-rot_genis_max, -rot_genis_min);

	RotEmirVerEuler(gerai, transform.rotation.eulerAngles.y, 0.4f);
	
	bk=true;	
	bk_c=0.0f;
	bk_t=0.5f;
	transform.position = new Vector3(transform.position.x, y_min , transform.position.z);	
	return;
	}
	// Too high: the same turn with a positive, nose-down pitch, without moving the bird.
	if(transform.position.y>y_max)
	{

	gerai=Random.Range(rot_genis_min, rot_genis_max);

	RotEmirVerEuler(gerai, transform.rotation.eulerAngles.y, 0.4f);
	
	bk=true;	
	bk_c=0.0f;
	bk_t=0.5f;
	return;
	}

		// After a collision, or outside ±Ana.TH in x or z, the bird yaws by 120 to 239 degrees
		// with a pitch of -30 to 29 degrees over 0.2 seconds.
		if(carpma==true)
		{
		carpma=false;
		float xAci=Random.Range(-30, 30);
		float yAci=Random.Range(120, 240);
		RotEmirVerSagaSolaYukariAsagi(xAci,yAci,  0.2f);
		bk=true;	
		bk_c=0.0f;
		bk_t=0.3f;
		return;
		}

	if(transform.position.x<-Ana.TH || transform.position.z<-Ana.TH || transform.position.x>Ana.TH || transform.position.z>Ana.TH)
	{
		float xAci=Random.Range(-30, 30);
		float yAci=Random.Range(120, 240);
		RotEmirVerSagaSolaYukariAsagi(xAci,yAci,  0.2f);
		bk=true;	
		bk_c=0.0f;
		bk_t=0.3f;
		return;
	}
	
	

	
	// In band 1, if a step of 0.1 units forward brings the bird closer to Ana.aaaaBas, it turns to
	// Ana.aaaaBas's own heading plus -75 to 74 degrees, at level pitch, within 0.1 seconds.
	if(mode_yilana==1)
	{
	Vector3 ileri = transform.position+transform.TransformDirection(Vector3.forward*0.1f);
	
	if(Vector3.Distance(ileri, Ana.aaaaBas.transform.position)<Vector3.Distance(transform.position, Ana.aaaaBas.transform.position))
	{
	gerai=Ana.aaaaBas.transform.rotation.eulerAngles.y;
	sapma=Random.Range(-75, 75);
	gerai=gerai+sapma;
	RotEmirVerEuler(0.0f, gerai,  0.1f);
	bk=true;	
	bk_c=0.0f;
	bk_t=0.2f;
	return;
	}
	}


	



	RotSerbest();		
	}

	


	
	
	/// <summary>
	/// Issues a random relative turn every rot_min_t to rot_max_t seconds; beyond ±Ana.THLIM the
	/// interval is forced to 0.5 seconds. For example, a roty_sertlik of 0.105 spreads each turn
	/// over 1.05 seconds.
	/// </summary>
	void RotSerbest()
	{
	bool ekara_b=false;
	rot_c+=Time.deltaTime;
		if(transform.position.x<-Ana.THLIM || transform.position.z<-Ana.THLIM || transform.position.x>Ana.THLIM || transform.position.z>Ana.THLIM)
		{
		rot_t=0.5f;
		ekara_b=true;
		}
		if(rot_c>rot_t)
		{
		rot_c=0.0f;
		rot_t=Random.Range(rot_min_t, rot_max_t);

	float sure;
	
	sure=roty_sertlik*10.0f;
	float gerai=Random.Range(roty_genis_min,roty_genis_max);
	// The yaw direction flips when Ana.Sans(rot_denge_o) is true, and the pitch direction flips
	// when Ana.Sans(0.5f) is true.
	if(Ana.Sans(rot_denge_o)==true)
	{
	gerai=gerai*-1.0f;
	}
	float ba=Random.Range(rot_genis_min,rot_genis_max);
	if(Ana.Sans(0.5f)==true)
	{
	ba=ba*-1.0f;
	}

	
	RotEmirVerSagaSolaYukariAsagi(ba, gerai, sure);
	}
	}

	/// <summary>
	/// Takes x and y as changes relative to the current heading. The Euler and Quad variants take
	/// absolute angles instead and store the difference through Ana.Aci180.
	/// </summary>
	void RotEmirVerSagaSolaYukariAsagi(float x, float y, float t)
 	{
rot_sureci_b=false;
rot_nihai_x=x;
rot_nihai_y=y;
rot_hedef_t=t;
rot_emir_b=true;
rot_top_x=0.0f;
rot_top_y=0.0f;
	}
	void RotEmirVerQuad(Quaternion q, float t)
 	{
rot_sureci_b=false;
rot_nihai_x=Ana.Aci180(q.eulerAngles.x-transform.rotation.eulerAngles.x);
rot_nihai_y=Ana.Aci180(q.eulerAngles.y-transform.rotation.eulerAngles.y);
rot_hedef_t=t;
rot_emir_b=true;
	}
	void RotEmirVerEuler(float x, float y, float t)
	{
rot_sureci_b=false;
rot_nihai_x=Ana.Aci180(x-transform.rotation.eulerAngles.x);
rot_nihai_y=Ana.Aci180(y-transform.rotation.eulerAngles.y);
rot_hedef_t=t;
rot_emir_b=true;
	}



	/// <summary>
	/// Every 1 to 6 whole seconds, picks a roll target of 0 to 14 degrees and a step of 0.05 to
	/// 0.75 degrees per call, negating both together when Ana.Sans(0.5f) is true. It then rolls one
	/// step per call until the target is passed.
	/// </summary>
	void RotSelf()
	{
	rotself_c+=Time.deltaTime;
	if(rotself_c>rotself_t)
	{
	rotself_c=0.0f;
	rotself_t=Random.Range(1, 7);
    rotself_dz=Random.Range(0.05f, 0.75f);
    rotself_z=Random.Range(0, 15);
    
    if(Ana.Sans(0.5f)==true)
	{
	rotself_dz*=-1.0f;
	rotself_z*=-1.0f;
	}
	
	}

if(rotself_dz<0.0f)
{
	if(Ana.Aci180(transform.rotation.eulerAngles.z)>rotself_z)
	{
	transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y,  transform.rotation.eulerAngles.z+rotself_dz);
	}
}
else
{
	if(Ana.Aci180(transform.rotation.eulerAngles.z)<rotself_z)
	{
	transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y,  transform.rotation.eulerAngles.z+rotself_dz);
	}
	
}
	
	}


	/// <summary>
	/// Starts a pending order and resets the totals. Each frame it then applies
	/// deltaTime/rot_hedef_t of the total on each axis, trimming the last step to what remains; the
	/// order ends as soon as either axis reaches its total. Example: 90 degrees of yaw over 0.4
	/// seconds at 0.1-second frames gives four steps of 22.5, then a zero step that ends the order.
	/// </summary>
	void Rot()
	{
		
	if(rot_sureci_b==false && 	rot_emir_b==true)
	{
	rot_emir_b=false;
	rot_sureci_b=true;
	rot_top_x=0.0f;
	rot_top_y=0.0f;
	}
		if(rot_sureci_b==true)
		{
		rot_dx= (Time.deltaTime*rot_nihai_x)/rot_hedef_t ;
		rot_dy= (Time.deltaTime*rot_nihai_y)/rot_hedef_t ;
		
		float kalan;
		kalan=Mathf.Abs(rot_nihai_x)-Mathf.Abs(rot_top_x);
		if(kalan<Mathf.Abs(rot_dx))
		{
		rot_dx=(Mathf.Sign(rot_dx) )*kalan;
		rot_sureci_b=false;
		}
		
		kalan=Mathf.Abs(rot_nihai_y)-Mathf.Abs(rot_top_y);
		if(kalan<Mathf.Abs(rot_dy))
		{
		rot_dy=(Mathf.Sign(rot_dy) )*kalan;
		rot_sureci_b=false;
		}
		float x;
		float y;
		
		x=transform.rotation.eulerAngles.x;
		y=transform.rotation.eulerAngles.y;
		
		
		transform.rotation=Quaternion.Euler(x+rot_dx,y+ rot_dy, transform.rotation.eulerAngles.z);
		rot_top_x+=rot_dx;
		rot_top_y+=rot_dy;
	
		}

	}
	
	
	
	/// <summary>
	/// Beyond ±Ana.THLIMB, x and z are scaled by 0.99 each frame, which pulls the bird toward the
	/// origin (x = 100 becomes 99), and forward motion stops.
	/// </summary>
	void MovCtrl()
	{
	mov_mode=0;
	
	if(
	transform.position.x<-Ana.THLIMB || transform.position.z<-Ana.THLIMB || 
	transform.position.x>Ana.THLIMB || transform.position.z>Ana.THLIMB
	)
	{
	mov_mode=2;
	float posx=transform.position.x*0.99f;
	float posz=transform.position.z*0.99f;
	transform.position =new Vector3(posx, transform.position.y, posz);
	return;
	}
	
	if(yavaslatma_b==true)
	{
	mov_mode=1;
	yavaslatma_c+=Time.deltaTime;
	if(yavaslatma_c>0.5f)
	{
	yavaslatma_b=false;
	yavaslatma_c=0.0f;
	}
	}
	
	}
		
		
	/// <summary>
	/// In bands 1 and 2, or while Ana.ates_kacismasi_b is set, the speed is 1.1 times Ana.speedrun
	/// instead of hiz.
	/// </summary>
	void Mov()
	{
		switch(mov_mode)
		{
		case 0:
		
			float xhiz;
			
			xhiz=hiz*1.0f;
			if(mode_yilana==1 || mode_yilana==2 || Ana.ates_kacismasi_b==true)
			{
			xhiz=Ana.speedrun*1.1f;
			}
			Vector3 posa = transform.position+(transform.TransformDirection(Vector3.forward*xhiz*Time.deltaTime));
			transform.position=posa;
		
		
		break;
		case 1:
		
		Vector3 posb = transform.position+(transform.TransformDirection(Vector3.forward*hiz_sinirli*Time.deltaTime));
		transform.position=posb;
		break;
		case 2:
		break;
		}
		
	
	}
	
	
	
	
	/// <summary>
	/// Freezes physics for an unseen bird; DonCoz restores only gravity and the flag.
	/// </summary>
	void Don()
	{
	gameObject.GetComponent<Rigidbody>().useGravity=false;
	GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 0.0f, 0.0f);
	GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
	GetComponent<Rigidbody>().Sleep();
	don_b=true;
	}
	
	void DonCoz()
	{
	gameObject.GetComponent<Rigidbody>().useGravity=true;
	don_b=false;	
	}
	
	
	/// <summary>
	/// A dead bird plays an3 within 0.3 units of the terrain and an0 above that. A live bird uses
	/// an2 while pitched down more than one degree and an1 otherwise, with playback speed following
	/// hiz.
	/// </summary>
	void Anim()
	{

		// olme anim
		if(mode==0)
		{
		
		
			if((transform.position.y-Ana.TerHLimitsiz(transform.position.x, transform.position.z))<0.3f)
			{
				
				if(GetComponent<Animation>().IsPlaying(an3)==false)
				{
				GetComponent<Animation>().CrossFade(an3, 0.05f);
				}
				
			}
			else if(GetComponent<Animation>().IsPlaying(an0)==false)
			{
				GetComponent<Animation>().CrossFade(an0, 0.05f);
			}
			
			// Counted in unscaled time, independent of Time.timeScale. Exp clears expimp, so this
			// reward runs only once.
			olu_c+=Time.unscaledDeltaTime;
			if(olu_c>5.0f)
			{
			Ana.PuanAdd(200);
			Ana.select_gold+=5;

			Ana.gorev_c++;
				if(Ana.gorev_c>=Ana.gorev_h)
				{
				Ana.LevelOk();
				}
			Exp();
			}
		}
		else if(Ana.Aci180(transform.rotation.eulerAngles.x)>1.0f)
	    {
	    
	    GetComponent<Animation>()[an2].speed = hiz*0.2f;
	    
	    	if(GetComponent<Animation>().IsPlaying(an2)==false)
			{
				GetComponent<Animation>().CrossFade(an2, 0.05f);
			}

	    }

		else
		{
			
		if(mode_yilana==1 || mode_yilana==2 || Ana.ates_kacismasi_b==true)
		{
		GetComponent<Animation>()[an1].speed = hiz*0.5f;
		}
		else
		{
		GetComponent<Animation>()[an1].speed = hiz*0.2f;	
		}
		
			if(GetComponent<Animation>().IsPlaying(an1)==false)
			{
				GetComponent<Animation>().CrossFade(an1, 0.0f);
			}

		}
	}
	
	
	
	/// <summary>
	/// A live bird tries every 0.4 to 0.8 seconds to start one of its two wing sounds at random.
	/// The volume is the full Ana.set_sound in bands 1 and 2 or while escaping, and 0.8 of it
	/// otherwise; a dead bird silences both sounds.
	/// </summary>
	void Au()
	{
		
		if(mode==0)
		{
			if(as_1.isPlaying)
			{
			as_1.Stop();
			}
			if(as_2.isPlaying)
			{
			as_2.Stop();
			}
		}
		else
		{
		
		c_au+=Time.deltaTime;
		if(c_au>t_au)
		{
		
		
			if(mode_yilana==1 || mode_yilana==2 || Ana.ates_kacismasi_b==true)
			{
			as_1.volume=Ana.set_sound;
			as_2.volume=Ana.set_sound;
			}
			else
			{
			as_1.volume=Ana.set_sound*0.8f;
			as_2.volume=Ana.set_sound*0.8f;
			}

		c_au=0.0f;
		t_au=Random.Range(0.4f, 0.8f);
		if(Ana.Sans(0.5f))
		{
		if(as_1.isPlaying==false)
		{
		as_1.Play();	
		}
		}
		else
		{
		if(as_2.isPlaying==false)
		{
		as_2.Play();	
		}
		}
		
		}

		}

	}
	
	/// <summary>
	/// Colliders whose name starts with 'T' are ignored. The name is padded with '12345' so the
	/// four-letter prefix and the fifth character exist even for short names; for example, 'kaya4'
	/// gives the prefix 'kaya' and the character '4'.
	/// </summary>
	void OnCollisionEnter (Collision co)
 	{
 	if(co.collider.name[0]=='T')
 	{
 	
 	return;
 	}
 	
 	string ds=co.collider.name+"12345";
 	
 	char och=ds[4];
 	
 	ds=ds.Substring(0,4);
 	if(ds=="arro")
 	{
 	Vuruldun();
 	return;
 	}
 	
 	
 	
 	// A kaya hit whose fifth character is 3, 4 or 5 causes a turn-around; any other kaya hit
 	// bounces the bird and slows it.
 	if(ds=="kaya")
 	{
 		if(och=='3' || och=='4' || och=='5')
 		{
 		carpma=true;
 		}
 		else
 		{
 		carpzip=true;
 		yavaslatma_b=true;
 		}
 	}
 	else if(ds=="agac")
 	{
 	carpma=true;
 	
 	
 	}
 	
 	
 	else if(ds=="odun" || ds=="muce" || ds=="mant")
 	{
 		if(Ana.Sans(0.6f))
 		{
 		carpzip=true;
 		yavaslatma_b=true;
 		}
 		else
 		{
 		carpma=true;
 		}
 	}
 	
 	
 	// Whenever carpma is set, the 0.5-second slow-down also starts.
 	if(carpma==true)
 	{
 	yavaslatma_b=true;
 	}
 	}
 	
 	
 	
 	void OnTriggerEnter (Collider co)
 	{
 		
 		
 		// Padding with 'abcde' lets Substring(0,5) work for names shorter than five characters.
 		string ds=co.name+"abcde";
 		ds=ds.Substring(0,5);
 		if(ds=="arrow")
 		{
 		Vuruldun();
 		return;
 		} 
 		
 	}
 	
 	/// <summary>
 	/// Awards 50 + 2·Ana.vurus_puan points only for a live bird, then starts the death sequence
 	/// that Anim finishes.
 	/// </summary>
 	public void Vuruldun()
	{
	if(mode==0)
	{
	return;
	}
	
	if(mode!=0)
	{
	Ana.PuanAdd((uint)(50+2*Ana.vurus_puan));
	}
	olu_c=0.0f;
	mode=0;
	
	}
 	/// <summary>
 	/// Parks the bird at a fixed position with its animation, gravity, collider and motion turned
 	/// off; Update does nothing until Imp sets expimp again.
 	/// </summary>
 	void Exp()
 	{
 	expimp=false;
 	GetComponent<Animation>().Stop();
 	gameObject.transform.position =new Vector3(0.0f, 1234567f, 0.0f);
 	gameObject.GetComponent<Rigidbody>().useGravity=false;
 	cldr.enabled=false;
 	GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 0.0f, 0.0f);
	GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
	GetComponent<Rigidbody>().Sleep();	
 	
 	}
 	
 	/// <summary>
 	/// renk_zorluk packs level*1000+index, so 2015 selects Ana.levs[2].avlar[15]. Each tuning value
 	/// ham is multiplied by Ana.man_zorluk+0.5 and capped at 1 to give oran, which is then mapped
 	/// to a range.
 	/// </summary>
 	void Imp(uint renk_zorluk)
 	{
 		
 	 	uint level= renk_zorluk/1000;
 		uint index=renk_zorluk%1000;



	
	if(Ana.levs[level].avlar[index].renk==2 || Ana.levs[level].avlar[index].renk==3) // sari ve kirmizi renaklarinda kus beyaz kanatlari daha iyi gorumek icin
	{
	beyaz_b=true;
	}
	else
	{
	beyaz_b=false;
	}
	
 	rende.material.mainTexture=tx[Ana.levs[level].avlar[index].renk];
 	
	rende.enabled=true;

 	cldr.enabled=true;
 	gameObject.GetComponent<Rigidbody>().useGravity=true;
 	
 	expimp=true;
 	carpma=false;
	don_b=false;
	mode=2;

	hiz_sinirli=1.0f;
	mov_mode=0;
	idle_o=0.8f;

	idle_min_t=0.5f;
	idle_max_t=2.0f;

	
	
	
	float ham;
	float oran;
	float carpan= Ana.man_zorluk+0.5f;
	
	
	ham=Ana.levs[level].avlar[index].hiz_p;
	oran=carpan*ham;
	if(oran>1.0f)
	{
		oran=1.0f;	
	}
	//(0.5+2.0*(1-x));
	hiz_min_t=0.5f+2.0f*(1.0f-oran);
	hiz_max_t=hiz_min_t*4.0f;
	hiz_t=1.0f;
	
	
	ham=Ana.levs[level].avlar[index].hiz_v;
	oran=carpan*ham;
	if(oran>1.0f)
	{
		oran=1.0f;	
	}
	//(0.6+0.7*x)*Ana.speedrun
	hiz_min=(0.6f+0.7f*oran)*Ana.speedrun;
	hiz_max=hiz_min*1.5f;
	hiz=Ana.speedrun;


	ham=Ana.levs[level].avlar[index].rot_p;
	oran=carpan*ham;
	if(oran>1.0f)
	{
		oran=1.0f;	
	}
	//(0.1+0.5*(1-x));
	rot_min_t=0.1f+0.5f*(1.0f-oran);
	rot_max_t=rot_min_t*3.0f;
	rot_t=1.0f;
	
	
	ham=Ana.levs[level].avlar[index].rot_t;
	oran=carpan*ham;
	if(oran>1.0f)
	{
		oran=1.0f;	
	}
	//(0.1+1.9*(1-x))*0.1;
	roty_sertlik=0.1f+1.9f*(1.0f-oran);
	roty_sertlik*=0.1f;
	
	
	ham=Ana.levs[level].avlar[index].rot_y;
	oran=carpan*ham;
	if(oran>1.0f)
	{
		oran=1.0f;	
	}
	//(5+17*x);
	roty_genis_min=5.0f+17.0f*oran;
	roty_genis_max=roty_genis_min*4.0f;
	
	// Here ham is neither scaled nor capped: a ham of 0 gives 0.9, and a ham of 1 gives 0.1.
	ham=Ana.levs[level].avlar[index].rot_o;
	rot_denge_o=0.1f+0.8f*(1.0f-ham);// taklalar icin bu farkli
	
	
	
	ham=Ana.levs[level].avlar[index].ekA;
	oran=carpan*ham;
	if(oran>1.0f)
	{
		oran=1.0f;	
	}
	//(1.0+7*x);
	rot_genis_min=1.0f+7.0f*oran;
	rot_genis_max=rot_genis_min*4.0f;
	
	ham=Ana.levs[level].avlar[index].ekB;
	oran=carpan*ham;
	if(oran>1.0f)
	{
		oran=1.0f;	
	}
	zor_x=oran;
	
	// Both cached particle systems are stopped if they are playing.
	if(alev_ps.isPlaying)
	{
	alev_ps.Stop();
	}
	if(patla_ps.isPlaying)
	{
	patla_ps.Stop();
	}
 	}
}
