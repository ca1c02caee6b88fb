using UnityEngine;

public class RotarInfinito : MonoBehaviour {

	//Capa del fondo: 0, 1 o 2
	public int i;
}
