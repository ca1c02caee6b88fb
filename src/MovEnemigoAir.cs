using UnityEngine;

public class MovEnemigoAir : MonoBehaviour {
	private GameObject Generico;
	int itocuh;
	float ataque;
	
	Vector3 posraton = new Vector3();

	void Start(){
		if (Generico == null) {
			Generico = GameObject.FindGameObjectWithTag("Generico");
		}
		ataque = Generico.GetComponent<InfoPlayer>().ataque;

	}

	void Update () {

		itocuh = 0;
		while(itocuh < Input.touchCount){
			if(Input.GetTouch(itocuh).phase == TouchPhase.Began) 
			{    
				posraton =  Camera.main.ScreenToWorldPoint(Input.GetTouch(itocuh).position );
				RaycastHit2D hitInfo = Physics2D.Raycast(posraton, Vector2.zero);
				
				if(hitInfo.collider != null && hitInfo.collider.tag == "EnemigoVolador" && hitInfo.collider.transform.parent == transform){
					float auxAtaque = Random.Range(ataque*0.8f,ataque*1.2f);
					GetComponent<InfoEnemigo>().RestarVida(auxAtaque,1);
					transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right*150);	
				}
			}
			itocuh ++;
		}


	}
	
	void FixedUpdate(){
		if(GetComponent<Rigidbody2D>().velocity.x > 0){
			transform.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 5);
		}

		if(transform.position.y < 0.92f){
			transform.position = new Vector2(transform.position.x,0.92f);
		}
	}

	
}
