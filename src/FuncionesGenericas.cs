/*
 * Shared level helpers on the Generico object: sound playback and muting, the speed and potion
 * labels, and random drops. Potion and drop code reads counters and prefabs from the Generico
 * component on the same GameObject, so both must sit together, as CrearNivel places them.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuncionesGenericas : MonoBehaviour {

	public bool activadoBoss;
	public bool escarabajo;
	//Rugido recargandose
	public bool rugido;
	//Turnos que tarda en recargarse el rugido
	public float tiempoRugido;
	//Turnos de la escena, antes de los objetos
	public float tiempoRugidoEscena;
	public float[] tresVelocidades;
	public GameObject magiaPlayer;
	public GameObject rugidoPlayer;
	public GameObject lightMain;

	[Header("Sonidos")]
	public AudioSource audioSourceSonidoImpacto;
	public AudioSource audioBolaFuego;
	public AudioSource audioSonidos;
	public AudioSource audioMusica;
	public AudioClip[] sonidos;

	[Header("Textos")]
	public Text textoVelocidad;
	public Text textoPocionesVida;
	public Text textoPocionesMana;

	/// <summary>
	/// Copies the configured roar recharge into the scene counter once, at start.
	/// </summary>
	void Awake(){
		tiempoRugidoEscena = tiempoRugido;
	}

	public void reproducirSonido(int i){
		audioSonidos.PlayOneShot(sonidos[i], 1f);
	}

	/// <summary>
	/// Only the exact, case-sensitive string "true" unmutes; any other text mutes.
	/// </summary>
	public void MutearMusica(string s){
		audioMusica.mute = !s.Equals("true");
	}

	public void MutearSonido(string s){
		bool mute = !s.Equals("true");
		audioSonidos.mute = mute;
		audioSourceSonidoImpacto.mute = mute;
		audioBolaFuego.mute = mute;
	}

	public void ActualizarTextoVelocidad(){
		textoVelocidad.text = Globales.speed.ToString();
	}

	public void ActualizarTextosPociones(){
		textoPocionesVida.text = GetComponent<Generico>().PocionesVida.ToString();
		textoPocionesMana.text = GetComponent<Generico>().PocionesMana.ToString();
	}

	public void Monedas(Vector3 pos){
		GameObject[] monedas = GetComponent<Generico>().todosPrefabs.prefabMonedas;
		// Integer Random.Range excludes its upper bound, so 1 to 3 coins drop, each kind chosen at
		// random.
		int cantidad = Random.Range(1, 4);
		for(int i = 0; i < cantidad; i++){
			Instantiate(monedas[Random.Range(0, monedas.Length)], pos, Quaternion.identity);
		}
	}

	public void Pociones(Vector3 pos){
		//Una de cada cinco veces
		if(Random.Range(0, 100) < 20){
			// A 0 or 1 roll picks health or mana evenly. The labels refresh only when a potion was
			// granted.
			if(Random.Range(0, 2) == 0){
				GetComponent<Generico>().PocionesVida++;
			}else{
				GetComponent<Generico>().PocionesMana++;
			}
			ActualizarTextosPociones();
		}
	}

	public void Llave(Vector3 pos){
		//Una de cada diez veces
		if(Random.Range(0, 100) < 10){
			Instantiate(GetComponent<Generico>().todosPrefabs.prefabLlave, pos, Quaternion.identity);
		}
	}
}
