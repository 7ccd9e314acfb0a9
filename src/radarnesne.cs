using UnityEngine;

/// <summary>
/// One radar entry: what kind of animal (tur: 0 ground, 1 bird), how far from the hunter (mes) and
/// where it stands (pos). Ana.rn holds ten of them, nearest first.
/// </summary>
public class radarnesne {
	public int tur;
	public float mes;
	public Vector3 pos;
}
