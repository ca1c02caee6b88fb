/*
 * Lets a touch hit this flying enemy. Each touch that begins on a collider tagged EnemigoVolador,
 * whose parent is this object, deals between 0.8 and 1.2 times the player's ataque through
 * InfoEnemigo and pushes the enemy right. ataque is read once in Start.
 */
using UnityEngine;

public class MovEnemigoAir : MonoBehaviour {
	private GameObject Generico;
	int itouch;
	float ataque;
	
	Vector3 posraton = new Vector3();

	void Start(){
		if (Generico == null) {
			Generico = GameObject.FindGameObjectWithTag("Generico");
		}
		ataque = Generico.GetComponent<InfoPlayer>().ataque;

	}

	void Update () {

		itouch = 0;
		while(itouch < Input.touchCount){
			if(Input.GetTouch(itouch).phase == TouchPhase.Began) 
			{    
				posraton =  Camera.main.ScreenToWorldPoint(Input.GetTouch(itouch).position );
				RaycastHit2D hitInfo = Physics2D.Raycast(posraton, Vector2.zero);
				
				if(hitInfo.collider != null && hitInfo.collider.tag == "EnemigoVolador" && hitInfo.collider.transform.parent == transform){
					float auxAtaque = Random.Range(ataque*0.8f,ataque*1.2f);
					GetComponent<InfoEnemigo>().RestarVida(auxAtaque,1);
					transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right*150);	
				}
			}
			itouch ++;
		}


	}
	
	/// <summary>
	/// Rightward motion is damped by a small leftward force each physics step, and y is never left
	/// below 0.92.
	/// </summary>
	void FixedUpdate(){
		if(GetComponent<Rigidbody2D>().velocity.x > 0){
			transform.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 5);
		}

		if(transform.position.y < 0.92f){
			transform.position = new Vector2(transform.position.x,0.92f);
		}
	}

	
}
