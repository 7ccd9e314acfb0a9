
/// <summary>
/// One hunt of a level: the texture (renk) and the tuning values that Imp reads, each 0 or 1 and
/// scaled there by (man_zorluk+0.5).
/// </summary>
public class av {
	public uint renk;
	public uint hiz_p, hiz_v;
	public uint rot_p, rot_t, rot_y, rot_o;
	public uint ekA, ekB;
}

/// <summary>
/// A level: its hunts. Hunt i goes to the scene animal av&lt;i&gt;, so each level hunts one of every
/// species (av0..av14), in its own colour and harder than the one before.
/// </summary>
public class lev {
	public av[] avlar;

	public const int AV_SAYISI=15;

	public static lev[] Hepsi(){
		return new lev[]{
			Yap(0,0,1,0),	// slow, short anger, no courage
			Yap(1,1,1,0),	// quick
			Yap(2,1,0,1),	// quick, long anger, brave
		};
	}

	static lev Yap(uint renk,uint zor,uint ekA,uint ekB){
		lev l=new lev();
		l.avlar=new av[AV_SAYISI];
		for(int i=0;i<AV_SAYISI;i++){
			l.avlar[i]=new av{renk=renk,hiz_p=zor,hiz_v=zor,rot_p=zor,rot_t=zor,rot_y=zor,rot_o=zor,ekA=ekA,ekB=ekB};
		}
		return l;
	}
}
