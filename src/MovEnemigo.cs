using UnityEngine;

public class MovEnemigo : MonoBehaviour {
	private GameObject Generico;

	public float x; //POSICION
	public bool enemigoEnMovimiento; //eSTA EN MOVIMIENTO EL ENEMIGO
	private float speed ; //DIRECCION DE VELOCIDAD
	private bool estatico; //ESTA EN ESTADO ESTATICO EL ENEMIGO
	public Transform sueloCheck; //SUELO CHECK PARA CUANDO ALCANCE ESTATICO Y QUE NO SALTE DE ALTURAS
	public LayerMask layerTocarSuelo; //MARCAR QUE LAYER SE VA A CAPTAR SUELO
	public bool tocarSuelo; //SI EL ENEMIGO TOCA EL SUELO

	public bool siendoAtacado; //PARA QUE CUANDO ATAQUE EL PLAYER AL ENEMIGO, EL ENEMIGO SE MUEVA SUAVEMENTE

	// Use this for initialization
	void Start () {
		speed = 0.5f;
		estatico = true;

		if (Generico == null) {
			Generico = GameObject.FindGameObjectWithTag("Generico");
		}

		tocarSuelo = Physics2D.OverlapCircle (sueloCheck.position, 0.1f, layerTocarSuelo);

	}

	// Update is called once per frame
	void Update () {
		if (Generico.GetComponent<Generico> ().gameState) {
			x = GetComponent<Rigidbody2D> ().velocity.x; //USO DEL GRAFICO PARA MIRAR LA VELOCIDAD

			if (tocarSuelo && transform.position.y > sueloCheck.position.y) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, 0);
				GetComponent<Rigidbody2D> ().gravityScale = 0;
			} else {
				GetComponent<Rigidbody2D> ().gravityScale = 1;
			}

			if (!estatico) {	
				transform.Translate (-Globales.speed * speed * Time.deltaTime, 0, 0);
			}
		}
	}

	void FixedUpdate(){
		if (Generico.GetComponent<Generico> ().gameState) {
			if (enemigoEnMovimiento && siendoAtacado == false) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (-3, 0);
			}
		}
	}

	public void setSpeed(int num){
		speed = num;
	}

	public void setEstatico(bool stat){
		estatico = stat;
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Pinchos") {
			if(GetComponent<Rigidbody2D> ().velocity.x > 0){
				GetComponent<InfoEnemigo> ().RestarVida (GetComponent<InfoEnemigo> ().vida * 0.3f,1);
				GetComponent<InfoEnemigo> ().actualizarBarraVida ();

				float referenciaDano = GetComponent<InfoEnemigo> ().vida * 0.3f;
				
				GameObject objetoTexto = (GameObject)Instantiate (Generico.GetComponent<Generico> ().todosPrefabs.prefabTextos, new Vector3 (transform.position.x + 1, transform.position.y + 1, -1), Quaternion.identity);
				if (referenciaDano % 1 < 0.1f) {
					objetoTexto.GetComponent<TextoDano> ().cambiarTexto (referenciaDano.ToString ("0"));
				} else {
					objetoTexto.GetComponent<TextoDano> ().cambiarTexto (referenciaDano.ToString ("0.0"));
				}
			}
		}

	}
}
