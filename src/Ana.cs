using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game manager on the scene object "Ana": the map and hunt constants, the level start, the
/// score, the menu state, the settings, the radar list, the animals' strike on the hunter and the
/// hunter's controls. Its Update runs before the other scripts'.
/// </summary>
public class Ana : MonoBehaviour {

	//Harita: the map half-size, the edge zone where animals stop or turn, and the outer limit for birds
	public const float TH=100f;
	public const float THLIM=110f;
	public const float THLIMB=120f;
	public const float su_y=1f;			//water level
	public const float kus_min_y=5f;	//bird height band above the terrain
	public const float kus_max_y=20f;
	//Distance bands to the hunter: near (attack), chase, far
	public const float yakin_mesa=10f;
	public const float kova_mesa=30f;
	public const float uzak_mesa=100f;
	public const float LIM_SALDIRI_MES=6f;	//an attacker stops this close
	public const float donma_t=3f;		//off screen this long: frozen
	public const float donma2_t=3f;		//the same for birds
	public const float speedrun=10f;
	public const float man_zorluk=0.5f;
	public const int vurus_puan=10;
	const float UZAK=99999f;

	//Sahne
	public static GameObject aaaa;
	public static GameObject aaaaBas;
	public static GameObject yilannokta;
	public static Camera play_cam;
	public static AudioSource as_click1;
	static AudioSource as_muzik;
	public static UISlider Slider_music_sets;
	public static UISlider Slider_sound_sets;
	public static UIPopupList uipoplist_pause_cam;

	//HUD parts, registered by their own scripts
	public static UILabel ctrl_puan;
	public static UILabel ctrl_time;
	public static UILabel ctrl_uclabel;
	public static UILabel ctrl_zehirlabel;
	public static UISlider ctrl_enerji;
	public static GameObject ctrl_pauseSprite;
	public static UILabel puan1,puan2,puan3;
	public static bool puan1_b,puan2_b,puan3_b;

	//Oyun
	public static lev[] levs=lev.Hepsi();
	public static int lev_i;
	public static bool game_b;
	public static int gorev_c;
	public static int gorev_h;
	public static uint puan;
	public static int select_gold;
	public static List<radarnesne> rn=new List<radarnesne>();
	public static float enkuc_mes;

	//Menu: 0 main menu, 5 playing, 6 paused; re_b asks Update to apply m
	public static int m=5;
	public static bool re_b;
	public static bool ilk_frame_b=true;
	public static int m4a,m5a,m5b,m7a;
	public static int gecis_ilk_m;
	public static int gecis_timer_c;
	public static bool ates_kacismasi_b;

	//Settings
	public static float set_sound=1f;
	public static float set_music=1f;
	public static int set_cam;
	public static bool pause_set_b;

	//Strike: the attacker, its push, and how long the hunter is held
	public static bool saldiri_var_b;
	public static GameObject saldiran_go;
	public static bool yakin_av_var;
	public static bool darbe_direk_b;
	public static float darbe_c;
	public static float darbe_t;
	public static Vector3 darbe_kuvvet;

	//Controls
	public static bool ctrl_walk_b;
	public static bool ctrl_attack_b;
	public static bool ctrl_paw_b;
	static bool attack_onceki_b;

	//Store tiles
	public static string[] mygames_adres={"oyun.bir","oyun.iki","oyun.uc","oyun.dort"};
	public static string[] mygames_labels={"Oyun 1","Oyun 2","Oyun 3","Oyun 4"};
	public static Texture[] mygames_texs={new Texture("oyun1"),new Texture("oyun2"),new Texture("oyun3"),new Texture("oyun4")};
	public static int rek1_no,rek2_no,rek3_no;
	public static int[] tiklar;

	void Start () {
		aaaa=GameObject.Find("aaaa");
		aaaaBas=GameObject.Find("aaaaBas");
		yilannokta=GameObject.Find("yilannokta");
		Slider_music_sets=GameObject.Find("Slider_music_sets").GetComponent<UISlider>();
		Slider_sound_sets=GameObject.Find("Slider_sound_sets").GetComponent<UISlider>();
		play_cam=Camera.main;
		AudioSource[] au=GetComponents<AudioSource>();
		as_click1=au[0];
		as_muzik=au[1];
		//
		m=5;re_b=false;ilk_frame_b=true;game_b=false;lev_i=0;puan=0;select_gold=0;
		saldiri_var_b=false;yakin_av_var=false;saldiran_go=null;pause_set_b=false;puan1_b=puan2_b=puan3_b=false;
		ctrl_walk_b=ctrl_attack_b=ctrl_paw_b=attack_onceki_b=false;
		//
		set_sound=PlayerPrefs.GetFloat("set_sound",1f);
		set_music=PlayerPrefs.GetFloat("set_music",1f);
		set_cam=PlayerPrefs.GetInt("set_cam",0);
		Slider_sound_sets.value=set_sound;
		Slider_music_sets.value=set_music;
		SetSound();
		SetMusic();
		//
		rek1_no=Random.Range(0,mygames_adres.Length);
		do{rek2_no=Random.Range(0,mygames_adres.Length);}while(rek2_no==rek1_no);
		do{rek3_no=Random.Range(0,mygames_adres.Length);}while(rek3_no==rek1_no || rek3_no==rek2_no);
		tiklar=new int[mygames_adres.Length];
		RadarSifirla();
	}

	void Update () {
		if(ilk_frame_b){
			if(set_cam>=0 && set_cam<uipoplist_pause_cam.items.Count){
				uipoplist_pause_cam.value=uipoplist_pause_cam.items[set_cam];
			}
			ilk_frame_b=false;
		}
		if(re_b){
			re_b=false;
			if(m==6){
				Time.timeScale=0;
			}else if(m==5){
				Time.timeScale=1;
			}else if(m==0){
				game_b=false;
			}
		}
		if(m==5 && game_b==false){
			LevBasla();
		}
		RadarSifirla();
		//
		if(saldiri_var_b){
			if(darbe_direk_b){
				aaaa.GetComponent<Rigidbody>().AddForce(darbe_kuvvet);
				darbe_direk_b=false;
			}
			darbe_c+=Time.deltaTime;
			if(darbe_c>darbe_t){
				saldiri_var_b=false;
			}
		}
		//
		if(ctrl_walk_b){
			aaaa.transform.position+=aaaa.transform.TransformDirection(Vector3.forward*speedrun*Time.deltaTime);
		}
		if((attack_onceki_b && ctrl_attack_b==false) || ctrl_paw_b){
			ctrl_paw_b=false;
			if(yakin_av_var && saldiran_go!=null){
				saldiran_go.SendMessage("HitFromAAAA",0.5f);
			}
		}
		attack_onceki_b=ctrl_attack_b;
	}

	static void RadarSifirla(){
		rn.Clear();
		for(int i=0;i<10;i++){
			rn.Add(new radarnesne{mes=UZAK});
		}
		enkuc_mes=UZAK;
	}

	/// <summary>
	/// Hunt i of the level goes to the scene animal av&lt;i&gt;, at a random land point inside THLIM.
	/// </summary>
	static void LevBasla(){
		av[] avlar=levs[lev_i].avlar;
		gorev_c=0;
		gorev_h=avlar.Length;
		for(int i=0;i<avlar.Length;i++){
			GameObject go=GameObject.Find("av"+i);
			float x,z;
			do{
				x=Random.Range(-THLIM,THLIM);
				z=Random.Range(-THLIM,THLIM);
			}while(TerH(x,z)<=su_y);
			go.transform.position=new Vector3(x,TerH(x,z),z);
			go.SendMessage("Meco",GameObject.Find("meco"+i));
			go.SendMessage("Imp",(uint)(lev_i*1000+i));
		}
		game_b=true;
	}

	public static void LevelOk(){
		game_b=false;
		if(lev_i+1<levs.Length){
			lev_i++;
		}else{
			m=0;
			re_b=true;
		}
	}

	/// <summary>The angle in (-180,180].</summary>
	public static float Aci180(float a){
		a%=360f;
		if(a>180f){
			a-=360f;
		}else if(a<=-180f){
			a+=360f;
		}
		return a;
	}

	/// <summary>True with chance p.</summary>
	public static bool Sans(float p){
		return Random.value<p;
	}

	public static float TerHLimitsiz(float x,float z){
		Terrain t=Terrain.activeTerrain;
		return t.SampleHeight(new Vector3(x,0f,z))+t.transform.position.y;
	}

	public static float TerH(float x,float z){
		return TerHLimitsiz(Mathf.Max(-TH,Mathf.Min(TH,x)),Mathf.Max(-TH,Mathf.Min(TH,z)));
	}

	public static void PuanAdd(uint p){
		puan+=p;
		ctrl_puan.text=puan.ToString();
		if(!puan1_b){
			puan1_b=true;puan1.text="+"+p;
		}else if(!puan2_b){
			puan2_b=true;puan2.text="+"+p;
		}else if(!puan3_b){
			puan3_b=true;puan3.text="+"+p;
		}
	}

	public static void SaveSet(){
		PlayerPrefs.SetFloat("set_sound",set_sound);
		PlayerPrefs.SetFloat("set_music",set_music);
		PlayerPrefs.SetInt("set_cam",set_cam);
		PlayerPrefs.Save();
	}

	public static void SetSound(){
		as_click1.volume=set_sound;
	}

	public static void SetMusic(){
		as_muzik.volume=set_music;
	}
}
