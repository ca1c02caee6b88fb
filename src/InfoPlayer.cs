/*
 * Keeps the player's stats, equipment and resources, and drives the HUD that shows them. Awake
 * either starts a new game from row 0 of the per-level table or loads a saved one from
 * PlayerPrefs, then pauses play until retirarPanelIniciarPartida resumes it. Derived stats come in
 * two layers: AtributosNivel or RestaurarAtributosJugador fill them from the level row plus the
 * player bonus fields, and cargarAtributosArmas then scales those results by each equipped item's
 * percentage bonuses. Damage and healing methods change vidaActual and manaActual and refresh the
 * bars, and EstablecerAtributos and CogerAtributos write and read the same PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InfoPlayer : MonoBehaviour {

	/// <summary>
	/// One row of base stats. atributoBase holds one row per level, and rows are chosen by level as
	/// AtributosNivel shows. Row 0 also seeds a new game.
	/// </summary>
	[Serializable]
	public class atributos{
		public float vida;
		public float vidaActual;
		public float mana;
		public float manaActual;
		public float ataque;
		public float ataqueMagico;
		public float ataqueCritico;
		public float porcentajeCritico;
		public float defensa;
		public float defensaMagica;
		public float consumoMagia;
		public float regeneracionMana;
		public float experiencia;
		public float experienciaParaProximoNivel;
	}
	/// <summary>
	/// Needs one row per reachable level. Levels above 10 read row nivel instead of nivel - 1, so
	/// level 11 reads row 11 and the array must be longer than the highest level used.
	/// </summary>
	public atributos[] atributoBase;
	/// <summary>
	/// The fields from vida down to regeneracionMana are derived values. They are overwritten each
	/// time the level table and equipment are applied, so edits made in the Inspector do not
	/// survive a restore.
	/// </summary>
	public float vida = 0;
	public float vidaActual;
	public float mana = 0;
	public float manaActual;
	public float ataque = 0;
	public float ataqueMagico = 0;
	public float ataqueCritico = 0;
	public float porcentajeCritico = 0;
	public float defensa = 0;
	public float defensaMagica = 0;
	public float consumoMagia = 0;
	public float regeneracionMana = 0;
	/// <summary>
	/// Zero is treated as level 1 by AtributosNivel.
	/// </summary>
	public int nivel = 0;
	public float experiencia = 0;
	public float experienciaParaProximoNivel = 0;
	public float puntos = 0;
	public int monedas;
	public int llaves;
	/// <summary>
	/// Holds the NuevaPartida flag read in Awake. 1 means start a new game, and any other value
	/// loads the save.
	/// </summary>
	public int partida;
	public bool partidaNueva;
	public GameObject player;
	public Generador scriptGenerador;
	public GameObject iniciarPartida;
	public Generico scriptGenerico;
	public IdiomasGO idiomasGo;

	//Ataques y defensas del jugador
	[Header("Atributos Jugador")]
	public float ataqueAtributoJugador;
	public float ataqueMagicoJugador;
	public float defensaJugador;
	public float defensaMagicaJugador;
	public float manaJugador;
	public float regeneracionManaJugador;
	public float porcentajeCriticoJugador;

	//Id de los objetos que tiene puesto el jugador
	[Header("Objetos Puestos")]
	public string idArmaPrincipal;
	public string idArmaSecundaria;
	public string idArmadura;
	public string idGuante;
	public string idCasco;
	public string idBota;

	//Sprites de la ropa que tiene puesto el jugador, en cada parte del cuerpo
	[Header("GameObjects para Objetos")]
	public GameObject GOArmaPrincipal;
	public GameObject GOLibro;
	public GameObject GOEscudo;
	public GameObject GOArmadura;
	public GameObject GOGuanteDer;
	public GameObject GOGuanteIzq;
	public GameObject GOCasco;
	public GameObject GOBotaDer;
	public GameObject GOBotaIzq;
	public GameObject ScriptsObjetosInventario;

	/// <summary>
	/// Copies each equipped item's ImagenPlayer sprites onto the matching body-part renderers.
	/// Slots with an empty id are skipped, so they keep whatever sprite they already had.
	/// </summary>
	public void ActualizarRopa(){
		if(idArmaPrincipal != string.Empty && idArmaPrincipal != null){
			GOArmaPrincipal.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaPrincipal).ImagenPlayer[0];
		}
		// The secondary item's esEscudo flag picks the holder. The other holder is hidden first,
		// so the book and the shield never show together.
		if(idArmaSecundaria != string.Empty && idArmaSecundaria != null){
			if(ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).esEscudo == true){
				GOLibro.SetActive(false);
				GOEscudo.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).ImagenPlayer[0];
				GOEscudo.SetActive(true);
			}
			else{
				GOEscudo.SetActive(false);
				GOLibro.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).ImagenPlayer[0];
				GOLibro.SetActive(true);
			}
		}
		if(idArmadura != string.Empty && idArmadura != null){
			GOArmadura.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).ImagenPlayer[0];
		}
		// Gloves use two sprites: index 1 goes to the right hand and index 0 to the left. Boots
		// reuse index 0 for both feet.
		if(idGuante != string.Empty && idGuante != null){
			GOGuanteDer.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idGuante).ImagenPlayer[1];
			GOGuanteIzq.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idGuante).ImagenPlayer[0];
		}
		if(idCasco != string.Empty && idCasco != null){
			GOCasco.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idCasco).ImagenPlayer[0];
		}
		if(idBota != string.Empty && idBota != null){
			GOBotaDer.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).ImagenPlayer[0];
			GOBotaIzq.GetComponent<SpriteRenderer>().sprite = ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).ImagenPlayer[0];
		}
	}

	/// <summary>
	/// Runs before other scripts' Start. It falls back to tag lookups for the player and the
	/// generator when they are not assigned, so objects tagged "Player" and "Generador" must exist
	/// in the scene.
	/// </summary>
	void Awake(){
		if(player == null){
			player = GameObject.FindGameObjectWithTag("Player");
		}
		if(scriptGenerador == null){
			scriptGenerador = GameObject.FindGameObjectWithTag("Generador").GetComponent<Generador>();
		}
		// With no stored flag, as on a first launch or after resetstat, partida becomes 1 and a
		// new game starts.
		if(PlayerPrefs.HasKey("NuevaPartida") == true){
			partida = PlayerPrefs.GetInt("NuevaPartida");
		}
		else{
			partida = 1;
		}
		if(partida == 1){//nueva partida
			//Poner las variables a default
			vida = atributoBase[0].vida;
			vidaActual = atributoBase[0].vidaActual;
			mana = atributoBase[0].mana;
			manaActual = atributoBase[0].manaActual;
			ataque = atributoBase[0].ataque;
			ataqueCritico = atributoBase[0].ataqueCritico;
			porcentajeCritico = atributoBase[0].porcentajeCritico;
			ataqueMagico = atributoBase[0].ataqueMagico;
			defensa = atributoBase[0].defensa;
			defensaMagica = atributoBase[0].defensaMagica;
			consumoMagia = atributoBase[0].consumoMagia;
			regeneracionMana = atributoBase[0].regeneracionMana;
			ataqueAtributoJugador = 0;
			ataqueMagicoJugador = 0;
			defensaJugador = 0;
			defensaMagicaJugador = 0;
			manaJugador = 0;
			regeneracionManaJugador = 0;
			porcentajeCriticoJugador = 0;
			// Clears the respawn counter both on the player component and in PlayerPrefs. The
			// current scene name is stored under "Nivel".
			player.GetComponent<PlayerControllers>().nRespawn = 0;
			PlayerPrefs.SetInt("NRespawn",0);
			PlayerPrefs.SetString("Nivel",Application.loadedLevelName);
			// ExperienciaParaProximoNivel reads nivel, so nivel must be set first. Here it gives a
			// threshold of 200.
			nivel = 1;
			ExperienciaParaProximoNivel();
			partidaNueva = false;
			// Writes 0 back to NuevaPartida, so the next Awake takes the load branch instead of
			// resetting again.
			partida = 0;
			PlayerPrefs.SetInt("NuevaPartida",partida);
			// Syncs the static language, sound and music settings with PlayerPrefs, then refreshes
			// the interface texts and the mute state so they match.
			if(VariablesGenerales.idioma.Equals(PlayerPrefs.GetString("Idioma")) == false){
				VariablesGenerales.idioma = PlayerPrefs.GetString("Idioma");
			}
			if(VariablesGenerales.sonido.Equals(PlayerPrefs.GetString("Sonido")) == false){
				VariablesGenerales.sonido = PlayerPrefs.GetString("Sonido");
			}
			if(VariablesGenerales.musica.Equals(PlayerPrefs.GetString("Musica")) == false){
				VariablesGenerales.musica = PlayerPrefs.GetString("Musica");
			}
			idiomasGo.ActualizartTextosInterfaz();
			GetComponent<FuncionesGenericas>().MutearMusica(VariablesGenerales.musica);
			GetComponent<FuncionesGenericas>().MutearSonido(VariablesGenerales.sonido);
			// Saves the inventory immediately, so the save that the next load reads matches the
			// fresh state.
			ScriptsObjetosInventario.GetComponent<GuardarObj>().GuardarObjetos();
			iniciarPartida.SetActive(true);
			Debug.Log(Globales.speed);
			// Pauses the game behind the start panel. The current speed is cached in speedcache,
			// speed drops to 0, and gameState becomes false until retirarPanelIniciarPartida
			// restores both.
			Globales.speedcache = Globales.speed;
			Globales.speed = 0;
			scriptGenerico.gameState = false;
		}
		else{//cargar partida
			CogerAtributos();
			partidaNueva = true;
		}
		// Both branches end here, so the HUD always shows the state that was just set.
		actualizarBarraVida();
		actualizarBarraMana();
		ActualizarTextoMonedas();
		ActualizarTextoPuntos();
		ActualizarTextoNivel();
		ActualizarTextoLlaves();
	}

	/// <summary>
	/// Undoes the pause applied in Awake or CogerAtributos: it restores Globales.speed from
	/// speedcache, re-enables gameState, plays sound 3, hides the panel and refreshes the speed
	/// label. If it runs before that pause, speed takes whatever speedcache holds.
	/// </summary>
	public void retirarPanelIniciarPartida(){
		scriptGenerico.gameState = true;
		scriptGenerico.GetComponent<FuncionesGenericas>().reproducirSonido(3);
		iniciarPartida.SetActive(false);
		Globales.speed = Globales.speedcache;
		scriptGenerico.gameState = true;
		GetComponent<FuncionesGenericas>().ActualizarTextoVelocidad();
	}

	/// <summary>
	/// Writes the persistent player state under the keys that CogerAtributos reads. Current health,
	/// current mana and llaves are not among them; CogerAtributos refills health and mana to their
	/// maxima after loading.
	/// </summary>
	public void EstablecerAtributos(){
		PlayerPrefs.SetFloat("AtaqueAtributoJugador", ataqueAtributoJugador);
		PlayerPrefs.SetFloat("AtaqueMagicoJugador", ataqueMagicoJugador);
		PlayerPrefs.SetFloat("DefensaJugador", defensaJugador);
		PlayerPrefs.SetFloat("DefensaMagicaJugador", defensaMagicaJugador);
		PlayerPrefs.SetFloat("ManaJugador", manaJugador);
		PlayerPrefs.SetFloat("RegeneracionManaJugador", regeneracionManaJugador);
		PlayerPrefs.SetFloat("PorcentajeCriticoJugador", porcentajeCriticoJugador);
		PlayerPrefs.SetFloat("puntos", puntos);
		PlayerPrefs.SetInt("nivel", nivel);
		PlayerPrefs.SetFloat("experiencia", experiencia);
		PlayerPrefs.SetInt("monedas", monedas);
		PlayerPrefs.SetString("idArmaPrincipal", idArmaPrincipal);
		PlayerPrefs.SetString("idArmaSecundaria", idArmaSecundaria);
		PlayerPrefs.SetString("idArmadura", idArmadura);
		PlayerPrefs.SetString("idGuante", idGuante);
		PlayerPrefs.SetString("idCasco", idCasco);
		PlayerPrefs.SetString("idBota", idBota);
	}

	/// <summary>
	/// Loads a saved game. Order matters: settings and interface first, then bonuses, level and
	/// equipment ids, then the inventory, and only then restaurarAtributos, which needs the ids and
	/// the level to rebuild the stats.
	/// </summary>
	public void CogerAtributos(){
		if(VariablesGenerales.idioma.Equals(PlayerPrefs.GetString("Idioma")) == false){
			VariablesGenerales.idioma = PlayerPrefs.GetString("Idioma");
		}
		// Sound and music are reloaded together whenever either one differs from PlayerPrefs.
		if(VariablesGenerales.sonido.Equals(PlayerPrefs.GetString("Sonido")) == false || VariablesGenerales.musica.Equals(PlayerPrefs.GetString("Musica")) == false){
			VariablesGenerales.sonido = PlayerPrefs.GetString("Sonido");
			VariablesGenerales.musica = PlayerPrefs.GetString("Musica");
		}
		idiomasGo.ActualizartTextosInterfaz();
		GetComponent<FuncionesGenericas>().MutearMusica(VariablesGenerales.musica);
		GetComponent<FuncionesGenericas>().MutearSonido(VariablesGenerales.sonido);
		ataqueAtributoJugador = PlayerPrefs.GetFloat("AtaqueAtributoJugador");
		ataqueMagicoJugador = PlayerPrefs.GetFloat("AtaqueMagicoJugador");
		defensaJugador = PlayerPrefs.GetFloat("DefensaJugador");
		defensaMagicaJugador = PlayerPrefs.GetFloat("DefensaMagicaJugador");
		manaJugador = PlayerPrefs.GetFloat("ManaJugador");
		regeneracionManaJugador = PlayerPrefs.GetFloat("RegeneracionManaJugador");
		porcentajeCriticoJugador = PlayerPrefs.GetFloat("PorcentajeCriticoJugador");
		experiencia = PlayerPrefs.GetFloat("experiencia");
		puntos = PlayerPrefs.GetFloat("puntos");
		monedas = PlayerPrefs.GetInt("monedas");
		nivel = PlayerPrefs.GetInt("nivel");
		// Recomputes the experience threshold for the loaded level. A saved level outside 1–50
		// leaves the previous threshold in place.
		ExperienciaParaProximoNivel();
		// Ids that were saved as empty are not loaded, so the field keeps its current value, such
		// as one set in the Inspector.
		if(PlayerPrefs.GetString("idArmaPrincipal").Equals(string.Empty) == false){
			idArmaPrincipal = PlayerPrefs.GetString("idArmaPrincipal");
		}
		if(PlayerPrefs.GetString("idArmaSecundaria").Equals(string.Empty) == false){
			idArmaSecundaria = PlayerPrefs.GetString("idArmaSecundaria");
		}
		if(PlayerPrefs.GetString("idArmadura").Equals(string.Empty) == false){
			idArmadura = PlayerPrefs.GetString("idArmadura");
		}
		if(PlayerPrefs.GetString("idGuante").Equals(string.Empty) == false){
			idGuante = PlayerPrefs.GetString("idGuante");
		}
		if(PlayerPrefs.GetString("idCasco").Equals(string.Empty) == false){
			idCasco = PlayerPrefs.GetString("idCasco");
		}
		if(PlayerPrefs.GetString("idBota").Equals(string.Empty) == false){
			idBota = PlayerPrefs.GetString("idBota");
		}
		ScriptsObjetosInventario.GetComponent<GuardarObj>().CargarObjetos();
		restaurarAtributos();
		// After the rebuild, health and mana are set to their maxima, because their current values
		// are not saved.
		vidaActual = vida;
		manaActual = mana;
		// Shows the start panel and pauses the game the same way the new-game branch does.
		iniciarPartida.SetActive(true);
		Globales.speedcache = Globales.speed;
		Globales.speed = 0;
		scriptGenerico.gameState = false;
	}
	
	/// <summary>
	/// Full stat rebuild: level row plus bonuses, then equipment percentages, then sprites and
	/// bars. Running cargarAtributosArmas after AtributosNivel matters, because the percentages
	/// multiply whatever values are already there.
	/// </summary>
	public void restaurarAtributos () {
		AtributosNivel();
		cargarAtributosArmas();
		ActualizarRopa();
		actualizarBarraVida();
		actualizarBarraMana();
	}
	
	/// <summary>
	/// Fills the derived stats from the level row. Health and critical damage take the row value
	/// only. Mana, attack, magic attack, defense, magic defense, critical chance and mana
	/// regeneration also add their player bonus, and magic cost takes the row value only.
	/// </summary>
	public void AtributosNivel(){
		if(nivel <= 10){
			// Level 0 is raised to 1 and stored, so row 0 is read instead of index -1.
			if(nivel == 0){
				nivel = 1;
			}
			vida = atributoBase[(nivel - 1)].vida;
			// Current health is clamped down to the new maximum. If it is zero or below, it is
			// refilled to full, so a dead value is revived here.
			if(vidaActual > vida || vidaActual <= 0){
				vidaActual = vida;
			}
			mana = (atributoBase[nivel - 1].mana) + manaJugador;
			if(manaActual > mana || vidaActual < 0){
				manaActual = mana;
			}
			ataque = (atributoBase[nivel - 1].ataque) + ataqueAtributoJugador;
			ataqueCritico = atributoBase[nivel - 1].ataqueCritico;
			porcentajeCritico = (atributoBase[nivel - 1].porcentajeCritico) + porcentajeCriticoJugador;
			ataqueMagico = atributoBase[nivel - 1].ataqueMagico + ataqueMagicoJugador;
			defensa = (atributoBase[nivel - 1].defensa) + defensaJugador;
			defensaMagica = (atributoBase[nivel - 1].defensaMagica) + defensaMagicaJugador;
			consumoMagia = atributoBase[(nivel - 1)].consumoMagia;
			regeneracionMana = (atributoBase[nivel - 1].regeneracionMana) + regeneracionManaJugador;
		}
		else{
			// Above level 10 the row index is nivel itself. For example, level 12 reads
			// atributoBase[12].
			vida = atributoBase[(nivel)].vida;
			if(vidaActual > vida || vidaActual <= 0){
				vidaActual = vida;
			}
			mana = (atributoBase[nivel].mana) + manaJugador;
			if(manaActual > mana || vidaActual < 0){
				manaActual = mana;
			}
			ataque = (atributoBase[nivel].ataque) + ataqueAtributoJugador;
			ataqueCritico = atributoBase[nivel].ataqueCritico;
			porcentajeCritico = (atributoBase[nivel].porcentajeCritico) + porcentajeCriticoJugador;
			ataqueMagico = (atributoBase[nivel].ataqueMagico) + ataqueMagicoJugador;
			defensa = (atributoBase[nivel].defensa) + defensaJugador;
			defensaMagica = (atributoBase[nivel].defensaMagica) + defensaMagicaJugador;
			consumoMagia = atributoBase[nivel].consumoMagia;
			regeneracionMana = (atributoBase[nivel].regeneracionMana) + regeneracionManaJugador;
		}
	}

	/// <summary>
	/// Recomputes the maxima like AtributosNivel, then applies equipment. It leaves current health
	/// alone, only clamps current mana, does not raise level 0, and does not refresh the bars.
	/// </summary>
	public void RestaurarAtributosJugador(){
		if(nivel <= 10){
			vida = atributoBase[nivel - 1].vida;
			mana = (atributoBase[nivel - 1].mana) + manaJugador;
			if(manaActual > mana){
				manaActual = mana;
			}
			ataque = (atributoBase[nivel - 1].ataque) + ataqueAtributoJugador;
			ataqueCritico = atributoBase[nivel - 1].ataqueCritico;
			porcentajeCritico = (atributoBase[nivel - 1].porcentajeCritico) + porcentajeCriticoJugador;
			ataqueMagico = atributoBase[nivel - 1].ataqueMagico + ataqueMagicoJugador;
			defensa = (atributoBase[nivel - 1].defensa) + defensaJugador;
			defensaMagica = (atributoBase[nivel - 1].defensaMagica) + defensaMagicaJugador;
			consumoMagia = atributoBase[(nivel - 1)].consumoMagia;
			regeneracionMana = (atributoBase[nivel - 1].regeneracionMana) + regeneracionManaJugador;
		}
		else{
			vida = atributoBase[nivel].vida;
			mana = (atributoBase[nivel].mana) + manaJugador;
			if(manaActual > mana){
				manaActual = mana;
			}
			ataque = (atributoBase[nivel].ataque) + ataqueAtributoJugador;
			ataqueCritico = atributoBase[nivel].ataqueCritico;
			porcentajeCritico = (atributoBase[nivel].porcentajeCritico) + porcentajeCriticoJugador;
			ataqueMagico = (atributoBase[nivel].ataqueMagico) + ataqueMagicoJugador;
			defensa = (atributoBase[nivel].defensa) + defensaJugador;
			defensaMagica = (atributoBase[nivel].defensaMagica) + defensaMagicaJugador;
			consumoMagia = atributoBase[nivel].consumoMagia;
			regeneracionMana = (atributoBase[nivel].regeneracionMana) + regeneracionManaJugador;
		}
		cargarAtributosArmas();
	}

	/// <summary>
	/// Deletes every PlayerPrefs key, including language, sound and NuevaPartida. The next Awake
	/// therefore starts a new game.
	/// </summary>
	public void resetstat(){
		PlayerPrefs.DeleteAll();	
	}

	/// <summary>
	/// Scales the current stats by each equipped item's percentage bonuses, slot by slot. Each
	/// bonus multiplies the value left by the previous one, so they compound. For example, attack
	/// 20 with +10% on the weapon and +10% on the gloves gives 22 and then 24.2. Calling this twice
	/// without first recomputing from the level table compounds again.
	/// </summary>
	public void cargarAtributosArmas(){
		// tiempoRugido is reset from the scene's base value first, so the reduction below starts
		// from that value on each call and does not build up across calls.
		GetComponent<FuncionesGenericas>().tiempoRugido = GetComponent<FuncionesGenericas>().tiempoRugidoEscena;
		//Recorre los atributos del arma principal y los añade a los atributos del jugador
		for (int i = 0; i < ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaPrincipal).atributo.Length; i ++) {
			switch(ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaPrincipal).atributo[i].atributo){
				case VariablesGenerales.atributosObjeto.AtaqueFisico:
					ataque = ataque + (ataque * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaPrincipal).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.Vida:
					vida = vida + (vida * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaPrincipal).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.AtaqueCritico:
					ataqueCritico = ataqueCritico + (ataqueCritico * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaPrincipal).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.AtaqueMagico:
					ataqueMagico = ataqueMagico + (ataqueMagico * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaPrincipal).atributo[i].pct / 100);
					break;
			}
		}

		//Recorre los atributos del arma secundaria y los añade a los atributos del jugador
		for (int i = 0; i < ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).atributo.Length; i ++) {
			switch(ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).atributo[i].atributo){
				case VariablesGenerales.atributosObjeto.Defensa:
					defensa = defensa + (defensa * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.DefensaMagica:
					defensaMagica = defensaMagica + (defensaMagica * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).atributo[i].pct / 100);
					break;
				// Reduction bonuses subtract a percentage. For example, tiempoRugido 10 with 20%
				// becomes 8, and magic cost 5 with 20% becomes 4.
				case VariablesGenerales.atributosObjeto.DismRegRugido:
					GetComponent<FuncionesGenericas>().tiempoRugido = GetComponent<FuncionesGenericas>().tiempoRugido - (GetComponent<FuncionesGenericas>().tiempoRugido * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.ConsummoAtkMagico:
					consumoMagia = consumoMagia - (consumoMagia * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmaSecundaria).atributo[i].pct / 100);
					break;
			}
		}

		//Recorre los atributos de la armadura y los añade a los atributos del jugador
		for (int i = 0; i < ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).atributo.Length; i ++) {
			switch(ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).atributo[i].atributo){
				case VariablesGenerales.atributosObjeto.Defensa:
					defensa = defensa + (defensa * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.Vida:
					vida = vida + (vida * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.AtaqueFisico:
					ataque = ataque + (ataque * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).atributo[i].pct / 100);
					break; 
				case VariablesGenerales.atributosObjeto.DefensaMagica:
					defensaMagica = defensaMagica + (defensaMagica * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.AtaqueMagico:
					ataqueMagico = ataqueMagico + (ataqueMagico * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idArmadura).atributo[i].pct / 100);
					break;
			}
		}
		//Recorre los atributos de los guantes y los añade a los atributos del jugador
		for (int i = 0; i < ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idGuante).atributo.Length; i ++) {
			switch(ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idGuante).atributo[i].atributo){
				case VariablesGenerales.atributosObjeto.AtaqueFisico:
					ataque = ataque + (ataque * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idGuante).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.AtaqueMagico:
					ataqueMagico = ataqueMagico + (ataqueMagico * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idGuante).atributo[i].pct / 100);
					break;
			}
		}
		//Recorre los atributos del casco y los añade a los atributos del jugador
		for (int i = 0; i < ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idCasco).atributo.Length; i ++) {
			switch(ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idCasco).atributo[i].atributo){
				case VariablesGenerales.atributosObjeto.Defensa:
					defensa = defensa + (defensa * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idCasco).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.Vida:
					vida = vida + (vida * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idCasco).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.DefensaMagica:
					defensaMagica = defensaMagica + (defensaMagica * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idCasco).atributo[i].pct / 100);
					break;
			}
		}
		//Recorre los atributos de las botas y los añade a los atributos del jugador
		for (int i = 0; i < ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).atributo.Length; i ++) {
			switch(ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).atributo[i].atributo){
				case VariablesGenerales.atributosObjeto.AtaqueFisico:
					ataque = ataque + (ataque * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.AtaqueCritico:
					ataqueCritico = ataqueCritico + (ataqueCritico * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).atributo[i].pct / 100);
					break;
				case VariablesGenerales.atributosObjeto.AtaqueMagico:
					ataqueMagico = ataqueMagico + (ataqueMagico * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).atributo[i].pct / 100);
					break;
				// Only boots carry a Mana percentage. It raises the maximum mana but does not
				// change current mana.
				case VariablesGenerales.atributosObjeto.Mana:
					mana = mana + (mana * ScriptsObjetosInventario.GetComponent<ObjetosInv>().BuscarObj(idBota).atributo[i].pct / 100);
					break;
			}
		}
	}

	/// <summary>
	/// Physical damage: subtracts the defense truncated to an integer, with a floor of 1. For
	/// example, attack 10 against defense 3.9 deals 7. It then shows a red floating number above
	/// the player and lowers current health, stopping at 0.
	/// </summary>
	public void RestarVidaFisico(float ataque){	
		ataque = ataque - (int) defensa;
		if(ataque < 1){
			ataque = 1;
		}
		GameObject textoAtaque = Instantiate(GetComponent<Generico>().todosPrefabs.prefabTextos, new Vector3(GetComponent<Generico>().InfoPlayerUI.Player.transform.position.x - 0.2f, GetComponent<Generico>().InfoPlayerUI.Player.transform.position.y + 0.5f, -1), Quaternion.identity) as GameObject;
		// A result of exactly 1, whether floored or natural, is labelled as blocked in Spanish
		// when idioma is "ESP" and in English otherwise.
		if(ataque == 1){ 
			if(VariablesGenerales.idioma.Equals("ESP") == true){
				textoAtaque.GetComponent<TextoDano>().cambiarTexto("Bloqueado \n" + ataque.ToString("0"));
			}
			else{
				textoAtaque.GetComponent<TextoDano>().cambiarTexto("Blocked \n" + ataque.ToString("0"));
			}
		}
		else if((ataque % 1) < 0.1){
			textoAtaque.GetComponent<TextoDano>().cambiarTexto(ataque.ToString("0"));
		}
		else{
			textoAtaque.GetComponent<TextoDano>().cambiarTexto(ataque.ToString("0.0"));
		}
		textoAtaque.GetComponent<TextoDano>().cambiarColorTexto(Color.red);
		// Health never goes below 0 here.
		if((vidaActual - ataque) <= 0) {
			vidaActual = 0;
		}
		else {
			vidaActual = vidaActual - ataque;
		}
		actualizarBarraVida();
	}

	//----------Se ejecuta cuando un jefe ataca al jugador---------------
	public void RestarVidaFisicoDesdeJefes(float ataque){	
		// Boss damage is applied as given, with no defense, no floor of 1 and no floating text.
		// The text is shown separately by TextoRestarVidaFisicoDesdeJefes.
		if((vidaActual - ataque) <= 0) {
			vidaActual = 0;
		}
		else {
			vidaActual = vidaActual - ataque;
		}
		actualizarBarraVida();
	}

	/// <summary>
	/// Shows only the floating damage text for a boss hit, with the same label rules as
	/// RestarVidaFisico. Health is not changed, and no color is set here.
	/// </summary>
	public void TextoRestarVidaFisicoDesdeJefes(float ataque){	
		GameObject textoAtaque = Instantiate(GetComponent<Generico>().todosPrefabs.prefabTextos, new Vector3(GetComponent<Generico>().InfoPlayerUI.Player.transform.position.x - 0.2f, GetComponent<Generico>().InfoPlayerUI.Player.transform.position.y + 0.5f, -1), Quaternion.identity) as GameObject;
		if(ataque == 1){ 
			if(VariablesGenerales.idioma.Equals("ESP") == true){
				textoAtaque.GetComponent<TextoDano>().cambiarTexto("Bloqueado \n" + ataque.ToString("0"));
			}
			else{
				textoAtaque.GetComponent<TextoDano>().cambiarTexto("Blocked \n" + ataque.ToString("0"));
			}
		}
		else if((ataque % 1) < 0.1){
			textoAtaque.GetComponent<TextoDano>().cambiarTexto(ataque.ToString("0"));
		}
		else{
			textoAtaque.GetComponent<TextoDano>().cambiarTexto(ataque.ToString("0.0"));
		}
	}

	/// <summary>
	/// Same steps as RestarVidaFisico, but uses magic defense truncated to an integer.
	/// </summary>
	public void RestarVidaMagico(float ataque){	
		ataque = ataque - (int)defensaMagica;
		if(ataque < 1){
			ataque = 1;
		}
		GameObject textoAtaque = Instantiate(GetComponent<Generico>().todosPrefabs.prefabTextos, new Vector3(GetComponent<Generico>().InfoPlayerUI.Player.transform.position.x - 0.2f, GetComponent<Generico>().InfoPlayerUI.Player.transform.position.y + 0.5f, -1), Quaternion.identity) as GameObject;
		if(ataque == 1){ 
			if(VariablesGenerales.idioma.Equals("ESP") == true){
				textoAtaque.GetComponent<TextoDano>().cambiarTexto("Bloqueado \n" + ataque.ToString("0"));
			}
			else{
				textoAtaque.GetComponent<TextoDano>().cambiarTexto("Blocked \n" + ataque.ToString("0"));
			}
		}
		else if((ataque % 1) < 0.1){
			textoAtaque.GetComponent<TextoDano>().cambiarTexto(ataque.ToString("0"));
		}
		else{
			textoAtaque.GetComponent<TextoDano>().cambiarTexto(ataque.ToString("0.0"));
		}
		textoAtaque.GetComponent<TextoDano>().cambiarColorTexto(Color.red);
		if((vidaActual - ataque) <= 0) {
			vidaActual = 0;
		}
		else {
			vidaActual = vidaActual - ataque;
		}
		actualizarBarraVida();
	}

	/// <summary>
	/// Heals while capping at the maximum. For example, 90 current plus 50 with a maximum of 120
	/// becomes 120.
	/// </summary>
	public void RecuperarVida(float sumaVida){
		if((sumaVida + vidaActual) > vida){
			vidaActual = vida;
		}
		else{
			vidaActual = vidaActual + sumaVida;
		}
		actualizarBarraVida();
	}
	
	/// <summary>
	/// Refills mana while capping at the maximum, the same way RecuperarVida does for health.
	/// </summary>
	public void RecuperarMana(float sumaMana){
		if((sumaMana + manaActual) > mana){
			manaActual = mana;
		}
		else{
			manaActual = manaActual + sumaMana;
		}
		actualizarBarraMana();
	}
	
	/// <summary>
	/// The fill is the fraction current / maximum, so 30 of 120 fills a quarter and reads "30 /
	/// 120". A negative current value is shown as 0 in the text, but the fill still uses the raw
	/// value.
	/// </summary>
	public void actualizarBarraVida(){
		GetComponent<Generico>().InfoPlayerUI.BarraVida.GetComponent<Image>().fillAmount = vidaActual / vida; 
		if(vidaActual >= 0){
			GetComponent<Generico>().InfoPlayerUI.TextoBarraVida.GetComponent<Text>().text = vidaActual.ToString("0") + " / " + vida.ToString("0");
		}
		else{
			GetComponent<Generico>().InfoPlayerUI.TextoBarraVida.GetComponent<Text>().text = "0" + " / " + vida.ToString("0");
		}
	}

	//----------Se ejecuta cuando un jefe ataca al jugador----------------
	public void actualizarBarraVidaDesdeJefes(float vidaActuals){
		GetComponent<Generico>().InfoPlayerUI.BarraVida.GetComponent<Image>().fillAmount = vidaActuals / vida; 
		GetComponent<Generico>().InfoPlayerUI.TextoBarraVida.GetComponent<Text>().text = vidaActuals.ToString("0") + " / " + vida.ToString("0");
	}
	 
	/// <summary>
	/// Same as the health bar, with no guard for negative values.
	/// </summary>
	public void actualizarBarraMana(){
		GetComponent<Generico>().InfoPlayerUI.BarraMana.GetComponent<Image>().fillAmount = manaActual / mana;
		GetComponent<Generico>().InfoPlayerUI.TextoBarraMana.GetComponent<Text>().text = manaActual.ToString("0") + " / " + mana.ToString("0");
	}

	public void ActualizarTextoNivel(){
		GetComponent<Generico>().InfoPlayerUI.textoNivel.GetComponent<Text>().text = string.Empty + nivel.ToString();
	}

	public void ActualizarTextoMonedas(){
		GetComponent<Generico>().InfoPlayerUI.textoMonedas.GetComponent<Text>().text = string.Empty +  monedas.ToString();
	}

	public void ActualizarTextoLlaves(){
		GetComponent<Generico>().InfoPlayerUI.textoLlaves.GetComponent<Text>().text = string.Empty +  llaves.ToString();
	}
	
	/// <summary>
	/// puntos is a float, so it prints with the default float formatting.
	/// </summary>
	public void ActualizarTextoPuntos(){
		GetComponent<Generico>().InfoPlayerUI.textoPuntos.GetComponent<Text>().text = string.Empty +  puntos.ToString();
	}
	
	/// <summary>
	/// Sets the experience threshold for the current level from a fixed table that covers levels 1
	/// to 50. For example, level 3 gives 1200. Any other level leaves the previous threshold
	/// unchanged.
	/// </summary>
	public void ExperienciaParaProximoNivel(){
		switch(nivel){
			case 1:
				experienciaParaProximoNivel = 200;
				break;
			case 2:
				experienciaParaProximoNivel = 600;
				break;
			case 3:
				experienciaParaProximoNivel = 1200;
				break;
			case 4:
				experienciaParaProximoNivel = 2000;
				break;
			case 5:
				experienciaParaProximoNivel = 3000;
				break;
			case 6:
				experienciaParaProximoNivel = 4200;
				break;
			case 7:
				experienciaParaProximoNivel = 5600;
				break;
			case 8:
				experienciaParaProximoNivel = 7200;
				break;
			case 9:
				experienciaParaProximoNivel = 9000;
				break;
			case 10:
				experienciaParaProximoNivel = 11000;
				break;
			case 11:
				experienciaParaProximoNivel = 13640;
				break;
			case 12:
				experienciaParaProximoNivel = 16560;
				break;
			case 13:
				experienciaParaProximoNivel = 19760;
				break;
			case 14:
				experienciaParaProximoNivel = 23240;
				break;
			case 15:
				experienciaParaProximoNivel = 27000;
				break;
			case 16:
				experienciaParaProximoNivel = 31040;
				break;
			case 17:
				experienciaParaProximoNivel = 35360;
				break;
			case 18:
				experienciaParaProximoNivel = 39960;
				break;
			case 19:
				experienciaParaProximoNivel = 44840;
				break;
			case 20:
				experienciaParaProximoNivel = 50000;
				break;
			case 21:
				experienciaParaProximoNivel = 55440;
				break;
			case 22:
				experienciaParaProximoNivel = 61160;
				break;
			case 23:
				experienciaParaProximoNivel = 67160;
				break;
			case 24:
				experienciaParaProximoNivel = 73440;
				break;
			case 25:
				experienciaParaProximoNivel = 80000;
				break;
			case 26:
				experienciaParaProximoNivel = 86840;
				break;
			case 27:
				experienciaParaProximoNivel = 93960;
				break;
			case 28:
				experienciaParaProximoNivel = 101360;
				break;
			case 29:
				experienciaParaProximoNivel = 109040;
				break;
			case 30:
				experienciaParaProximoNivel = 117000;
				break;
			case 31:
				experienciaParaProximoNivel = 121200;
				break;
			case 32:
				experienciaParaProximoNivel = 125400;
				break;
			case 33:
				experienciaParaProximoNivel = 129600;
				break;
			case 34:
				experienciaParaProximoNivel = 133800;
				break;
			case 35:
				experienciaParaProximoNivel = 138000;
				break;
			case 36:
				experienciaParaProximoNivel = 142200;
				break;
			case 37:
				experienciaParaProximoNivel = 146400;
				break;
			case 38:
				experienciaParaProximoNivel = 150600;
				break;
			case 39:
				experienciaParaProximoNivel = 154800;
				break;
			case 40:
				experienciaParaProximoNivel = 159000;
				break;
			case 41:
				experienciaParaProximoNivel = 163200;
				break;
			case 42:
				experienciaParaProximoNivel = 167400;
				break;
			case 43:
				experienciaParaProximoNivel = 171600;
				break;
			case 44:
				experienciaParaProximoNivel = 175800;
				break;
			case 45:
				experienciaParaProximoNivel = 180000;
				break;
			case 46:
				experienciaParaProximoNivel = 184200;
				break;
			case 47:
				experienciaParaProximoNivel = 188400;
				break;
			case 48:
				experienciaParaProximoNivel = 192600;
				break;
			case 49:
				experienciaParaProximoNivel = 196800;
				break;
			case 50:
				experienciaParaProximoNivel = 201000;
				break;
		}
	}
}
