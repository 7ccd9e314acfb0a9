/*
 * Flies one creature each frame and handles its death. While mode is 2 it picks random pitch and
 * yaw turns, spreads each turn over a set time, adds slow roll and moves forward at a speed that
 * changes at random intervals, staying inside a height band and the square limits read from Ana.
 * Vuruldun sets mode to 0; the body then falls under gravity, plays other animations and after
 * five unscaled seconds gives the reward and hides itself through Exp. Imp must run before Update
 * does any work, because it sets expimp, mode and every tuning value from the level table.
 * Collision handlers only raise flags (carpma, carpzip, yavaslatma_b), which RotKontrol, Update
 * and MovCtrl use on later frames.
 */
using UnityEngine;

public class eagle_sc : MonoBehaviour {
/// <summary>
/// rot_emir_b marks a turn order that has not started yet, and rot_sureci_b marks a turn that Rot
/// is applying.
/// </summary>
bool rot_sureci_b=false;
bool rot_emir_b=false;
float x_max;
float x_min;
float y_max;
float y_min;
float z_max;
float z_min;
/// <summary>
/// rot_nihai_x and rot_nihai_y are the total degrees to add, spread over rot_hedef_t seconds.
/// rot_top_x and rot_top_y add up how much has been applied so far.
/// </summary>
float rot_nihai_x;
float rot_nihai_y;
float rot_hedef_t;
float rot_dx;
float rot_dy;
float rot_top_x;
float rot_top_y;
//****************************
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
float bk_c;
float bk_t;
bool bk;

public Rigidbody rb;
public Texture [] tx;
Collider cldr;

Collider ates_col;

const float	LIM_SU = 9f;
const float	LIM_SU_RED = 6f;
const float LIM_KARADAN = 3f;

/////////////	/////////////	/////////////	/////////////


	void Start () {
	expimp=false;
	rende=gameObject.GetComponentInChildren<Renderer>();
	rb = gameObject.GetComponent("Rigidbody") as Rigidbody;
	rb.mass=10f;
	cldr=gameObject.GetComponentInChildren<Collider>();
	pos=transform.position;
	denizde=false;
	an0="HoverHit";
	an1="Flap1";
	an2="GlideForward";
	an3="HoverHit";
	an4="Flap1";
	ParticleSystem [] par;
	par=gameObject.GetComponentsInChildren<ParticleSystem>();
	// Expects at least two ParticleSystems among the children and two AudioSources on this object,
	// taken in the order Unity returns them.
	alev_ps=par[0];
	patla_ps=par[1];
	AudioSource [] au;
	au=gameObject.GetComponents<AudioSource>();
	as_1=au[0];
	as_2=au[1];
	}




	int mode_yilana;
	Vector3 pos;
	bool don_b;
	int mode;
	bool carpma;
	float c_don;
	bool yavaslatma_b;
	float yavaslatma_c;
	Vector3 sonkara_pos;
	bool denizde;
	void Update () {
	// Update does nothing until the game flag is set and Imp has set expimp.
	if(!Ana.game_b) return;
	if(expimp==false) return;
	Radar();
	if(don_b==true){
		if(rende.isVisible==true){
			DonCoz();
		}
		if(mode!=0) return;
		DonCoz();
	}
	else{
		// While flying and off screen, c_don counts up to a delay chosen by distance band: 0 s for
		// bands 0 and 3, 5 s for band 1, Ana.donma2_t for band 2. When it passes that delay, Don
		// freezes the body and the rest of this frame is skipped.
		if(mode!=0)
		if(!rende.isVisible){
			float v_don;
			if(mode_yilana==0 || mode_yilana==3){
				v_don=0f;
			}
			else if(mode_yilana==1){
				v_don=5f;
			}
			else{
				v_don=Ana.donma2_t;
			}
			c_don+=Time.deltaTime;
			if(c_don>v_don){
				c_don=0;
				Don();
				return;
			}
		}
	}
	if(mode!=0){
	Yilana();

	if(mode==2){
	RotKontrol();
	Rot();
	RotSelf();

	// When hiz_c passes hiz_t, a new interval and a new cruise speed are drawn from the ranges Imp
	// derived.
	hiz_c+=Time.deltaTime;
	if(hiz_c>hiz_t){
	hiz_c=0;
	hiz_t=Random.Range(hiz_min_t,hiz_max_t);
	hiz=Random.Range(hiz_min,hiz_max);
	}

	MovCtrl();
	Mov();
	// A bounce pushes the body up and back and shifts it 0.5 units back and 0.5 units up in local
	// space. Setting rot_t to rot_c+0.3 lets RotSerbest issue its next random turn about 0.3 s
	// later.
	if(carpzip==true){
	GetComponent<Rigidbody>().AddForce(Vector3.up*80f+transform.TransformDirection(Vector3.back*10f));
	transform.position+=transform.TransformDirection((Vector3.back*0.5f));
	transform.position+=transform.TransformDirection((Vector3.up*0.5f));
	carpzip=false;
	rot_t=rot_c+0.3f;
	}
	}
	}
	Anim();
	// Roll, as returned by Ana.Aci180, is held within ±35 degrees after all the rotation steps
	// above.
	if(Ana.Aci180(transform.rotation.eulerAngles.z)>35f){
	transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,35f);
	}
	else if(Ana.Aci180(transform.rotation.eulerAngles.z)<-35f){
	transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,-35f);
	}

	// While flying, physics velocity is cleared every frame, so only direct transform changes move
	// the body. After a hit, horizontal velocity is cleared, and so is vertical velocity when it
	// points up, which leaves only falling.
	if(mode!=0){
	GetComponent<Rigidbody>().velocity*=0f;
	GetComponent<Rigidbody>().angularVelocity=Vector3.zero;
	}
	else{
	if(GetComponent<Rigidbody>().velocity.y>0f){
	GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0f,0f,GetComponent<Rigidbody>().velocity.z*0f);
	}
	else{
	GetComponent<Rigidbody>().velocity=new Vector3(GetComponent<Rigidbody>().velocity.x*0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z*0f);
	GetComponent<Rigidbody>().angularVelocity=Vector3.zero;
	}
	}
	Au();
	}




	/// <summary>
	/// Ana.rn is kept as ten entries sorted by mes. This distance is inserted before the first
	/// farther entry and the eleventh is removed: for [3, 8, ...] a distance of 5 goes in at index
	/// 1. Ana.rn needs at least ten entries.
	/// </summary>
	void Radar(){
	float v_mes2=Vector3.Distance(transform.position,Ana.aaaa.transform.position);
	if(v_mes2<Ana.enkuc_mes) Ana.enkuc_mes=v_mes2;
	radarnesne r=new radarnesne();
	for(int i=0;i<10;i++){
	if(Ana.rn[i].mes>v_mes2){
	r.tur=1;
	r.mes=v_mes2;
	r.pos=transform.position;
	Ana.rn.Insert(i,r);
	Ana.rn.RemoveAt(10);
	break;
	}
	}
	}




	/// <summary>
	/// Bands checked in order, so the first match wins: 1 inside yakin_mesa, 2 inside kova_mesa, 3
	/// beyond uzak_mesa, otherwise 0.
	/// </summary>
	void Yilana(){
		float v_mes=Vector3.Distance(transform.position,Ana.aaaaBas.transform.position);
		if(v_mes<Ana.yakin_mesa){
		mode_yilana=1;
		}
		else if(v_mes<Ana.kova_mesa){
		mode_yilana=2;
		}
		else if(v_mes>Ana.uzak_mesa){
		mode_yilana=3;
		}
		else{
		mode_yilana=0;
		}
	}


/////////////////////////	/////////////////////////	/////////////////////////	/////////////////////////	/////////////////////////
	void RotKontrol(){
	// After a steering order, bk blocks new decisions for bk_t seconds, so a turn that has started
	// is not replaced on the next frame.
	if(bk==true){
	bk_c+=Time.deltaTime;
	if(bk_c>bk_t){
	bk_c=0;
	bk=false;
	}
	return;
	}
	// The height band is measured above Ana.TerH at this x,z, and its floor is never lower than
	// one unit above Ana.su_y.
	y_min=Ana.TerH(transform.position.x,transform.position.z)+Ana.kus_min_y;
	y_max=Ana.TerH(transform.position.x,transform.position.z)+Ana.kus_max_y;
	if(y_min<Ana.su_y+1f) y_min=Ana.su_y+1f;
	float v_px,v_pz;
	// Below the band, a negative pitch is ordered, which raises the nose in Unity, and the height
	// is snapped to y_min. Above the band, a positive pitch is ordered.
	if(transform.position.y<y_min){
	v_px=Random.Range(-rot_genis_max,-rot_genis_min);
	RotEmirVerEuler(v_px,transform.rotation.eulerAngles.y,0.4f);
	bk=true;
	bk_c=0;
	bk_t=0.5f;
	transform.position=new Vector3(transform.position.x,y_min,transform.position.z);
	return;
	}
	else if(transform.position.y>y_max){
	v_px=Random.Range(rot_genis_min,rot_genis_max);
	RotEmirVerEuler(v_px,transform.rotation.eulerAngles.y,0.4f);
	bk=true;
	bk_c=0;
	bk_t=0.5f;
	return;
	}
	if(carpma==true){
	carpma=false;
	// Integer Random.Range leaves out its upper end, so pitch is -30..29 and relative yaw is
	// 120..239 degrees, close to a reversal, over 0.2 s.
	float v_v=Random.Range(-30,30);
	float v_d=Random.Range(120,240);
	RotEmirVerSagaSolaYukariAsagi(v_v,v_d,0.2f);
	bk=true;
	bk_c=0;
	bk_t=0.3f;
	return;
	}
	if(transform.position.x<-Ana.TH||transform.position.z<-Ana.TH||transform.position.x>Ana.TH||transform.position.z>Ana.TH){
	float v_v=Random.Range(-30,30);
	float v_d=Random.Range(120,240);
	RotEmirVerSagaSolaYukariAsagi(v_v,v_d,0.2f);
	bk=true;
	bk_c=0;
	bk_t=0.3f;
	return;
	}
	if(mode_yilana!=1){
	RotSerbest();
	return;}
	// In band 1, if a 0.1 step forward brings it closer to Ana.aaaaBas, it turns to that object's
	// yaw plus -75..74 degrees with level pitch.
	Vector3 vec_ileri=transform.position+transform.TransformDirection(Vector3.forward*0.1f);
	if(Vector3.Distance(vec_ileri,Ana.aaaaBas.transform.position)<Vector3.Distance(transform.position,Ana.aaaaBas.transform.position)){
	float v_v=Ana.aaaaBas.transform.rotation.eulerAngles.y;
	float v_d=Random.Range(-75,75);
	v_v+=v_d;
	RotEmirVerEuler(0f,v_v,0.1f);
	bk=true;
	bk_c=0;
	bk_t=0.2f;
	return;
	}
	RotSerbest();
	}




	void RotSerbest(){
	bool bud=false;
	rot_c+=Time.deltaTime;
	// Beyond Ana.THLIM, rot_t is forced to 0.5, so a new random turn comes at least every half
	// second.
	if(transform.position.x<-Ana.THLIM||transform.position.z<-Ana.THLIM||transform.position.x>Ana.THLIM||transform.position.z>Ana.THLIM){
	rot_t=0.5f;
	bud=true;
	}
	if(rot_c>rot_t){
	rot_c=0;
	rot_t=Random.Range(rot_min_t,rot_max_t);
	float fx,fy;
	// fz is the turn duration. For oran from 0 to 1, Imp leaves roty_sertlik between 0.01 and 0.2,
	// which gives 0.1 to 2 s.
	float fz=roty_sertlik*10f;
	float frx=Random.Range(roty_genis_min,roty_genis_max);
	if(Ana.Sans(rot_denge_o)){frx*=-1f;}	// denge
	fx=frx;
	float frz=Random.Range(rot_genis_min,rot_genis_max);
	if(Ana.Sans(0.5f)) frz*=-1f;
	fy=frz;
	// The value from the roty_genis range goes in as yaw and the value from the rot_genis range
	// goes in as pitch.
	RotEmirVerSagaSolaYukariAsagi(fy,fx,fz);
	}
	}




	/// <summary>
	/// The amounts are relative and are added to the current angles. The Euler and Quad variants
	/// instead turn an absolute target into the difference from the current angle.
	/// </summary>
	void RotEmirVerSagaSolaYukariAsagi(float x,float y,float t){
	rot_sureci_b=false;
	rot_nihai_x=x;
	rot_nihai_y=y;
	rot_hedef_t=t;
	rot_emir_b=true;
	rot_top_x=0;
	rot_top_y=0;
	}


	void RotEmirVerQuad(Quaternion q,float t){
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



	float rotself_c;
	float rotself_t;
	float rotself_z;
	float rotself_dz;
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
	/// Every 1 to 6 s it picks a roll limit of 0..14 degrees and a step of 0.05..0.75 degrees, and
	/// half the time it negates both. It then rolls by that step every frame, whatever the frame
	/// time, until it passes the limit.
	/// </summary>
	void RotSelf(){
	rotself_c+=Time.deltaTime;
	if(rotself_c>rotself_t){
	rotself_c=0;
	rotself_t=Random.Range(1,7);
	rotself_dz=Random.Range(0.05f,0.75f);
	rotself_z=Random.Range(0,15);
	if(Ana.Sans(0.5f)){
	rotself_dz*=-1f;
	rotself_z*=-1f;
	}
	}
	if(rotself_dz<0){
	if(Ana.Aci180(transform.rotation.eulerAngles.z)>rotself_z)
	transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,transform.rotation.eulerAngles.z+rotself_dz);
	}
	else{
	if(Ana.Aci180(transform.rotation.eulerAngles.z)<rotself_z)
	transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,transform.rotation.eulerAngles.z+rotself_dz);
	}
	}



	/// <summary>
	/// A pending order always starts a fresh turn and resets the accumulators. Each frame adds
	/// deltaTime/rot_hedef_t of the total: 20 degrees over 0.4 s at 0.02 s per frame is 1 degree a
	/// frame for 20 frames.
	/// </summary>
	void Rot(){
	if(rot_sureci_b==false && rot_emir_b==true){
	rot_emir_b=false;
	rot_sureci_b=true;
	rot_top_x=0;
	rot_top_y=0;
	}
	if(rot_sureci_b==true){
	rot_dx=(Time.deltaTime*rot_nihai_x/rot_hedef_t);
	rot_dy=(Time.deltaTime*rot_nihai_y/rot_hedef_t);
	{//x
	// The last step on each axis is cut to what is left, so the total never overshoots. The turn
	// ends when either axis finishes.
	float v_mod1=Mathf.Abs(rot_nihai_x);
	float v_mod2=Mathf.Abs(rot_top_x);
	float v_kalan=v_mod1-v_mod2;
	float v_mod3=Mathf.Abs(rot_dx);
	if(v_kalan<v_mod3){		// asma engeli
	rot_dx=Mathf.Sign(rot_dx)*v_kalan;
	rot_sureci_b=false;
	}
	}
	{//y
	float v_mod1=Mathf.Abs(rot_nihai_y);
	float v_mod2=Mathf.Abs(rot_top_y);
	float v_kalan=v_mod1-v_mod2;
	float v_mod3=Mathf.Abs(rot_dy);
	if(v_kalan<v_mod3){
	rot_dy=Mathf.Sign(rot_dy)*v_kalan;
	rot_sureci_b=false;
	}
	}
	{// hesap 
	float v_x,v_y;
	v_x=transform.rotation.eulerAngles.x;
	v_y=transform.rotation.eulerAngles.y;
	transform.rotation=Quaternion.Euler(v_x+rot_dx,v_y+rot_dy,transform.rotation.eulerAngles.z);
	}
	rot_top_x+=rot_dx;
	rot_top_y+=rot_dy;
	}
	}




/////////////////////////	/////////////////////////	/////////////////////////	/////////////////////////	/////////////////////////
	void MovCtrl(){
	mov_mode=0;
	// Beyond Ana.THLIMB, forward motion stops and x and z are scaled by 0.99 each frame, pulling
	// toward the origin; x=200 becomes 198.
	if(	transform.position.x<-Ana.THLIMB 
	||	transform.position.z<-Ana.THLIMB 
	||	transform.position.x>Ana.THLIMB 
	||	transform.position.z>Ana.THLIMB 
	)
	{
	mov_mode=2;
	transform.position=new Vector3(transform.position.x*0.99f,transform.position.y,transform.position.z*0.99f);
	return;
	}
	// After a bounce, mode 1 holds for 0.5 s, and Mov then uses the slow speed hiz_sinirli.
	if(	yavaslatma_b==true){
	mov_mode=1;
	yavaslatma_c+=Time.deltaTime;
	if(yavaslatma_c>0.5f){
	yavaslatma_b=false;
	yavaslatma_c=0;
	}
	}
	}	


	void Mov(){
	switch(mov_mode){
	case 0:
	float v_v=hiz*1f;
	// In band 1 or 2, or while Ana.ates_kacismasi_b is set, the random cruise speed is replaced by
	// 1.1 times Ana.speedrun.
	if(mode_yilana==1||mode_yilana==2||Ana.ates_kacismasi_b==true){
	v_v=Ana.speedrun*1.1f;
	}
	Vector3 vec=transform.position+transform.TransformDirection(Vector3.forward*v_v*Time.deltaTime);
	transform.position=vec;
	break;

	case 1:
	Vector3 vec1=transform.position+transform.TransformDirection(Vector3.forward*hiz_sinirli*Time.deltaTime);
	transform.position=vec1;
	break;

	case 2:
	break;
	}	
	}




	/// <summary>
	/// Don turns off gravity, clears both velocities and puts the body to sleep. DonCoz only turns
	/// gravity back on.
	/// </summary>
	void Don(){
	gameObject.GetComponent<Rigidbody>().useGravity=false;
	GetComponent<Rigidbody>().velocity=new Vector3(0f,0f,0f);
	GetComponent<Rigidbody>().angularVelocity=new Vector3(0f,0f,0f);
	GetComponent<Rigidbody>().Sleep();
	don_b=true;
	}
	void DonCoz(){
	gameObject.GetComponent<Rigidbody>().useGravity=true;
	don_b=false;
	}


	bool carpzip;
	AudioSource as_1;
	AudioSource as_2;
	AudioSource as_3;
	float c_au;
	float t_au;
	float c_dead;
	float olu_c;
	string an0;
	string an1;
	string an2;
	string an3;
	string an4;
	ParticleSystem alev_ps;
	ParticleSystem patla_ps;
	void Anim(){
	if(mode==0){
	// After a hit, an3 plays within 0.3 units of the Ana.TerHLimitsiz height and an0 plays
	// elsewhere.
	if(transform.position.y-Ana.TerHLimitsiz(transform.position.x,transform.position.z)<0.3f){
	if(GetComponent<Animation>().IsPlaying(an3)==false)
	GetComponent<Animation>().CrossFade(an3,0.05f);
	}
	else{
	if(GetComponent<Animation>().IsPlaying(an0)==false)
	GetComponent<Animation>().CrossFade(an0,0.05f);
	}

	// Unscaled time keeps this timer running when timeScale is 0. Exp clears expimp, so the reward
	// is given once.
	olu_c+=Time.unscaledDeltaTime;
	if(olu_c>5f){
	Ana.PuanAdd(200);
	Ana.select_gold+=5;
	Ana.gorev_c++;
	if(Ana.gorev_c>=Ana.gorev_h)
	Ana.LevelOk();
	Exp();
	}
	}
	else{
	// While flying, an2 plays when pitch is above 1 degree, otherwise an1 with an instant
	// crossfade.
	if(Ana.Aci180(transform.rotation.eulerAngles.x)>1f){
	if(GetComponent<Animation>().IsPlaying(an2)==false)
	GetComponent<Animation>().CrossFade(an2,0.05f);
	}
	else{
	if(GetComponent<Animation>().IsPlaying(an1)==false)
	GetComponent<Animation>().CrossFade(an1,0.0f);
	}
	}
	}




/////////////	/////////////	/////////////	/////////////	/////////////	/////////////	/////////////	/////////////	/////////////

	void Au(){
	// After a hit, both sources stop. While flying, every 0.4 to 0.8 s the volume is set to full
	// in bands 1 and 2 or while escaping, otherwise to 80%, and one source chosen at random is
	// started if it is idle.
	if(mode==0){
	if(as_1.isPlaying==true) as_1.Stop();
	if(as_2.isPlaying==true) as_2.Stop();
 	return;
 	}
	c_au+=Time.deltaTime;
	if(c_au>t_au){
	if(mode_yilana==1||mode_yilana==2||Ana.ates_kacismasi_b==true){
	as_1.volume=Ana.set_sound;
	as_2.volume=Ana.set_sound;
	}
	else{
	as_1.volume=Ana.set_sound*0.8f;
	as_2.volume=Ana.set_sound*0.8f;
	}
	c_au=0;
	t_au=Random.Range(0.4f,0.8f);
	if(Ana.Sans(0.5f)){
	if(as_1.isPlaying==false) as_1.Play();
	}
	else{
	if(as_2.isPlaying==false) as_2.Play();
	}
	}	
	}


//////////////////////	//////////////////////		//////////////////////		//////////////////////



	void OnCollisionEnter(Collision co) {
	if(co.collider.name[0]=='T')return;
	// Padding makes s[4] and Substring(0,4) valid for short names. For "kaya3", c is '3' and sets
	// carpma; for "kaya", c comes from the padding as '1', which gives a bounce.
	string s=co.collider.name+"12345"; char c=s[4]; s=s.Substring(0,4);
	if(s=="arro"){
	Vuruldun();
	return;
	}
	if(s=="kaya"){
	if(c=='3' || c=='4' || c=='5'){
	carpma=true;	//devir	
	}
	else{
	carpzip=true;
	yavaslatma_b=true;
	}
	}
	else 
	if(s=="agac") carpma=true;
	else
	if(s=="odun" || s=="muce"|| s=="mant"){
	if(Ana.Sans(0.6f)) {
	carpzip=true;	//zipla
	yavaslatma_b=true;
	}
	else carpma=true;	//devir
	}
	
	// Every carpma also triggers the 0.5 s slowdown in MovCtrl.
	if(carpma==true)yavaslatma_b=true;
	}


	void OnTriggerEnter(Collider co) {
	// The padding makes Substring(0,5) valid for names shorter than five characters.
	string s=co.name+"abcde";
	s=s.Substring(0,5);
	if(s=="arrow") {
	Vuruldun();
	return;
	}
	}
	

	/// <summary>
	/// Only the first hit counts: it adds 50+2*vurus_puan points, restarts the death timer and
	/// switches Update to the falling branch.
	/// </summary>
	public void Vuruldun(){
	if(mode==0)return;
	if(mode!=0){
	Ana.PuanAdd((uint)(50+2*Ana.vurus_puan));
	}
	olu_c=0f;
	mode=0;
	}




	/// <summary>
	/// Turns off the collider and physics and clears expimp, so Update returns at once until Imp
	/// runs again.
	/// </summary>
	void Exp(){
	expimp=false;
	GetComponent<Animation>().Stop();
	gameObject.transform.position=new Vector3(0f,1234567f,0f);
	gameObject.GetComponent<Rigidbody>().useGravity=false;
	cldr.enabled=false;
	GetComponent<Rigidbody>().velocity=new Vector3(0f,0f,0f);
	GetComponent<Rigidbody>().angularVelocity=new Vector3(0f,0f,0f);
	GetComponent<Rigidbody>().Sleep();
	}


	void Imp(uint renk_zorluk){
	// renk_zorluk is level*1000+index, so 2017 gives level 2 and index 17. The entry's renk also
	// picks the texture from tx.
	uint level=renk_zorluk/1000u;
	uint index=renk_zorluk-(level*1000u);
	if(Ana.levs[level].avlar[index].renk==2||Ana.levs[level].avlar[index].renk==3)
	beyaz_b=true;
	else
	beyaz_b=false;
	rende.material.mainTexture=tx[Ana.levs[level].avlar[index].renk];
	rende.enabled=true;
	cldr.enabled=true;
	gameObject.GetComponent<Rigidbody>().useGravity=true;
	expimp=true;
	carpma=false;
	don_b=false;
	mode=2;
	hiz_sinirli=1f;
	mov_mode=0;
	idle_o=0.8f;
	idle_min_t=0.5f;
	idle_max_t=2f;

	float ham,v_m,oran;
	// The difficulty factor starts at 0.5, so with man_zorluk 0 a value of 0.8 gives oran 0.4.
	float carpan=Ana.man_zorluk+0.5f;
	{//hiz
	ham=Ana.levs[level].avlar[index].hiz_p;
	oran=carpan*ham;
	if(oran>1f) oran=1f;
	// oran 0 gives speed changes every 2.5 to 10 s; oran 1 gives every 0.5 to 2 s.
	hiz_min_t=0.5f+2.0f*(1.0f-oran);
	hiz_max_t=hiz_min_t*4f;
	hiz_t=1;
	ham=Ana.levs[level].avlar[index].hiz_v;
	oran=carpan*ham;
	if(oran>1f) oran=1f;
	// Cruise speed runs from 0.6 to 1.3 times speedrun at the low end, with the top 1.5 times
	// that, e.g. 1.95*speedrun when oran is 1.
	hiz_min=(0.6f+0.7f*oran)*Ana.speedrun;
	hiz_max=hiz_min*1.5f;
	hiz=Ana.speedrun;
	}
	{//rot
	ham=Ana.levs[level].avlar[index].rot_p;
	oran=carpan*ham;
	if(oran>1f) oran=1f;
	// Each value read from the hunt entry is scaled by difficulty and clamped to 1, so each range
	// below has fixed ends. Turn interval: oran 0 gives 0.6 to 1.8 s, oran 1 gives 0.1 to 0.3 s.
	rot_min_t=0.1f+0.5f*(1.0f-oran);
	rot_max_t=rot_min_t*3f;
	rot_t=1;
	ham=Ana.levs[level].avlar[index].rot_t;
	oran=carpan*ham;
	if(oran>1f) oran=1f;
	// For oran from 0 to 1, the result is 0.01 to 0.2 once multiplied by 0.1.
	roty_sertlik=0.1f+1.9f*(1.0f-oran);
	roty_sertlik*=0.1f;	
	ham=Ana.levs[level].avlar[index].rot_y;
	oran=carpan*ham;
	if(oran>1f) oran=1f;
	// Yaw turn size is 5 to 22 degrees at minimum, and up to four times that, 88 degrees, at
	// maximum.
	roty_genis_min=5.0f+17.0f*oran;
	roty_genis_max=roty_genis_min*4f;	
	ham=Ana.levs[level].avlar[index].rot_o;
	// Uses the raw rot_o value without difficulty scaling: 0 gives a 0.9 chance of flipping pitch
	// and 1 gives 0.1.
	rot_denge_o=0.1f+0.8f*(1.0f-ham);
	ham=Ana.levs[level].avlar[index].ekA;
	oran=carpan*ham;
	if(oran>1f) oran=1f;
	// The pitch range runs from 1..4 degrees at oran 0 up to 8..32 degrees at oran 1.
	rot_genis_min=1f+7f*oran;
	rot_genis_max=rot_genis_min*4f;
	ham=Ana.levs[level].avlar[index].ekB;
	oran=carpan*ham;
	if(oran>1f) oran=1f;
	zor_x=oran;
	}
	// Particles left running from an earlier use are stopped so the creature reappears without
	// effects.
	if(alev_ps.isPlaying==true) alev_ps.Stop();
	if(patla_ps.isPlaying==true) patla_ps.Stop();
	}





	void Meco(GameObject go){
	}


}
