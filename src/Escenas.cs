/*
 * Las escenas del juego, escritas como codigo porque el proyecto no tiene ficheros de escena:
 * Intro y los niveles (Level1, Level2 y Level3 solo cambian de nombre). Cada una crea sus
 * GameObjects, componentes, tags, prefabs y referencias, con sus datos (objetos de la tienda,
 * tabla de niveles, jefe, frases de la historia). Arte y sonido son marcadores vacios con nombre.
 * Un host pone Cargar como cargador del motor: Escenas.Abrir("Level1").
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using tipo = VariablesGenerales.tipoObjeto;
using atr = VariablesGenerales.atributosObjeto;

/// <summary>
/// Builds every scene from code. Cargar makes the Intro scene for the name "Intro" and the level
/// for any other name. Helpers create GameObjects with a parent, local position, tag and active
/// flag, and add images, texts, buttons, sprites and colliders. Prefab builders register enemy,
/// coin, ground and decor templates with Engine.Prefab. CrearNivel creates the Generico object
/// first and passes its components as field references into the player, generator, objects, HUD,
/// shop, menu and boss.
/// </summary>
public static class Escenas {

	/// <summary>
	/// Ground layer index. Ground prefabs are put on this layer and ground enemies test against the
	/// mask 1 &lt;&lt; 8 = 256, so both uses read this one constant.
	/// </summary>
	const int CapaSuelo = 8;

	/// <summary>
	/// Sets the loader before loading, so this first load already goes through Cargar.
	/// </summary>
	public static void Abrir(string escena){
		Engine.Loader = Cargar;
		Engine.LoadScene(escena);
	}

	/// <summary>
	/// Only the exact name "Intro" builds the intro. Every other name, unknown ones included,
	/// builds the same level.
	/// </summary>
	public static void Cargar(string escena){
		if(escena == "Intro"){
			CrearIntro();
		}else{
			CrearNivel();
		}
	}

	#region Ayudas
	/// <summary>
	/// Position is set through localPosition, so with a parent x and y are offsets from it, and
	/// without one they are world coordinates. The tag is set only when one is given, and the
	/// active flag is applied last.
	/// </summary>
	static GameObject Obj(string nombre, Transform padre = null, float x = 0, float y = 0, string tag = null, bool activo = true){
		GameObject go = new GameObject(nombre);
		if(tag != null) go.tag = tag;
		if(padre != null) go.transform.parent = padre;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(activo);
		return go;
	}

	/// <summary>
	/// UI objects carry a RectTransform and, unlike Obj, take no position or tag.
	/// </summary>
	static GameObject UI(string nombre, Transform padre, bool activo = true){
		GameObject go = new GameObject(nombre, typeof(RectTransform));
		if(padre != null) go.transform.parent = padre;
		go.SetActive(activo);
		return go;
	}

	/// <summary>
	/// The sprite takes the object's name, so show prints that name as the image's sprite.
	/// </summary>
	static GameObject Imagen(string nombre, Transform padre, bool activo = true){
		GameObject go = UI(nombre, padre, activo);
		go.AddComponent<Image>().sprite = Arte(nombre);
		return go;
	}

	static GameObject Texto(string nombre, Transform padre, string texto = ""){
		GameObject go = UI(nombre, padre);
		go.AddComponent<Text>().text = texto;
		return go;
	}

	/// <summary>
	/// A button is an image plus a Button component. No click handler is attached here.
	/// </summary>
	static GameObject Boton(string nombre, Transform padre){
		GameObject go = Imagen(nombre, padre);
		go.AddComponent<Button>();
		return go;
	}

	static GameObject ConSprite(string nombre, Transform padre, bool activo = true){
		GameObject go = Obj(nombre, padre, 0, 0, null, activo);
		go.AddComponent<SpriteRenderer>().sprite = Arte(nombre);
		return go;
	}

	/// <summary>
	/// Only the name is filled. Program's Format prints a Unity object by its name, so this name is
	/// what show reports.
	/// </summary>
	static Sprite Arte(string nombre){
		return new Sprite { name = nombre };
	}

	static AudioClip Sonido(string nombre){
		return new AudioClip { name = nombre };
	}

	static AudioSource Fuente(string nombre, Transform padre){
		return Obj(nombre, padre).AddComponent<AudioSource>();
	}

	static Collider2D Con(GameObject go, Vector2 tamano){
		Collider2D c = go.AddComponent<Collider2D>();
		c.size = tamano;
		return c;
	}
	#endregion

	#region Prefabs
	/// <summary>
	/// Enemy template. The root is tagged Padre and gets a Rigidbody2D and an InfoEnemigo holding
	/// its level, flying flag and Generico reference. Only ground enemies get a collider on the
	/// root. Both kinds get a tagged body child with a 0.8 by 0.8 collider, and a health bar 0.7
	/// above the root.
	/// </summary>
	static GameObject Enemigo(string nombre, int nivel, bool volador, Generico generico){
		GameObject e = Engine.Prefab(Obj(nombre, null, 0, 0, "Padre"));
		if(!volador) Con(e, new Vector2(0.8f, 0.8f));
		e.AddComponent<Rigidbody2D>();
		InfoEnemigo info = e.AddComponent<InfoEnemigo>();
		info.nivel = nivel;
		info.enemigoVolador = volador;
		info.scriptGenerico = generico;
		Con(Obj(volador ? "CuerpoVolador" : "CuerpoEnemigo", e.transform, 0, 0, volador ? "EnemigoVolador" : "Enemigo"), new Vector2(0.8f, 0.8f));
		info.barraVida = Obj("BarraVidaEnemigo", e.transform, 0, 0.7f);
		info.barraVida.AddComponent<tk2dClippedSprite>();
		if(volador){
			e.AddComponent<MovEnemigoAir>();
		}else{
			// Ground enemies get a SueloCheck point 0.65 below the root and the ground mask. They
			// move when the level is a multiple of three, so of levels 1 to 14 only 3, 6, 9 and 12
			// do.
			MovEnemigo mov = e.AddComponent<MovEnemigo>();
			mov.sueloCheck = Obj("SueloCheck", e.transform, 0, -0.65f).transform;
			mov.layerTocarSuelo = 1 << CapaSuelo;
			mov.enemigoEnMovimiento = nivel % 3 == 0;
		}
		return e;
	}

	/// <summary>
	/// The tag equals the name, so each of the three coin kinds and Llave carries its own tag. The
	/// object is not registered as a prefab here: callers either wrap it in Engine.Prefab or parent
	/// it under another object.
	/// </summary>
	static GameObject Moneda(string nombre, Transform padre = null){
		GameObject m = Obj(nombre, padre, 0, 0, nombre);
		m.AddComponent<Rigidbody2D>();
		Con(m, new Vector2(0.3f, 0.3f));
		m.AddComponent<AudioSource>().clip = Sonido("moneda");
		m.AddComponent<Moneda>();
		return m;
	}

	/// <summary>
	/// Ground template on the ground layer, with tramos sprite tiles placed 0.35 apart. The
	/// collider width does integer division first: 8 tiles give 8 / 2 * 0.7 = 2.8, while 7 tiles
	/// would give 3 * 0.7 = 2.1.
	/// </summary>
	static GameObject Suelo(string nombre, int tramos){
		GameObject s = Engine.Prefab(Obj(nombre, null, 0, 0, "Suelo"));
		s.layer = CapaSuelo;
		Con(s, new Vector2(tramos / 2 * 0.7f, 1f));
		for(int i = 0; i < tramos; i++){
			ConSprite("Tramo" + i, s.transform).transform.localPosition = new Vector3(i * 0.35f, 0, 0);
		}
		return s;
	}

	/// <summary>
	/// Makes one sprite prefab per name, in the given order.
	/// </summary>
	static GameObject[] Prefabs(params string[] nombres){
		return nombres.Select(n => Engine.Prefab(ConSprite(n, null))).ToArray();
	}
	#endregion

	#region Tienda e inventario
	/// <summary>
	/// A null tienda marks a starter item: owned, not in the shop, and with no buy buttons. Shop
	/// gloves get two buy buttons, Izq and Der; other shop items get one. Every item gets an
	/// inventory button under inventario, left and right player sprites placed at x -10 and 10, and
	/// one attribute entry per tuple, so (atr.AtaqueFisico, 25) gives pct 25.
	/// </summary>
	static ClaseObjetos Objeto(string id, tipo t, int precio, Transform tienda, Transform inventario, string info, params (atr, int)[] atributos){
		ClaseObjetos o = new ClaseObjetos();
		o.IDinv = id;
		o.tipoObjeto = t;
		o.precio = precio;
		o.enTienda = tienda != null;
		o.comprada = tienda == null;
		o.GOCompra = tienda == null ? new GameObject[0] : t == tipo.Guantes
			? new[] { Boton("Comprar" + id + "Izq", tienda), Boton("Comprar" + id + "Der", tienda) }
			: new[] { Boton("Comprar" + id, tienda) };
		o.InfoCompra = info;
		o.TamañoFuente = 14;
		o.GOInventario = Boton("Inv" + id, inventario);
		o.esEscudo = t == tipo.Escudo;
		o.ImagenPlayer = new[] { Arte(id + "Izq"), Arte(id + "Der") };
		o.PosImagenPlayer = new[] { new Vector3(-10, 0, 0), new Vector3(10, 0, 0) };
		o.ImagenMuestra = Arte(id + "Muestra");
		o.atributo = atributos.Select(a => new ClaseObjetos.atributosArmas { atributo = a.Item1, pct = a.Item2 }).ToArray();
		return o;
	}

	/// <summary>
	/// ObjetosInv, GuardarObj and FuncionesTiendaInv share the inventory GameObject, and GuardarObj
	/// and FuncionesTiendaInv both point at the same ObjetosInv. The shop and inventory panels
	/// start inactive. Each item's buy buttons go under the Fondo of its class, and its inventory
	/// button goes under its category panel.
	/// </summary>
	static FuncionesTiendaInv CrearTiendaInventario(GameObject go, Transform canvas, FuncionesGenericas funciones, InfoPlayer infoPlayer){
		ObjetosInv objetos = go.AddComponent<ObjetosInv>();
		go.AddComponent<GuardarObj>().scriptObjetos = objetos;
		FuncionesTiendaInv f = go.AddComponent<FuncionesTiendaInv>();
		f.funcionGenerica = funciones;
		f.objetosInv = objetos;
		f.infoPlayer = infoPlayer;

		Transform tienda = (f.PanelTienda = UI("PanelTienda", canvas, false)).transform;
		f.FondoTotalGuerrero = UI("FondoTotalGuerrero", tienda);
		f.FondoArmasGuerrero = UI("FondoArmasGuerrero", tienda);
		f.FondoArmaduraGuerrero = UI("FondoArmaduraGuerrero", tienda);
		f.FondoEscudosGuerrero = UI("FondoEscudosGuerrero", tienda);
		f.FondoGuantesGuerrero = UI("FondoGuantesGuerrero", tienda);
		f.FondoGorroGuerrero = UI("FondoGorroGuerrero", tienda);
		f.FondoTotalMago = UI("FondoTotalMago", tienda);
		f.FondoArmasMago = UI("FondoArmasMago", tienda);
		f.FondoArmaduraMago = UI("FondoArmaduraMago", tienda);
		f.FondoEscudosMago = UI("FondoEscudosMago", tienda);
		f.FondoGuantesMago = UI("FondoGuantesMago", tienda);
		f.FondoGorroMago = UI("FondoGorroMago", tienda);
		Transform confirmar = (f.PanelConfirmarCompras = UI("PanelConfirmarCompras", tienda, false)).transform;
		f.ImagenObjetoConfirmarCompra = Imagen("ImagenObjetoConfirmarCompra", confirmar);
		f.TextoInfoCompra = Texto("TextoInfoCompra", confirmar);
		f.TextoPrecioCompra = Texto("TextoPrecioCompra", confirmar);
		f.TextoMonedas = Texto("TextoMonedasTienda", confirmar);
		f.BotonCompra = Boton("BotonCompra", confirmar);

		Transform inv = (f.PanelInventario = UI("PanelInventario", canvas, false)).transform;
		f.PanelConfirmarInventario = UI("PanelConfirmarInventario", inv, false);
		f.PanelInventarioArmas = UI("PanelInventarioArmas", inv, false);
		f.PanelInventarioArmaInf = UI("PanelInventarioArmaInf", f.PanelInventarioArmas.transform);
		f.PanelInventarioArmaInfBaston = UI("PanelInventarioArmaInfBaston", f.PanelInventarioArmas.transform, false);
		f.PanelInventarioArmadura = UI("PanelInventarioArmadura", inv, false);
		f.PanelInventarioEscudos = UI("PanelInventarioEscudos", inv, false);
		f.PanelInventarioGuantes = UI("PanelInventarioGuantes", inv, false);
		f.PanelInventarioCascos = UI("PanelInventarioCascos", inv, false);
		f.PanelInventarioBotas = UI("PanelInventarioBotas", inv, false);
		f.PersonajeInventarioArmas = Imagen("PersonajeInventarioArmas", inv);
		f.PersonajeInventarioArmadura = Imagen("PersonajeInventarioArmadura", inv);
		f.PersonajeInventarioEscudos = Imagen("PersonajeInventarioEscudos", inv);
		f.PersonajeInventarioLibro = Imagen("PersonajeInventarioLibro", inv, false);
		f.PersonajeInventarioGuantesDer = Imagen("PersonajeInventarioGuantesDer", inv);
		f.PersonajeInventarioGuantesIzq = Imagen("PersonajeInventarioGuantesIzq", inv);
		f.PersonajeInventarioCascos = Imagen("PersonajeInventarioCascos", inv);
		f.PersonajeInventarioBota1 = Imagen("PersonajeInventarioBota1", inv);
		f.PersonajeInventarioBota2 = Imagen("PersonajeInventarioBota2", inv);

		// Entry 0 of each category is free and owned from the start. Its IDinv matches the
		// starting id that CrearNivel gives InfoPlayer.
		Transform armas = f.PanelInventarioArmaInf.transform;
		objetos.Armas = new[] {
			Objeto("Espada", tipo.Arma, 0, null, armas, "Espada\\nAtaque +10%", (atr.AtaqueFisico, 10)),
			Objeto("Hacha", tipo.Arma, 150, f.FondoArmasGuerrero.transform, armas, "Hacha\\nAtaque +25%\\nCritico +10%", (atr.AtaqueFisico, 25), (atr.AtaqueCritico, 10)),
			Objeto("Baston", tipo.Arma, 120, f.FondoArmasMago.transform, f.PanelInventarioArmaInfBaston.transform, "Baston\\nMagia +20%\\nBola de fuego", (atr.AtaqueMagico, 20), (atr.Vida, 5)),
		};
		// Baston's inventory button sits apart from the other weapons, under
		// PanelInventarioArmaInfBaston, which starts inactive.
		objetos.Armas[2].esBaston = true;
		objetos.Escudos = new[] {
			Objeto("EscudoMadera", tipo.Escudo, 0, null, f.PanelInventarioEscudos.transform, "Escudo de madera\\nDefensa +10%", (atr.Defensa, 10)),
			Objeto("EscudoHierro", tipo.Escudo, 200, f.FondoEscudosGuerrero.transform, f.PanelInventarioEscudos.transform, "Escudo de hierro\\nDefensa +25%\\nDefensa magica +10%", (atr.Defensa, 25), (atr.DefensaMagica, 10)),
			Objeto("Libro", tipo.Escudo, 100, f.FondoEscudosMago.transform, f.PanelInventarioEscudos.transform, "Libro\\nConsumo de magia -25%\\nRugido -20%", (atr.ConsummoAtkMagico, 25), (atr.DismRegRugido, 20)),
		};
		// Libro is typed Escudo, so Objeto set esEscudo to true; this line clears it for the book
		// alone.
		objetos.Escudos[2].esEscudo = false;
		objetos.Armaduras = new[] {
			Objeto("Cota", tipo.Armadura, 0, null, f.PanelInventarioArmadura.transform, "Cota\\nDefensa +10%", (atr.Defensa, 10)),
			Objeto("Tunica", tipo.Armadura, 130, f.FondoArmaduraMago.transform, f.PanelInventarioArmadura.transform, "Tunica\\nDefensa magica +15%\\nMagia +10%", (atr.DefensaMagica, 15), (atr.AtaqueMagico, 10)),
		};
		objetos.Guantes = new[] {
			Objeto("GuantesCuero", tipo.Guantes, 0, null, f.PanelInventarioGuantes.transform, "Guantes de cuero\\nAtaque +5%", (atr.AtaqueFisico, 5)),
			Objeto("GuantesMago", tipo.Guantes, 90, f.FondoGuantesMago.transform, f.PanelInventarioGuantes.transform, "Guantes de mago\\nMagia +10%", (atr.AtaqueMagico, 10)),
		};
		objetos.Cascos = new[] {
			Objeto("Casco", tipo.Casco, 0, null, f.PanelInventarioCascos.transform, "Casco\\nDefensa +5%", (atr.Defensa, 5)),
			Objeto("Gorro", tipo.Casco, 80, f.FondoGorroMago.transform, f.PanelInventarioCascos.transform, "Gorro\\nDefensa magica +10%\\nVida +5%", (atr.DefensaMagica, 10), (atr.Vida, 5)),
		};
		objetos.Botas = new[] {
			Objeto("Botas", tipo.Botas, 0, null, f.PanelInventarioBotas.transform, "Botas\\nCritico +5%", (atr.AtaqueCritico, 5)),
			Objeto("BotasMago", tipo.Botas, 90, f.FondoGorroMago.transform, f.PanelInventarioBotas.transform, "Botas de mago\\nMana +15%", (atr.Mana, 15), (atr.AtaqueMagico, 5)),
		};
		return f;
	}
	#endregion

	/// <summary>
	/// One inactive image is made per Spanish line, so esp decides how many images there are. The
	/// root is built inactive and takes its final state from activa only after Story and its fields
	/// are set.
	/// </summary>
	static Story CrearHistoria(string nombre, Transform canvas, bool activa, AudioSource musica, string[] esp, string[] eng){
		GameObject go = UI(nombre, canvas, false);
		Story story = go.AddComponent<Story>();
		story.images = esp.Select((frase, i) => Imagen(nombre + "Imagen" + i, go.transform, false)).ToArray();
		story.textStory = esp;
		story.textStoryEN = eng;
		story.textUI = Texto(nombre + "Texto", go.transform).GetComponent<Text>();
		story.audioS = musica;
		story.finalStoryClip = Sonido("historiaFinal");
		go.SetActive(activa);
		return story;
	}

	/// <summary>
	/// Intro and Story reference each other: the story holds the Intro script, and Intro holds the
	/// story object, which starts hidden. The language buttons get no handlers here.
	/// </summary>
	static void CrearIntro(){
		Transform canvas = UI("Canvas", null).transform;
		AudioSource musica = Fuente("Musica", null);
		musica.clip = Sonido("musicaIntro");
		Intro intro = Obj("Intro").AddComponent<Intro>();
		Story story = CrearHistoria("Historia", canvas, false, musica,
			new[] { "Hace mucho tiempo, un reino vivia en paz.", "Hasta que los monstruos llegaron del bosque.", "Un heroe tomo su espada y echo a correr." },
			new[] { "Long ago, a kingdom lived in peace.", "Until the monsters came out of the forest.", "A hero took up his sword and started to run." });
		story.introScript = intro;
		intro.historia = story.gameObject;
		Boton("BotonESP", canvas);
		Boton("BotonENG", canvas);
	}

	/// <summary>
	/// Level build. The Generico object carries Generico, FuncionesGenericas, InfoPlayer and
	/// IdiomasGO, and most other parts receive references to it, so it is made first. InfoPlayer's
	/// data is filled only after the shop exists, because it needs the inventory object.
	/// </summary>
	static void CrearNivel(){
		Transform canvas = UI("Canvas", null).transform;

		//Sonido
		AudioSource musica = Fuente("Musica", null);
		musica.clip = Sonido("musicaNivel");

		//Generico
		GameObject goGenerico = Obj("Generico", null, 0, 0, "Generico");
		Generico generico = goGenerico.AddComponent<Generico>();
		FuncionesGenericas funciones = goGenerico.AddComponent<FuncionesGenericas>();
		InfoPlayer infoPlayer = goGenerico.AddComponent<InfoPlayer>();
		IdiomasGO idiomas = goGenerico.AddComponent<IdiomasGO>();

		funciones.tresVelocidades = new float[] { 4, 6, 8 };
		funciones.tiempoRugido = 5;
		funciones.audioMusica = musica;
		funciones.audioSonidos = Fuente("Sonidos", null);
		funciones.audioSourceSonidoImpacto = Fuente("SonidoImpacto", null);
		funciones.audioSourceSonidoImpacto.clip = Sonido("impacto");
		funciones.audioBolaFuego = Fuente("SonidoBolaFuego", null);
		funciones.audioBolaFuego.clip = Sonido("bolaFuego");
		// The order sets the index that FuncionesGenericas.reproducirSonido takes: 0 is rugido, 4
		// is dano and 8 is equiparArma.
		funciones.sonidos = new[] { "rugido", "magia", "salto", "boton", "dano", "golpe", "compra", "equipar", "equiparArma" }.Select(Sonido).ToArray();
		funciones.magiaPlayer = ConSprite("Magia", null, false);
		funciones.rugidoPlayer = ConSprite("Rugido", null, false);
		funciones.lightMain = Obj("Luz");
		funciones.lightMain.AddComponent<Light>().intensity = 0.8f;

		//Padres
		GameObject padreSuelo = Obj("PadreSuelo");
		GameObject padreEnemigos = Obj("PadreEnemigos");
		GameObject padreOBJ = Obj("PadreOBJ");
		generico.PadreSuelo = padreSuelo.transform;
		generico.PadreEnemigos = padreEnemigos.transform;

		//Player
		GameObject player = Obj("Player", null, 0, 0.8f, "Player");
		Con(player, new Vector2(0.6f, 1.2f));
		PlayerControllers controllers = player.AddComponent<PlayerControllers>();
		GameObject arma = ConSprite("Arma", player.transform);
		arma.AddComponent<AtacarEnemigo>();
		Con(arma, new Vector2(0.6f, 0.6f));
		// PuntoBolaDeFuego is made without a parent, so it is a scene root. The fireball sprite
		// under it starts inactive.
		BolaFuego lanzador = Obj("LanzadorBola", player.transform).AddComponent<BolaFuego>();
		lanzador.tiempo = 5;
		lanzador.PuntoBolaDeFuego = Obj("PuntoBolaDeFuego");
		lanzador.bolaDeFuego = ConSprite("BolaDeFuego", lanzador.PuntoBolaDeFuego.transform, false);
		lanzador.bolaDeFuego.AddComponent<Animator>();
		infoPlayer.GOArmaPrincipal = arma;
		infoPlayer.GOEscudo = ConSprite("Escudo", player.transform);
		infoPlayer.GOLibro = ConSprite("Libro", player.transform, false);
		infoPlayer.GOArmadura = ConSprite("Armadura", player.transform);
		infoPlayer.GOCasco = ConSprite("Casco", player.transform);
		controllers.animatorPlayer = ConSprite("Cuerpo", player.transform).AddComponent<Animator>();
		infoPlayer.GOGuanteDer = ConSprite("GuanteDer", player.transform);
		infoPlayer.GOGuanteIzq = ConSprite("GuanteIzq", player.transform);
		infoPlayer.GOBotaDer = ConSprite("BotaDer", player.transform);
		infoPlayer.GOBotaIzq = ConSprite("BotaIzq", player.transform);

		Obj("Main Camera", null, 0, 0, "MainCamera").AddComponent<CameraMov>().player = player;

		//Prefabs
		GameObject texto = Engine.Prefab(Obj("TextoDano"));
		// The TextoDano script gets the prefab's own tk2dTextMesh in its clip field.
		texto.AddComponent<TextoDano>().clip = texto.AddComponent<tk2dTextMesh>();
		// FuncionesGenericas.Monedas picks among the three coin prefabs at random, and Llave
		// instantiates prefabLlave.
		generico.todosPrefabs = new Generico.Prefabs {
			prefabTextos = texto,
			prefabMonedas = new[] { "MonedaOro", "MonedaGris", "MonedaRoja" }.Select(n => Engine.Prefab(Moneda(n))).ToArray(),
			prefabLlave = Engine.Prefab(Moneda("Llave")),
		};
		// One ground set, in which every ground prefab has 8 tiles.
		generico.Suelos = new[] { new Generico.ConjuntoSuelos {
			suelo = new[] { Suelo("Suelo", 8), Suelo("SueloHierba", 8) },
			sueloDoble = new[] { Suelo("SueloDoble", 8) },
			sueloCaida = new[] { Suelo("SueloCaida", 8) },
		} };

		//Generador
		GameObject goGenerador = Obj("Generador", null, -14, 0, "Generador");
		Generador generador = goGenerador.AddComponent<Generador>();
		// Fourteen ground enemies with levels 1 to 14, so prefabEnemigo[i] has level i + 1.
		generador.prefabEnemigo = Enumerable.Range(1, 14).Select(n => Enemigo("Enemigo" + n, n, false, generico)).ToArray();
		// The flying enemy, at level 2, fills prefabEnemigoenMovimiento.
		generador.prefabEnemigoenMovimiento = Enemigo("EnemigoVolador", 2, true, generico);
		generador.prefabSueloNivel1 = Prefabs("Roca", "Hierba", "Seta");
		generador.player = player;
		generador.scriptGenerico = goGenerico;
		generador.padreEnemigo = padreEnemigos;

		//Objetos
		ObjetosSystem objetosSystem = Obj("ObjetosSystem").AddComponent<ObjetosSystem>();
		// Five container prefabs, each with VasijasBolsas. Index 4 is BaulLlave, which gets a
		// Llave coin object as its child.
		objetosSystem.baul = new[] { "Vasija", "Bolsa", "Baul", "BaulGrande", "BaulLlave" }.Select(n => Engine.Prefab(ConSprite(n, null))).ToArray();
		foreach(GameObject baul in objetosSystem.baul) baul.AddComponent<VasijasBolsas>();
		Moneda("Llave", objetosSystem.baul[4].transform);
		// Spike prefabs are tagged Pinchos after creation and get a 0.8 by 0.4 collider.
		objetosSystem.pinchos = Prefabs("Pinchos", "PinchosLargos", "PinchosAltos");
		foreach(GameObject pinchos in objetosSystem.pinchos){
			pinchos.tag = "Pinchos";
			Con(pinchos, new Vector2(0.8f, 0.4f));
		}
		objetosSystem.player = player;
		objetosSystem.padreOBJ = padreOBJ;
		objetosSystem.scriptGenerico = goGenerico;

		//Fondo
		GameObject fondo = Obj("Fondo");
		fondo.AddComponent<RotarInfinito>().i = 0;
		ArbolesSegundaCapa arboles = fondo.AddComponent<ArbolesSegundaCapa>();
		arboles.arboles = Enumerable.Range(0, 9).Select(n => Engine.Prefab(ConSprite("Arbol" + n, null))).ToArray();
		arboles.scriptGenerico = generico;

		//Triggers
		Con(Obj("PosMonedas", null, -5, 4, "PosMonedas"), new Vector2(0.5f, 0.5f));
		Obj("Reset", null, 300, 0).AddComponent<Reset>().scriptGenerico = generico;
		Obj("Eliminar", null, -16, 0).AddComponent<Eliminar>();

		//HUD
		GameObject hud = UI("HUD", canvas);
		//Lo de la carrera, que el jefe oculta
		GameObject carrera = UI("HUDCarrera", hud.transform);
		HeadUI head = UI("DistanciaUI", carrera.transform).AddComponent<HeadUI>();
		head.player = player;
		head.headUI = (RectTransform)Imagen("Cabeza", head.transform).transform;
		head.amountDistance = Imagen("BarraDistancia", head.transform).GetComponent<Image>();
		Texto("TextoDistancia", carrera.transform).AddComponent<mostrartexto>().player = player;
		// posicionPersonaje copies the player's position as built, (0, 0.8, 0), since Vector3 is a
		// value type.
		generico.InfoPlayerUI = new Generico.InterfazPlayer {
			Player = player,
			posicionPersonaje = player.transform.position,
			BarraVida = Imagen("BarraVida", hud.transform),
			TextoBarraVida = Texto("TextoBarraVida", hud.transform),
			BarraMana = Imagen("BarraMana", hud.transform),
			TextoBarraMana = Texto("TextoBarraMana", hud.transform),
			textoNivel = Texto("TextoNivel", hud.transform),
			textoMonedas = Texto("TextoMonedas", hud.transform),
			textoLlaves = Texto("TextoLlaves", hud.transform),
			textoPuntos = Texto("TextoPuntos", hud.transform),
		};
		funciones.textoVelocidad = Texto("TextoVelocidad", carrera.transform).GetComponent<Text>();
		funciones.textoPocionesVida = Texto("TextoPocionesVida", hud.transform, "0").GetComponent<Text>();
		funciones.textoPocionesMana = Texto("TextoPocionesMana", hud.transform, "0").GetComponent<Text>();
		// The shop and inventory labels are kept only for the language list below.
		Text textoTienda = Texto("TextoTienda", carrera.transform).GetComponent<Text>();
		Text textoInventario = Texto("TextoInventario", carrera.transform).GetComponent<Text>();

		//Panel de inicio
		infoPlayer.iniciarPartida = UI("PanelIniciarPartida", canvas, false);
		Text textoInicio = Texto("TextoIniciarPartida", infoPlayer.iniciarPartida.transform).GetComponent<Text>();

		//Atributos
		BotonesSubirAtributos atributos = UI("PanelAtributos", canvas).AddComponent<BotonesSubirAtributos>();
		atributos.scriptInfoPlayer = infoPlayer;
		atributos.scriptFuncionesGenericas = funciones;
		atributos.barraAtributo = new[] { "AtaqueFisico", "AtaqueMagico", "Defensa", "Inteligencia", "Suerte" }
			.Select(n => Imagen("Barra" + n, atributos.transform)).ToArray();
		atributos.panelInfoSubidaNivel = UI("PanelInfoSubidaNivel", atributos.transform, false);

		//Menu de pausa
		MenuPartida menu = UI("MenuPartida", canvas, false).AddComponent<MenuPartida>();
		menu.scriptGenerico = generico;
		menu.scriptFuncionesGenericas = funciones;
		menu.MenuOpciones = UI("MenuOpciones", menu.transform, false);
		menu.Musica = UI("ToggleMusica", menu.MenuOpciones.transform).AddComponent<Toggle>();
		menu.Sonido = UI("ToggleSonido", menu.MenuOpciones.transform).AddComponent<Toggle>();
		Text textoOpciones = Texto("TextoOpciones", menu.MenuOpciones.transform).GetComponent<Text>();

		//Tienda e inventario
		GameObject inventario = Obj("Inventario");
		FuncionesTiendaInv tienda = CrearTiendaInventario(inventario, canvas, funciones, infoPlayer);

		//InfoPlayer
		infoPlayer.atributoBase = Enumerable.Range(0, 12).Select(n => new InfoPlayer.atributos {
			vida = 100 + 20 * n, vidaActual = 100 + 20 * n, mana = 20 + 5 * n, manaActual = 20 + 5 * n,
			ataque = 10 + 3 * n, ataqueMagico = 12 + 3 * n, ataqueCritico = 15 + 4 * n, porcentajeCritico = 5 + n,
			defensa = 2 + n, defensaMagica = 2 + n, consumoMagia = 4, regeneracionMana = 1 + 0.2f * n,
		}).ToArray();
		infoPlayer.player = player;
		infoPlayer.scriptGenerador = generador;
		infoPlayer.scriptGenerico = generico;
		infoPlayer.idiomasGo = idiomas;
		infoPlayer.ScriptsObjetosInventario = inventario;
		// Starting equipment ids. Each one names the free entry 0 of its category in
		// CrearTiendaInventario.
		infoPlayer.idArmaPrincipal = "Espada";
		infoPlayer.idArmaSecundaria = "EscudoMadera";
		infoPlayer.idArmadura = "Cota";
		infoPlayer.idGuante = "GuantesCuero";
		infoPlayer.idCasco = "Casco";
		infoPlayer.idBota = "Botas";

		//Idiomas
		idiomas.textos = new[] { textoInicio, textoTienda, textoInventario, textoOpciones };
		idiomas.textosESP = new[] { "Toca para empezar", "Tienda", "Inventario", "Opciones" };
		idiomas.textosENG = new[] { "Tap to start", "Shop", "Inventory", "Options" };

		//Jefe
		GameObject uiJefe = UI("UIJefe", canvas, false);
		// Boss root at x 30. Its body and barrier sprites start inactive, and its health bar sits
		// 1.5 above the body.
		GameObject goJefe = Obj("Jefe", null, 30, 0);
		Jefes jefes = goJefe.AddComponent<Jefes>();
		estadisticas stats = goJefe.AddComponent<estadisticas>();
		stats.vidaTotal = 300;
		stats.ataque = 30;
		stats.ataqueMagico = 35;
		stats.defensaFisica = 4;
		stats.defensaMagica = 3;
		stats.porceCriticoFisico = 10;
		stats.porceCriticoMagico = 10;
		jefes.statsBoss = stats;
		jefes.padreEnemigos = padreEnemigos;
		jefes.padreOBJ = padreOBJ;
		jefes.generico = goGenerico;
		jefes.player = player;
		jefes.jefe = ConSprite("CuerpoJefe", goJefe.transform, false);
		jefes.animBoss = jefes.jefe.AddComponent<Animator>();
		jefes.Barrera = ConSprite("Barrera", goJefe.transform, false);
		jefes.barreraVisual = true;
		jefes.barraVida = Obj("BarraVidaJefe", jefes.jefe.transform, 0, 1.5f);
		jefes.barraVida.AddComponent<tk2dClippedSprite>();
		// UIOcultar is the race HUD. UIMostrar is the inactive boss panel holding the physical
		// attack, magic attack and roar buttons.
		jefes.UIOcultar = carrera;
		jefes.UIMostrar = uiJefe;
		jefes.UIParaBloquear = new[] { Boton("BotonAtaqueFisico", uiJefe.transform), Boton("BotonAtaqueMagico", uiJefe.transform) };
		jefes.UIRugido = Boton("BotonRugido", uiJefe.transform);
		jefes.funcionesGenericas = funciones;
		jefes.infoPlayerScript = infoPlayer;
		jefes.scriptGenerico = generico;
		jefes.yuhu = Imagen("Yuhu", canvas, false);
		jefes.yuhuMusic = Sonido("yuhu");
		// Boton leaves the object active, so it is switched off right after.
		jefes.nextLevelButton = Boton("BotonSiguienteNivel", canvas);
		jefes.nextLevelButton.SetActive(false);
		jefes.ObjInv = tienda.objetosInv;
		jefes.experienciaParaPlayer = 500;
		jefes.bolaFuego = lanzador;
		jefes.audioSource = goJefe.AddComponent<AudioSource>();
		// Boss sounds by index: 0 barrera, 1 curar, 2 physical attack and 3 magic attack.
		jefes.audios = new[] { "barrera", "curar", "ataqueFisicoJefe", "ataqueMagicoJefe" }.Select(Sonido).ToArray();
		jefes.musicBoss = Sonido("musicaJefe");
		jefes.audioS = musica;
		jefes.tiempoEsperaAtaque = new float[] { 1, 1, 1 };
		jefes.tiempoAnimacionBarrera = 1;
		// The closing story uses the same level music source and starts hidden.
		jefes.finalStory = CrearHistoria("HistoriaFinal", canvas, false, musica,
			new[] { "El monstruo cayo y el reino volvio a respirar.", "El heroe guardo su espada. Fin." },
			new[] { "The monster fell and the kingdom breathed again.", "The hero put away his sword. The end." }).gameObject;
	}
}
