/*
 * Lets the player spend available points on five attributes. Each button handler checks
 * InfoPlayer.puntos, raises the matching stats on InfoPlayer, grows one fill bar in barraAtributo,
 * spends one point and stores that bar's fill in PlayerPrefs. Start first resolves the InfoPlayer
 * and FuncionesGenericas references, then either restores the bars from PlayerPrefs or zeroes both
 * the bars and the stored values. The saved values are bar fractions, not point counts, so the
 * order of barraAtributo must match the keys: physical attack, magic attack, defence,
 * intelligence, luck.
 */
using UnityEngine;
using UnityEngine.UI;


public class BotonesSubirAtributos : MonoBehaviour {

	public InfoPlayer scriptInfoPlayer;
	public FuncionesGenericas scriptFuncionesGenericas;
	/// <summary>
	/// Needs at least five objects carrying an Image; indices 0 to 4 are used directly.
	/// </summary>
	public GameObject[] barraAtributo;
	public GameObject panelInfoSubidaNivel;
	float ataqueFisico;
	float ataqueMagico;
	float defensa;
	float inteligencia;
	float suerte;
	
		
	// Use this for initialization
	void Start () {
		// Inspector assignments take precedence; the tag lookup is only a fallback, and it needs
		// an object tagged "Generico" to exist.
		if (scriptInfoPlayer == null) {
			scriptInfoPlayer = GameObject.FindGameObjectWithTag ("Generico").GetComponent<InfoPlayer>();
		}
		
		if (scriptFuncionesGenericas == null) {
			scriptFuncionesGenericas = GameObject.FindGameObjectWithTag ("Generico").GetComponent<FuncionesGenericas>();
		}
		
		
		// When partidaNueva is true the bars are rebuilt from PlayerPrefs; otherwise the bars and
		// all five stored keys are set to zero, so earlier progress does not show.
		if (scriptInfoPlayer.partidaNueva) {
			Debug.Log("NO-NUEVA");		
			LeerAtributosJugador();
		}else {
			Debug.Log("NUEVA");		
			barraAtributo[0].GetComponent<Image>().fillAmount = 0.0f;
			barraAtributo[1].GetComponent<Image>().fillAmount = 0.0f;
			barraAtributo[2].GetComponent<Image>().fillAmount = 0.0f;
			barraAtributo[3].GetComponent<Image>().fillAmount = 0.0f;
			barraAtributo[4].GetComponent<Image>().fillAmount = 0.0f;
			PlayerPrefs.SetFloat("AtaqueFisico", 0);
			PlayerPrefs.SetFloat("AtaqueMagico", 0);
			PlayerPrefs.SetFloat("Defensa", 0);
			PlayerPrefs.SetFloat("Inteligencia", 0);
			PlayerPrefs.SetFloat("Suerte", 0);		
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void AtaqueFisico(){

		
		// A spend needs a positive balance; with zero points the click does nothing and no sound
		// plays.
		if(scriptInfoPlayer.puntos>0){
			scriptFuncionesGenericas.reproducirSonido(3);
			scriptInfoPlayer.ataqueAtributoJugador +=1;
			// Each point adds one thirtieth of the bar, so about 30 points fill it; Image clamps
			// fillAmount to the range 0 to 1.
			barraAtributo[0].GetComponent<Image>().fillAmount+=0.0333333f; 		
			scriptInfoPlayer.puntos-=1;				
			scriptInfoPlayer.ActualizarTextoPuntos();
			
			// The stored value is the bar fraction: after three points it is about 0.1, which
			// LeerAtributosJugador writes straight back into the bar.
			ataqueFisico = barraAtributo[0].GetComponent<Image>().fillAmount;
			PlayerPrefs.SetFloat("AtaqueFisico" , ataqueFisico);	
		}	
			
	}
	public void AtaqueMagico(){
		if(scriptInfoPlayer.puntos>0){
			scriptFuncionesGenericas.reproducirSonido(3);
			scriptInfoPlayer.ataqueMagicoJugador +=1;
			barraAtributo[1].GetComponent<Image>().fillAmount+=0.0333333f;
			scriptInfoPlayer.puntos-=1;
			scriptInfoPlayer.ActualizarTextoPuntos();
			
			ataqueMagico = barraAtributo[1].GetComponent<Image>().fillAmount;
			PlayerPrefs.SetFloat("AtaqueMagico" , ataqueMagico);
		}
	}
	public void Defensa(){
		if(scriptInfoPlayer.puntos>0){
			scriptFuncionesGenericas.reproducirSonido(3);
			// One defence point raises both physical and magical defence.
			scriptInfoPlayer.defensaJugador +=1;		
			scriptInfoPlayer.defensaMagicaJugador +=1;	
			barraAtributo[2].GetComponent<Image>().fillAmount+=0.0333333f;
			scriptInfoPlayer.puntos-=1;
			scriptInfoPlayer.ActualizarTextoPuntos();
			
			defensa = barraAtributo[2].GetComponent<Image>().fillAmount;
			PlayerPrefs.SetFloat("Defensa" , defensa);			
		}
	}
	public void Inteligencia(){

		if(scriptInfoPlayer.puntos>0){
			scriptFuncionesGenericas.reproducirSonido(3);
			// Each intelligence point adds 10 mana and 0.8 mana regeneration.
			scriptInfoPlayer.manaJugador += 10;
			scriptInfoPlayer.regeneracionManaJugador += 0.8f;
			barraAtributo[3].GetComponent<Image>().fillAmount+=0.0333333f;
			scriptInfoPlayer.puntos-=1;
			scriptInfoPlayer.ActualizarTextoPuntos();
			
			inteligencia = barraAtributo[3].GetComponent<Image>().fillAmount;
			PlayerPrefs.SetFloat("Inteligencia" , inteligencia);
			// InfoPlayer recomputes its values and redraws the mana bar after the save, so they
			// pick up the new mana figures.
			scriptInfoPlayer.AtributosNivel();
			scriptInfoPlayer.cargarAtributosArmas();	
			scriptInfoPlayer.actualizarBarraMana();
		}

	}
	public void Suerte(){
		
		if(scriptInfoPlayer.puntos>0){
			scriptFuncionesGenericas.reproducirSonido(3);
			scriptInfoPlayer.porcentajeCriticoJugador += 0.5f;	
			barraAtributo[4].GetComponent<Image>().fillAmount+=0.0333333f;
			scriptInfoPlayer.puntos-=1;
			scriptInfoPlayer.ActualizarTextoPuntos();
			
			suerte = barraAtributo[4].GetComponent<Image>().fillAmount;
			PlayerPrefs.SetFloat("Suerte" , suerte);
		}
	}
	
	public void SalirAtributos(){
		scriptFuncionesGenericas.reproducirSonido(3);
		// The player's attributes are restored through InfoPlayer before the panel is hidden.
		scriptInfoPlayer.RestaurarAtributosJugador();
		gameObject.SetActive(false);
	// If escarabajo is set, leaving resumes play through the gameState of the Generico component
	// and clears the flag, so this happens only once per opening.
	if (scriptFuncionesGenericas.escarabajo) {
				scriptInfoPlayer.GetComponent<Generico> ().gameState = true;		
				scriptFuncionesGenericas.escarabajo = false;
			}
	}
	void GuardarAtributosJugador(){
		PlayerPrefs.SetFloat("AtaqueFisico" , ataqueFisico);
		PlayerPrefs.SetFloat("AtaqueMagico" , ataqueMagico);
		PlayerPrefs.SetFloat("Defensa" , defensa);
		PlayerPrefs.SetFloat("Inteligencia" , inteligencia);
		PlayerPrefs.SetFloat("Suerte" , suerte);	
	}
	void LeerAtributosJugador(){
		// PlayerPrefs.GetFloat returns 0 for a missing key, so an attribute that was never saved
		// shows an empty bar.
		barraAtributo[0].GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("AtaqueFisico");
		barraAtributo[1].GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("AtaqueMagico");
		barraAtributo[2].GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Defensa");
		barraAtributo[3].GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Inteligencia");
		barraAtributo[4].GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Suerte");
	}
	
	public void MostrarPanelInfoSubidaNivel(){
		panelInfoSubidaNivel.SetActive(true);
	}
	public void OcultarPanelInfoSubidaNivel(){
		panelInfoSubidaNivel.SetActive(false);
	}
}
