/*
 * Destroys every object that enters this trigger unless it is tagged Player.
 */
using UnityEngine;

public class Eliminar : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other){
		if(!other.tag.Equals("Player")){
			Destroy(other.gameObject);
		}
	}
}
