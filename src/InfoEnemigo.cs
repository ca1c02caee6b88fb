/*
 * Holds an enemy's stats and health, shows floating damage numbers and a clipped health bar, and
 * hands out rewards on death. Start fills the stats from nivel through AtributoEnemigo, so nivel
 * must be set before Start runs. RestarVida is the damage entry point: it spawns a text, lowers
 * vidaActual, refreshes the bar and, on the hit that first reaches zero, schedules Morir after 0.2
 * seconds. Morir asks FuncionesGenericas on the Generico object for coin, potion and key drops,
 * adds experience to InfoPlayer and destroys the enemy.
 */
using UnityEngine;
using System.Collections;

public class InfoEnemigo : MonoBehaviour {

	/// <summary>
	/// vida is the maximum health and vidaActual the current one; AtributoEnemigo overwrites all
	/// six floats whenever nivel matches a case.
	/// </summary>
	public float vida,vidaActual,ataque,defensa,defensaMagica,experienciaParaPlayer;
	public int nivel;

	public bool enemigoVolador;

	public GameObject moneda,barraVida;
	
	public Generico scriptGenerico;

	/// <summary>
	/// When cambioSprite is true, animatorEnemigo must be assigned, because every hit fires its
	/// Dano trigger.
	/// </summary>
	public bool cambioSprite;
	public Animator animatorEnemigo;

	void Start () {
		if(scriptGenerico == null){
			scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
		}

		AtributoEnemigo();
	}
	
	void Update () {
	
	}

	/// <summary>
	/// restar is subtracted directly from vidaActual; tipoAtaque 2 shows a 1.5x yellow number, and
	/// any other value shows a white one.
	/// </summary>
	public void RestarVida(float restar, int tipoAtaque){

		GameObject objetoTexto = (GameObject)Instantiate (scriptGenerico.todosPrefabs.prefabTextos, new Vector3 (transform.position.x+1, transform.position.y+1, -1), Quaternion.identity);

		// A fractional part under 0.1 prints as a whole number: 12.05 shows "12" and 12.5 shows
		// "12.5".
		if(restar%1 < 0.1f ){
			objetoTexto.GetComponent<TextoDano>().cambiarTexto(restar.ToString("0"));
		}
		else{
			objetoTexto.GetComponent<TextoDano>().cambiarTexto(restar.ToString("0.0"));
		}

		if (tipoAtaque == 2) {
			objetoTexto.transform.localScale = new Vector3 (1.5f, 1.5f, 1f);
			objetoTexto.GetComponent<TextoDano> ().cambiarColorTexto (Color.yellow);
		}
		else{
			objetoTexto.GetComponent<TextoDano>().cambiarColorTexto(Color.white);
		}

		if(cambioSprite){
			animatorEnemigo.SetTrigger("Dano");
		}

		// Damage that reaches or passes zero clamps health to 0. The death coroutine starts only
		// if health was still positive, so hits during the 0.2 second wait cannot start it twice.
		if(vidaActual-restar <= 0){
			if(vidaActual > 0)
				StartCoroutine(EsperarMorir());
			vidaActual = 0;
		}else{
			vidaActual -= restar;
		}

		actualizarBarraVida();
	}

	public void actualizarBarraVida(){
		// x becomes the remaining health fraction minus one: full health gives 0, half health
		// gives -0.5 and zero gives -1. Rect is a struct, so the edited copy must be written back.
		Rect auxClipRect = barraVida.GetComponent<tk2dClippedSprite>().ClipRect;
		auxClipRect.x = (vidaActual/vida)-1;
		barraVida.GetComponent<tk2dClippedSprite>().ClipRect=auxClipRect;
	}

	/// <summary>
	/// While this waits, vidaActual is already 0, which keeps RestarVida from scheduling another
	/// death.
	/// </summary>
	IEnumerator EsperarMorir(){
		yield return new WaitForSeconds(0.2f);

		Morir();

	}

	/// <summary>
	/// Public, so it can also be called without the delay. Drops and experience go to components on
	/// the Generico object before this enemy is destroyed.
	/// </summary>
	public void Morir(){
		scriptGenerico.GetComponent<FuncionesGenericas>().Monedas(transform.position);
		scriptGenerico.GetComponent<FuncionesGenericas>().Pociones(transform.position);
		scriptGenerico.GetComponent<FuncionesGenericas>().Llave(transform.position);

		scriptGenerico.GetComponent<InfoPlayer>().experiencia += experienciaParaPlayer;
		
		Destroy(gameObject);
	}

	/// <summary>
	/// experienciaParaPlayer is 20 times nivel at every level, and defensa always equals
	/// defensaMagica. From level 11 on, vida grows by about 23.76 per level. A nivel outside 1–30
	/// matches no case, so the inspector values stay.
	/// </summary>
	public void AtributoEnemigo(){
		switch(nivel){
		// Each case also resets vidaActual to the new vida, so calling this again restores full
		// health.
		case 1:
			vida = 10f;
			vidaActual = vida;
			ataque = 8.4f;
			defensa = 1.2f;
			defensaMagica = 1.2f;
			experienciaParaPlayer = 20f;
			break;
		case 2:
			vida = 60f;
			vidaActual = vida;
			ataque = 19.6f;
			defensa = 3.6f;
			defensaMagica = 3.6f;
			experienciaParaPlayer = 40f;
			break;
		case 3:
			vida = 100f;
			vidaActual = vida;
			ataque = 26.6f;
			defensa = 7.2f;
			defensaMagica = 7.2f;
			experienciaParaPlayer = 60f;
			break;
		case 4:
			vida = 120f;
			vidaActual = vida;
			ataque = 35f;
			defensa = 10.8f;
			defensaMagica = 10.8f;
			experienciaParaPlayer = 80f;
			break;
		case 5:
			vida = 150f;
			vidaActual = vida;
			ataque = 44.8f;
			defensa = 14.4f;
			defensaMagica = 14.4f;
			experienciaParaPlayer = 100f;
			break;
		case 6:
			vida = 170f;
			vidaActual = vida;
			ataque = 57.4f;
			defensa = 18f;
			defensaMagica = 18f;
			experienciaParaPlayer = 120f;
			break;
		case 7:
			vida = 190f;
			vidaActual = vida;
			ataque = 71.4f;
			defensa = 21.6f;
			defensaMagica = 21.6f;
			experienciaParaPlayer = 140f;
			break;
		case 8:
			vida = 200f;
			vidaActual = vida;
			ataque = 86.8f;
			defensa = 25.2f;
			defensaMagica = 25.2f;
			experienciaParaPlayer = 160f;
			break;
		case 9:
			vida = 220f;
			vidaActual = vida;
			ataque = 103.6f;
			defensa = 28.8f;
			defensaMagica = 28.8f;
			experienciaParaPlayer = 180f;
			break;
		case 10:
			vida = 240f;
			vidaActual = vida;
			ataque = 121.8f;
			defensa = 32.4f;
			defensaMagica = 32.4f;
			experienciaParaPlayer = 200f;
			break;
		case 11:
			vida = 276.66f;
			vidaActual = vida;
			ataque = 125.25f;
			defensa = 36f;
			defensaMagica = 36f;
			experienciaParaPlayer = 220f;
			break;
		case 12:
			vida = 300.42f;
			vidaActual = vida;
			ataque = 137.56f;
			defensa = 39.38f;
			defensaMagica = 39.38f;
			experienciaParaPlayer = 240f;
			break;
		case 13:
			vida = 324.18f;
			vidaActual = vida;
			ataque = 149.87f;
			defensa = 42.92f;
			defensaMagica = 42.92f;
			experienciaParaPlayer = 260f;
			break;
		case 14:
			vida = 347.93f;
			vidaActual = vida;
			ataque = 162.18f;
			defensa = 46.47f;
			defensaMagica = 46.47f;
			experienciaParaPlayer = 280f;
			break;
		case 15:
			vida = 371.69f;
			vidaActual = vida;
			ataque = 174.49f;
			defensa = 50.01f;
			defensaMagica = 50.01f;
			experienciaParaPlayer = 300f;
			break;
		case 16:
			vida = 395.45f;
			vidaActual = vida;
			ataque = 186.81f;
			defensa = 53.56f;
			defensaMagica = 53.56f;
			experienciaParaPlayer = 320f;
			break;
		case 17:
			vida = 419.21f;
			vidaActual = vida;
			ataque = 199.12f;
			defensa = 57.1f;
			defensaMagica = 57.1f;
			experienciaParaPlayer = 340f;
			break;
		case 18:
			vida = 442.96f;
			vidaActual = vida;
			ataque = 211.43f;
			defensa = 60.65f;
			defensaMagica = 60.65f;
			experienciaParaPlayer = 360f;
			break;
		case 19:
			vida = 466.72f;
			vidaActual = vida;
			ataque = 223.74f;
			defensa = 64.2f;
			defensaMagica = 64.2f;
			experienciaParaPlayer = 380f;
			break;
		case 20:
			vida = 490.48f;
			vidaActual = vida;
			ataque = 236.05f;
			defensa = 67.74f;
			defensaMagica = 67.74f;
			experienciaParaPlayer = 400f;
			break;
		case 21:
			vida = 514.24f;
			vidaActual = vida;
			ataque = 248.36f;
			defensa = 71.29f;
			defensaMagica = 71.29f;
			experienciaParaPlayer = 420f;
			break;
		case 22:
			vida = 538f;
			vidaActual = vida;
			ataque = 260.68f;
			defensa = 74.83f;
			defensaMagica = 74.83f;
			experienciaParaPlayer = 440f;
			break;
		case 23:
			vida = 561.75f;
			vidaActual = vida;
			ataque = 272.99f;
			defensa = 78.38f;
			defensaMagica = 78.38f;
			experienciaParaPlayer = 460f;
			break;
		case 24:
			vida = 585.51f;
			vidaActual = vida;
			ataque = 285.3f;
			defensa = 81.92f;
			defensaMagica = 81.92f;
			experienciaParaPlayer = 480f;
			break;
		case 25:
			vida = 609.27f;
			vidaActual = vida;
			ataque = 297.61f;
			defensa = 85.47f;
			defensaMagica = 85.47f;
			experienciaParaPlayer = 500f;
			break;
		case 26:
			vida = 633.03f;
			vidaActual = vida;
			ataque = 309.92f;
			defensa = 89.01f;
			defensaMagica = 89.01f;
			experienciaParaPlayer = 520f;
			break;
		case 27:
			vida = 656.78f;
			vidaActual = vida;
			ataque = 322.23f;
			defensa = 92.56f;
			defensaMagica = 92.56f;
			experienciaParaPlayer = 540f;
			break;
		case 28:
			vida = 680.54f;
			vidaActual = vida;
			ataque = 334.54f;
			defensa = 96.1f;
			defensaMagica = 96.1f;
			experienciaParaPlayer = 560f;
			break;
		case 29:
			vida = 704.30f;
			vidaActual = vida;
			ataque = 346.86f;
			defensa = 99.65f;
			defensaMagica = 99.65f;
			experienciaParaPlayer = 580f;
			break;
		case 30:
			vida = 728.06f;
			vidaActual = vida;
			ataque = 359.17f;
			defensa = 103.20f;
			defensaMagica = 103.20f;
			experienciaParaPlayer = 600f;
			break;

		}
	}
}
