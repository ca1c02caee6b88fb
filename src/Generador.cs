/*
 * Keeps an endless side-scrolling run going by placing ground segments, enemies and decorations
 * ahead of the player. Start picks one random ground set from the Generico component, lays an
 * opening strip of ground and sets enemigoActual. While the game state is on and no boss is
 * active, Update starts four spawning coroutines, each guarded by a flag that the coroutine sets
 * back to true when it finishes. Ground pieces that enter this object's trigger are destroyed, and
 * each one is replaced by a new segment appended after ultimo. A Player entering the trigger is
 * frozen and moved forward after one second.
 */
using UnityEngine;
using System.Collections;

public class Generador : MonoBehaviour
{
  public GameObject[] prefabEnemigo;
  public GameObject prefabEnemigoenMovimiento;
  public GameObject[] prefabSueloNivel1;

  public GameObject prefabPadre;
  public GameObject player;
  /// <summary>
  /// Each flag is true when Update may start its coroutine: Update clears it on start, and the
  /// coroutine sets it again at its end.
  /// </summary>
  bool check = false;
  bool checkSuelo = false;
  bool checkEnemigoEnMovimiento = false;
  bool checkEnemigoActualMenosUno = false;

  public GameObject scriptGenerico;

  GameObject[] prefabsSuelo;
  GameObject[] prefabsSueloCaida;
  GameObject[] prefabsDobleAltura;


  float altura;

  /// <summary>
  /// ultimo is the most recently placed ground segment, and the next segment's x is computed from
  /// it.
  /// </summary>
  GameObject ultimo;

  /// <summary>
  /// Set by crearmapa: 1 is normal ground, 2 is fall ground, 3 is double height.
  /// </summary>
  int tipoUltimo = 0;

  int cantidadDobleAltura = 0;
  int cantidadUltimoCaida = 0;
  int cantidadUltimoEnemigo = 0;

  /// <summary>
  /// The coroutines index prefabEnemigo from enemigoActual - 2 up to enemigoActual + 1, so the
  /// array must cover that range.
  /// </summary>
  public int enemigoActual = 0;

  GameObject enemigoActualGO;

  public GameObject padreEnemigo;
  int cantidadUltimopadre;
  GameObject padre;

  bool primero;


  private void Start()
  {
    check = true;
    checkSuelo = true;
    checkEnemigoEnMovimiento = true;
    checkEnemigoActualMenosUno = true;
    if (scriptGenerico == null)
      scriptGenerico = GameObject.FindGameObjectWithTag("Generico");
    // With int arguments, Random.Range excludes its upper bound, so escena is always a valid index
    // into Suelos.
    int escena = Random.Range(0, scriptGenerico.GetComponent<Generico>().Suelos.Length);

    prefabsSuelo = scriptGenerico.GetComponent<Generico>().Suelos[escena].getSuelo();
    prefabsDobleAltura = scriptGenerico.GetComponent<Generico>().Suelos[escena].getSueloDoble();
    prefabsSueloCaida = scriptGenerico.GetComponent<Generico>().Suelos[escena].getSueloCaida();
    // crearInicio reads prefabsSuelo, so it must run after the three arrays are filled.
    crearInicio();

    
    // When partidaNueva is false, enemigoActual is reset to 2 and saved; otherwise the stored
    // value is read.
    if (!scriptGenerico.GetComponent<InfoPlayer>().partidaNueva)
    {
      enemigoActual = 2;
      PlayerPrefs.SetInt("EnemigoActual", enemigoActual);
    }
    else
    {
      enemigoActual = PlayerPrefs.GetInt("EnemigoActual");
    }




  }

  private void Update()
  {
    // If the game stops or a boss activates, all four coroutines are stopped and their flags are
    // reset. Without the reset, a coroutine cut off mid-wait would never set its flag again.
    if (scriptGenerico.GetComponent<Generico>().gameState && !scriptGenerico.GetComponent<FuncionesGenericas>().activadoBoss)
    {
      if (check) //Crear enemigos
      {
        StartCoroutine("Enemigos");
        check = false;
      }
      if (checkSuelo)//Crear abalorios de los niveles
      {
        StartCoroutine("SueloNivel1");
        checkSuelo = false;
      }

      if (checkEnemigoEnMovimiento) //Crear enemigos
      {
        StartCoroutine("EnemigosenMovimiento");
        checkEnemigoEnMovimiento = false;
      }
      if (checkEnemigoActualMenosUno) //Crear enemigos
      {
        StartCoroutine("EnemigoActualMenosUno");
        checkEnemigoActualMenosUno = false;
      }
    }
    else
    {
      StopCoroutine("Enemigos");
      StopCoroutine("SueloNivel1");
      StopCoroutine("EnemigosenMovimiento");
      StopCoroutine("EnemigoActualMenosUno");

      check = true;
      checkSuelo = true;
      checkEnemigoEnMovimiento = true;
      checkEnemigoActualMenosUno = true;

    }

  }
  IEnumerator Enemigos()
  {
    // The value is 2 to 4. For 3, the coroutine waits 2 s, spawns the previous enemy type, waits 4
    // s, spawns the current type, then waits 2 s.
    int numeroRandom = Random.Range(2, 5);

    yield return new WaitForSeconds(numeroRandom - 1);
    Vector3 posicion = new Vector3(player.transform.position.x + 15, -0.8f, -0.25f);
    enemigoActualGO = Instantiate(prefabEnemigo[enemigoActual - 1], posicion, player.transform.rotation) as GameObject;
    enemigoActualGO.transform.parent = padreEnemigo.transform;

    yield return new WaitForSeconds(numeroRandom + 1);
    Vector3 posicion3 = new Vector3(player.transform.position.x + 15, -0.8f, -0.25f);
    enemigoActualGO = Instantiate(prefabEnemigo[enemigoActual], posicion3, player.transform.rotation) as GameObject;
    enemigoActualGO.transform.parent = padreEnemigo.transform;

    yield return new WaitForSeconds(numeroRandom - 1);

    // The value is 1 to 149, and 39 of those are below 40, so an extra enemy of the next type
    // appears about 26% of the time.
    numeroRandom = Random.Range(1, 150);
    if (numeroRandom < 40)
    {
      yield return new WaitForSeconds(3);

      Vector3 posicion2 = new Vector3(player.transform.position.x + 15, -0.8f, -0.25f);
      // At 13 the current type is spawned instead of the next one.
      if (enemigoActual == 13)
        enemigoActualGO = Instantiate(prefabEnemigo[enemigoActual], posicion2, player.transform.rotation) as GameObject;
      else
        enemigoActualGO = Instantiate(prefabEnemigo[enemigoActual + 1], posicion2, player.transform.rotation) as GameObject;
      enemigoActualGO.transform.parent = padreEnemigo.transform;
    }

    check = true;
  }
  IEnumerator EnemigosenMovimiento()
  {
    // A moving enemy appears every 10 to 14 seconds, level with the player's z.
    int numeroRandom = Random.Range(10, 15);
    yield return new WaitForSeconds(numeroRandom);
    Vector3 posicion2 = new Vector3(player.transform.position.x + 15, 0.92f, player.transform.position.z);
    enemigoActualGO = Instantiate(prefabEnemigoenMovimiento, posicion2, player.transform.rotation) as GameObject;
    enemigoActualGO.transform.parent = padreEnemigo.transform;

    checkEnemigoEnMovimiento = true;
  }

  IEnumerator SueloNivel1()
  {
    // Waits 5 to 14 s. The second roll is 0 to 2, so prefabSueloNivel1 needs at least three
    // entries.
    int numeroRandom = Random.Range(5, 15);
    yield return new WaitForSeconds(numeroRandom);
    numeroRandom = Random.Range(0, 3);
    Vector3 posicion2 = new Vector3(player.transform.position.x + 10, 0.14f, 0.1f);
    enemigoActualGO = Instantiate(prefabSueloNivel1[numeroRandom], posicion2, player.transform.rotation) as GameObject;
    enemigoActualGO.transform.parent = padreEnemigo.transform;

    checkSuelo = true;
  }
  IEnumerator EnemigoActualMenosUno()
  {
    // The first wait is 4 to 9 s and the second is 2 s shorter, giving 2 to 7 s.
    int numeroRandom = Random.Range(4, 10);
    yield return new WaitForSeconds(numeroRandom);

    Vector3 posicion = new Vector3(player.transform.position.x + 15, -0.8f, -0.3f);
    enemigoActualGO = Instantiate(prefabEnemigo[enemigoActual - 1], posicion, player.transform.rotation) as GameObject;
    enemigoActualGO.transform.parent = padreEnemigo.transform;

    yield return new WaitForSeconds(numeroRandom - 2);

    // The value is 1 to 100 and below 50 for 49 of them, so a two-steps-lower enemy is added about
    // half the time.
    numeroRandom = Random.Range(1, 101);
    if (numeroRandom < 50)
    {
      Vector3 posicion2 = new Vector3(player.transform.position.x + 15, -0.8f, -0.25f);
      enemigoActualGO = Instantiate(prefabEnemigo[enemigoActual - 2], posicion2, player.transform.rotation) as GameObject;
      enemigoActualGO.transform.parent = padreEnemigo.transform;
    }

    checkEnemigoActualMenosUno = true;
  }
  public void crearInicio()
  {
    // The opening segment is always the first normal prefab, placed at x = -13.
    ultimo = (GameObject)Instantiate(prefabsSuelo[0], new Vector3(-13f, -2f, 0), Quaternion.identity);//posicionInicial
    ultimo.transform.parent = scriptGenerico.GetComponent<Generico>().PadreSuelo;

    for (int i = 0; i < 10; i++)
    {
      int TamanioCopia = 0;

      TamanioCopia = ultimo.transform.childCount; // podemos saber la cantidad de hijos que tiene el objeto
      int numerorand = UnityEngine.Random.Range(0, prefabsSuelo.Length);
      // TamanioCopia / 2 is integer division before scaling. A 5-child segment moves the next one
      // 2 * 0.7 = 1.4 to the right, and the odd child is dropped.
      ultimo = (GameObject)Instantiate(prefabsSuelo[numerorand], new Vector3(ultimo.transform.position.x + TamanioCopia / 2 * 0.7f, -2, 0), Quaternion.identity);
      ultimo.transform.parent = scriptGenerico.GetComponent<Generico>().PadreSuelo;
      tipoUltimo = 1;
      cantidadUltimoEnemigo++;

      // This can be true only on iterations 8 and 9, after more than three segments since the
      // counter was last cleared.
      if (i > 7 && cantidadUltimoEnemigo > 3 && tipoUltimo != 2)//te asigna un enemigo
      {
        cantidadUltimoEnemigo = 0;
        int TipoEnemigo = UnityEngine.Random.Range(0, 2);


      }




    }


  }

  /// <summary>
  /// After one second, the saved speed is restored and the player is placed at the stored position
  /// moved 3 to the right, at y = 0.8.
  /// </summary>
  IEnumerator esperarRespawn(GameObject other)
  {

    yield return new WaitForSeconds(1);
    Globales.speed = Globales.speedcache;
    scriptGenerico.GetComponent<Generico>().InfoPlayerUI.posicionPersonaje.x += 3;
    scriptGenerico.GetComponent<Generico>().InfoPlayerUI.posicionPersonaje.y = 0.8f;
    other.transform.position = scriptGenerico.GetComponent<Generico>().InfoPlayerUI.posicionPersonaje;
  }

  private void OnTriggerEnter2D(Collider2D other)
  {

    if (other.tag.Equals("Player"))
    {
      // Speed stays at zero until esperarRespawn restores it.
      Globales.speed = 0;
      StartCoroutine(esperarRespawn(other.gameObject));

    }
    if (other.tag.Equals("Padre"))
    {
      Destroy(other.gameObject);
    }

    if (other.tag.Equals("Suelo"))
    {
      Destroy(other.gameObject);
      // After a double-height piece, three more are forced with -8. The counter is then cleared
      // and a roll from -2 to 19 follows, which can give fall or normal ground but never double
      // height.
      if (tipoUltimo == 3)
      {
        if (cantidadDobleAltura < 3)
        {
          cantidadDobleAltura++;
          crearmapa(-8);
        }
        else
        {
          cantidadDobleAltura = 0;
          int numeroRandom = Random.Range(-2, 20);
          crearmapa(numeroRandom);
        }


      }
      else
      {
        // The roll is -10 to 19. Values -10 to -3 (8 of 30) give double height, -2 and -1 give
        // fall ground, and 0 to 19 give normal ground.
        int numeroRandom = Random.Range(-10, 20);

        crearmapa(numeroRandom);
      }
    }
  if (other.tag.Equals("Enemigo") && other.gameObject != null)
      Destroy(other.gameObject);
  }
  /// <summary>
  /// Picks the prefab set from the number: below -2 is double height, -2 and -1 are fall ground,
  /// and anything else is normal. The new segment is placed at y = -2, spaced from ultimo the same
  /// way crearInicio spaces its segments.
  /// </summary>
  private void crearmapa(int numerorand)
  {
    GameObject[] prefabs = prefabsSuelo;
    tipoUltimo = 1;
    if (numerorand < -2)
    {
      prefabs = prefabsDobleAltura;
      tipoUltimo = 3;
    }
    else if (numerorand < 0)
    {
      prefabs = prefabsSueloCaida;
      tipoUltimo = 2;
    }
    int TamanioCopia = ultimo.transform.childCount;
    ultimo = (GameObject)Instantiate(prefabs[Random.Range(0, prefabs.Length)], new Vector3(ultimo.transform.position.x + TamanioCopia / 2 * 0.7f, -2, 0), Quaternion.identity);
    ultimo.transform.parent = scriptGenerico.GetComponent<Generico>().PadreSuelo;
  }





}
