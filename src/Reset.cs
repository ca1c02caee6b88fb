/*
 * When the Player enters this trigger, every direct child of PadreSuelo and PadreEnemigos moves
 * left by the player's x, then the player is placed at x -0.5. With the player at x 120, a ground
 * piece at 130 ends at 10.
 */
using UnityEngine;

public class Reset : MonoBehaviour {

	public Generico scriptGenerico;

	// Use this for initialization
	void Start () {
		if (scriptGenerico == null) {
			scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.transform.tag.Equals ("Player")) {
			float pos;
			Vector3 auxPos,auxPosSuelo;
			pos = other.transform.position.x;
			foreach(Transform go in scriptGenerico.PadreSuelo){
				auxPosSuelo = go.position;
				auxPosSuelo.x -= pos;
				go.position = auxPosSuelo;
			}

			foreach(Transform padreEnemigo in scriptGenerico.PadreEnemigos){
				auxPos = padreEnemigo.position;
				auxPos.x -= pos;
				padreEnemigo.position = auxPos;
			}
		
			other.transform.position = new Vector3(-0.5f,other.transform.position.y, other.transform.position.z);
		}
	}
}
