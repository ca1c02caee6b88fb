using UnityEngine;

public class PlayerControllers : MonoBehaviour {

	//El jugador no recibe dano
	public bool innumerable;
	public int nRespawn;
	public Animator animatorPlayer;
}
