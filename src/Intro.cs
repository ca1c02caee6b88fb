using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

	public GameObject historia;

	//Los dos botones de idioma: "ESP" o "ENG", y empieza la historia en ese idioma
	public void ElegirIdioma(string idioma){
		VariablesGenerales.idioma = idioma;
		historia.SetActive(true);
	}

	//Primera partida en este equipo: aun no hay ajustes de sonido ni musica
	public void PrimeraPartida(){
		PlayerPrefs.SetString("Sonido", "true");
		PlayerPrefs.SetString("Musica", "true");
		AceptarNuevaPartida();
	}

	public void AceptarNuevaPartida(){
		PlayerPrefs.SetString("Idioma", VariablesGenerales.idioma);
		PlayerPrefs.SetInt("NuevaPartida", 1);
		PlayerPrefs.SetString("Nivel", "Level1");
		SceneManager.LoadScene("Level1");
	}
}
