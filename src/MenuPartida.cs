/*
 * Drives the in-game pause and options menus. It opens and closes the options panel, switches
 * music and sound through FuncionesGenericas, and keeps each choice both in VariablesGenerales and
 * in PlayerPrefs as the string "true" or "false". Leaving the pause menu restores the cached game
 * speed and resumes play.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPartida : MonoBehaviour {

	public Generico scriptGenerico;
	public GameObject MenuOpciones;
	public Toggle Musica;
	public Toggle Sonido;
	public FuncionesGenericas scriptFuncionesGenericas;
	
	
	void Start () {
		
		if(scriptGenerico == null){	
			scriptGenerico= GameObject.FindGameObjectWithTag ("Generico").GetComponent<Generico>();		
		}
		
		if (scriptFuncionesGenericas == null) {
			scriptFuncionesGenericas = GameObject.FindGameObjectWithTag ("Generico").GetComponent<FuncionesGenericas>();
		}
		
		
	}
	

	void Update () {
		
	}
	
	public void SalirMenuOpciones(){	
		scriptFuncionesGenericas.reproducirSonido(3);
		MenuOpciones.SetActive (false);
	}
	public void ModificarMusica(){
		// The toggles are inverted: a checked toggle means music is off, so isOn stores "false".
		if (Musica.isOn) {
			VariablesGenerales.musica = "false";
			PlayerPrefs.SetString ("Musica", "false");
		} else {
			VariablesGenerales.musica = "true";
			PlayerPrefs.SetString ("Musica", "true");
		}
		scriptFuncionesGenericas.reproducirSonido(3);
		scriptFuncionesGenericas.MutearMusica (VariablesGenerales.musica);
	}
	
	public void ModificarSonido(){
		if (Sonido.isOn) { 
			// The click sound plays only when muting, before the mute is applied.
			scriptFuncionesGenericas.reproducirSonido(3);
			VariablesGenerales.sonido = "false";
			PlayerPrefs.SetString ("Sonido", "false");			
			
		} else {
			VariablesGenerales.sonido = "true";
			PlayerPrefs.SetString ("Sonido", "true");
		}
		scriptFuncionesGenericas.MutearSonido (VariablesGenerales.sonido);
	}
	
	
	public void ActivarMenuOpciones(){
		scriptFuncionesGenericas.reproducirSonido(3);
		// Toggles are set to the inverse of the stored strings, matching the inverted meaning used
		// by the change handlers.
		if (VariablesGenerales.sonido == "true") { 
			Sonido.isOn=false;			
			
		} else {
			Sonido.isOn=true;
		}
		
		if (VariablesGenerales.musica == "true") { 
			Musica.isOn=false;			
			
		} else {
			Musica.isOn=true;
		}
		
		MenuOpciones.SetActive (true);
	}
	
	
	public void SalirMenuPartida(){
		scriptFuncionesGenericas.reproducirSonido(3);
		gameObject.SetActive(false);
		// Restores the speed kept in Globales.speedcache before gameState resumes play.
		Globales.speed=Globales.speedcache;
		scriptGenerico.gameState = true;
		
		scriptGenerico.GetComponent<InfoPlayer>().ActualizarTextoMonedas();		
	}	
}
