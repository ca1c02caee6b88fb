/*
 * Runs a boss encounter as alternating turns. ActivarJefe refills the player's life and potions,
 * then after a delay clears spawned enemies and objects, places the boss and stops scrolling;
 * while the fight lasts, Update keeps those parents empty. Each player action (physical, magic or
 * roar) sets turnoboss to block further input, damages the boss through RestarVidaAlJefe and
 * starts EsperarTurno, which hides the buttons and then runs GestionarCombateBoss. The boss heals,
 * raises a barrier or attacks, and its delayed coroutines clear turnoboss and call ActivarUI to
 * hand control back. A lethal hit goes to MorirBoss, which saves progress and schedules the
 * celebration and the next-level button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Jefes : MonoBehaviour
{
    public GameObject padreEnemigos;

    public GameObject padreOBJ;

    public GameObject generico;

    public GameObject player;

    public GameObject jefe;

    public GameObject UIOcultar;

    public GameObject UIMostrar;

    public estadisticas statsBoss;

    /// <summary>
    /// Set on activation and cleared on death; only bossActivado gates Update.
    /// </summary>
    private bool activarBoss;

    /// <summary>
    /// Becomes true only after the entrance delay in ActivarBossEliminarEnemigos, so Update does
    /// not clear the parents during that delay.
    /// </summary>
    private bool bossActivado;

    public GameObject[] UIParaBloquear;

    public GameObject UIRugido;

    public FuncionesGenericas funcionesGenericas;

    public InfoPlayer infoPlayerScript;

    public Generico scriptGenerico;

    public GameObject yuhu;

    public AudioClip yuhuMusic;

    public GameObject finalStory;

    public GameObject nextLevelButton;

    /// <summary>
    /// 1 selects the boss's physical defence in RestarVidaAlJefe; 2 selects the magical one.
    /// </summary>
    private int tipoAtaque;

    /// <summary>
    /// Decides whether the next floating damage number is drawn large and yellow.
    /// </summary>
    private bool AtaqueCritico;

    public ObjetosInv ObjInv;

    /// <summary>
    /// True while the barrier's defence bonus is applied; it must be removed exactly once, by
    /// dividing by the same 1.2 factor.
    /// </summary>
    private bool defensaBarrera;

    /// <summary>
    /// Boss turns since the barrier went up; the end-of-turn increment makes the barrier last three
    /// turns and drop on the fourth.
    /// </summary>
    private int ultimoTurnoDef;

    public GameObject Barrera;

    public bool barreraVisual;

    public Animator animBoss;

    /// <summary>
    /// True while input must be ignored: during the entrance, the player's animation and the boss's
    /// whole reply.
    /// </summary>
    public bool turnoboss;

    public GameObject barraVida;

    /// <summary>
    /// Counts UI activations since the last roar; compared with tiempoRugido to refill the roar
    /// meter.
    /// </summary>
    public int tiempoRugidoActual;

    public int experienciaParaPlayer;

    private bool muertoBoss;

    public BolaFuego bolaFuego;

    /// <summary>
    /// Counts player actions made with a staff; every third one throws a fireball.
    /// </summary>
    private int turnobola;

    public AudioSource audioSource;

    [Header("0-Barrera 1-Curar 2-Fisico 3-Magico")]
    public AudioClip[] audios;

    [Header("0-Vida 1-Fisico 2- Magico")]
    public AudioClip musicBoss;

    public AudioSource audioS;

    /// <summary>
    /// Index 0 is the delay after healing, 1 before physical damage lands, 2 before magical damage
    /// lands.
    /// </summary>
    public float[] tiempoEsperaAtaque;

    public float tiempoAnimacionBarrera;

    /// <summary>
    /// Starts at 25, which is not above the default wait of 25, so the boss cannot heal on its
    /// first turn.
    /// </summary>
    private int ultimoTurnoCura = 25;

    public int tipoJefe = 1;

    public float PorcentajeRegVida = 40f;

    public float PorcentajeLlamdaRegVida = 20f;

    public float TurnosEsperaLlamdaRegVida = 25f;

    private void Start()
    {
        // A reference set in the Inspector is kept; the tag lookup runs only when it is empty.
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        if (funcionesGenericas == null)
        {
            funcionesGenericas = GameObject.FindGameObjectWithTag("Generico").GetComponent<FuncionesGenericas>();
        }
        infoPlayerScript = GameObject.FindGameObjectWithTag("Generico").GetComponent<InfoPlayer>();
        scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
    }

    private void Update()
    {
        if (!bossActivado)
        {
            return;
        }
        // Destroy is deferred to the end of the frame, so the children keep their indices while
        // these loops run and each one is removed.
        if (padreEnemigos.transform.childCount != 0 || padreOBJ.transform.childCount != 0)
        {
            if (padreOBJ.transform.childCount != 0)
            {
                for (int i = 0; i < padreOBJ.transform.childCount; i++)
                {
                    Destroy(padreOBJ.transform.GetChild(i).gameObject);
                }
            }
            if (padreEnemigos.transform.childCount != 0)
            {
                for (int j = 0; j < padreEnemigos.transform.childCount; j++)
                {
                    Destroy(padreEnemigos.transform.GetChild(j).gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Releases input 1.2 seconds after the boss appears, so clicks during the entrance are
    /// ignored.
    /// </summary>
    private IEnumerator waitTurnoBossFalse()
    {
        yield return new WaitForSeconds(1.2f);
        turnoboss = false;
    }

    /// <summary>
    /// Restores both sides to full life and sets the speed back to its first setting before the
    /// fight begins.
    /// </summary>
    public void ActivarJefe()
    {
        statsBoss.vidaActual = statsBoss.vidaTotal;
        muertoBoss = false;
        activarBoss = true;
        Globales.speed = funcionesGenericas.tresVelocidades[0];
        funcionesGenericas.ActualizarTextoVelocidad();
        funcionesGenericas.activadoBoss = true;
        infoPlayerScript.vidaActual = infoPlayerScript.vida;
        // Tops each potion count up to at least 3 and never lowers a larger stock.
        if (scriptGenerico.PocionesMana < 3f)
        {
            scriptGenerico.PocionesMana = 3f;
        }
        if (scriptGenerico.PocionesVida < 3f)
        {
            scriptGenerico.PocionesVida = 3f;
        }
        funcionesGenericas.ActualizarTextosPociones();
        // The 2-second delay lets the scene settle before enemies are cleared and the boss is
        // placed.
        StartCoroutine(ActivarBossEliminarEnemigos(2f));
    }

    private IEnumerator ActivarBossEliminarEnemigos(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        if (padreOBJ.transform.childCount != 0)
        {
            for (int i = 0; i < padreOBJ.transform.childCount; i++)
            {
                Destroy(padreOBJ.transform.GetChild(i).gameObject);
            }
        }
        if (padreEnemigos.transform.childCount != 0)
        {
            for (int j = 0; j < padreEnemigos.transform.childCount; j++)
            {
                Destroy(padreEnemigos.transform.GetChild(j).gameObject);
            }
        }
        bossActivado = true;
        // Puts the boss 6 units ahead of the player, at y and z of 0.
        transform.position = new Vector3(player.transform.position.x + 6f, 0f, 0f);
        jefe.SetActive(true);
        turnoboss = true;
        StartCoroutine(waitTurnoBossFalse());
        // Speed 0 stops scrolling for the whole fight; MorirBoss restores it.
        Globales.speed = 0f;
        funcionesGenericas.ActualizarTextoVelocidad();
        UIOcultar.SetActive(false);
        UIMostrar.SetActive(true);
        audioS.clip = musicBoss;
        audioS.Play();
    }

    /// <summary>
    /// Runs one boss turn. Healing takes priority; otherwise a random roll picks an attack or the
    /// barrier. Every path ends in a coroutine that clears turnoboss and calls ActivarUI.
    /// </summary>
    public void GestionarCombateBoss()
    {
        // Example: with vidaTotal 1000, a 20 percent threshold and 40 percent healing, the boss
        // heals below 200 life; at 150 it climbs to 550, and the result is capped at vidaTotal.
        if (statsBoss.vidaActual < statsBoss.vidaTotal / 100f * PorcentajeLlamdaRegVida && ultimoTurnoCura > TurnosEsperaLlamdaRegVida)
        {
            animBoss.SetTrigger("Vida");
            if (statsBoss.vidaActual + statsBoss.vidaTotal / 100f * PorcentajeRegVida > statsBoss.vidaTotal)
            {
                statsBoss.vidaActual = statsBoss.vidaTotal;
            }
            else
            {
                statsBoss.vidaActual += statsBoss.vidaTotal / 100f * PorcentajeRegVida;
            }
            audioSource.PlayOneShot(audios[1], 1f);
            actualizarBarraVida();
            ultimoTurnoCura = 0;
            StartCoroutine(VidaBossEsperar(tiempoEsperaAtaque[0]));
        }
        else
        {
            // A roll between -15 and 15. Without a barrier, below -5 is physical, above 5 is
            // magical and the middle band raises the barrier, about one third each.
            float tirada = UnityEngine.Random.Range(-15f, 15f);
            if (defensaBarrera)
            {
                // Checked before attacking, so on the turn the barrier drops the boss still
                // attacks, and while the barrier is up the boss never raises it again.
                if (ultimoTurnoDef > 3)
                {
                    defensaBarrera = false;
                    if (barreraVisual)
                    {
                        animBoss.SetTrigger("OutBarrera");
                    }
                    // tipoJefe 1 affects physical defence, 2 magical defence, and any other value
                    // both; the same split is used when the barrier rises.
                    if (tipoJefe == 1)
                    {
                        statsBoss.defensaFisica /= 1.2f;
                    }
                    else if (tipoJefe == 2)
                    {
                        statsBoss.defensaMagica /= 1.2f;
                    }
                    else
                    {
                        statsBoss.defensaFisica /= 1.2f;
                        statsBoss.defensaMagica /= 1.2f;
                    }
                }
                // With the barrier up, the roll splits evenly at 0 between physical and magical
                // attacks.
                if (tirada < 0f)
                {
                    audioSource.PlayOneShot(audios[2], 1f);
                    animBoss.SetTrigger("AtaqueFisico");
                    // Random.Range with integers returns 0 to 99, so porceCriticoFisico reads as a
                    // percentage; a critical multiplies the attack by 1.1 to 1.4.
                    if (UnityEngine.Random.Range(0, 100) < statsBoss.porceCriticoFisico)
                    {
                        StartCoroutine(ProvocarDanoFisico(tiempoEsperaAtaque[1], statsBoss.ataque * UnityEngine.Random.Range(1.1f, 1.4f)));
                    }
                    else
                    {
                        StartCoroutine(ProvocarDanoFisico(tiempoEsperaAtaque[1], statsBoss.ataque));
                    }
                }
                else
                {
                    audioSource.PlayOneShot(audios[3], 1f);
                    animBoss.SetTrigger("AtaqueMagico");
                    if (UnityEngine.Random.Range(0, 100) < statsBoss.porceCriticoMagico)
                    {
                        StartCoroutine(ProvocarDanoMagico(tiempoEsperaAtaque[2], statsBoss.ataqueMagico * UnityEngine.Random.Range(1.1f, 1.4f)));
                    }
                    else
                    {
                        StartCoroutine(ProvocarDanoMagico(tiempoEsperaAtaque[2], statsBoss.ataqueMagico));
                    }
                }
            }
            else if (tirada < -5f)
            {
                audioSource.PlayOneShot(audios[2], 1f);
                animBoss.SetTrigger("AtaqueFisico");
                if (UnityEngine.Random.Range(0, 100) < statsBoss.porceCriticoFisico)
                {
                    StartCoroutine(ProvocarDanoFisico(tiempoEsperaAtaque[1], statsBoss.ataque * UnityEngine.Random.Range(1.1f, 1.4f)));
                }
                else
                {
                    StartCoroutine(ProvocarDanoFisico(tiempoEsperaAtaque[1], statsBoss.ataque));
                }
            }
            else if (tirada > 5f)
            {
                audioSource.PlayOneShot(audios[3], 1f);
                animBoss.SetTrigger("AtaqueMagico");
                if (UnityEngine.Random.Range(0, 100) < statsBoss.porceCriticoMagico)
                {
                    StartCoroutine(ProvocarDanoMagico(tiempoEsperaAtaque[2], statsBoss.ataqueMagico * UnityEngine.Random.Range(1.1f, 1.4f)));
                }
                else
                {
                    StartCoroutine(ProvocarDanoMagico(tiempoEsperaAtaque[2], statsBoss.ataqueMagico));
                }
            }
            else
            {
                Debug.Log("activar barrera");
                audioSource.PlayOneShot(audios[0], 1f);
                if (barreraVisual)
                {
                    Barrera.SetActive(true);
                }
                // ActivarBarreraDelBoss ends this turn after the barrier animation instead of a
                // damage coroutine.
                StartCoroutine("ActivarBarreraDelBoss");
                animBoss.SetTrigger("Barrera");
                defensaBarrera = true;
                if (tipoJefe == 1)
                {
                    statsBoss.defensaFisica *= 1.2f;
                }
                else if (tipoJefe == 2)
                {
                    statsBoss.defensaMagica *= 1.2f;
                }
                else
                {
                    statsBoss.defensaFisica *= 1.2f;
                    statsBoss.defensaMagica *= 1.2f;
                }
                // Set to 0 and raised to 1 by the increment below, so the barrier drops when the
                // counter reaches 4.
                ultimoTurnoDef = 0;
            }
        }
        // Both counters advance on every boss turn, whichever branch ran.
        ultimoTurnoCura++;
        ultimoTurnoDef++;
    }

    public void DesactivarBarrera()
    {
        Debug.Log("Desactivar barrera");
        Barrera.SetActive(false);
    }

    /// <summary>
    /// Gives control back to the player and advances the roar meter. Example with tiempoRugido 5:
    /// counter 0 adds nothing, counters 1 to 4 add 0.2 each, and at 5 the meter reaches 1 and
    /// rugido is cleared so the roar can be used again.
    /// </summary>
    private void ActivarUI()
    {
        for (int i = 0; i < UIParaBloquear.Length; i++)
        {
            UIParaBloquear[i].SetActive(true);
        }
        UIRugido.SetActive(true);
        // Once the counter reaches the threshold it stops rising, and every later call clears
        // rugido again.
        if (tiempoRugidoActual >= generico.GetComponent<FuncionesGenericas>().tiempoRugido)
        {
            UIRugido.GetComponent<Image>().fillAmount += 1f / funcionesGenericas.tiempoRugido;
            generico.GetComponent<FuncionesGenericas>().rugido = false;
        }
        else
        {
            if (tiempoRugidoActual > 0)
            {
                UIRugido.GetComponent<Image>().fillAmount += 1f / generico.GetComponent<FuncionesGenericas>().tiempoRugido;
            }
            tiempoRugidoActual++;
        }
    }

    /// <summary>
    /// Ends a healing turn after its animation delay.
    /// </summary>
    private IEnumerator VidaBossEsperar(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        turnoboss = false;
        ActivarUI();
    }

    private IEnumerator ActivarBarreraDelBoss()
    {
        yield return new WaitForSeconds(tiempoAnimacionBarrera);
        activarBarrera();
    }

    /// <summary>
    /// Also serves as the end of a barrier turn, releasing input.
    /// </summary>
    public void activarBarrera()
    {
        Barrera.SetActive(true);
        turnoboss = false;
        ActivarUI();
    }

    /// <summary>
    /// Maps the life ratio to an x offset: 0 at full life, -0.5 at half, -1 when empty.
    /// </summary>
    public void actualizarBarraVida()
    {
        Rect clipRect = barraVida.GetComponent<tk2dClippedSprite>().ClipRect;
        clipRect.x = statsBoss.vidaActual / statsBoss.vidaTotal - 1f;
        barraVida.GetComponent<tk2dClippedSprite>().ClipRect = clipRect;
    }

    /// <summary>
    /// muertoBoss is read before and after the wait, so a boss killed in that wait gets no turn.
    /// </summary>
    private IEnumerator EsperarTurno(float waitTime)
    {
        if (!muertoBoss)
        {
            UIRugido.SetActive(false);
            for (int i = 0; i < UIParaBloquear.Length; i++)
            {
                UIParaBloquear[i].SetActive(false);
            }
            yield return new WaitForSeconds(waitTime);
            if (!muertoBoss)
            {
                GestionarCombateBoss();
            }
        }
    }

    /// <summary>
    /// Damage is the attack minus the player's defence, truncated to an integer, never below 1.
    /// Example: 30 against 12.7 defence gives 18.
    /// </summary>
    private IEnumerator ProvocarDanoFisico(float waitTime, float dano)
    {
        float ataque = dano;
        ataque -= (int)generico.GetComponent<InfoPlayer>().defensa;
        if (ataque < 1f)
        {
            ataque = 1f;
        }
        yield return new WaitForSeconds(waitTime);
        // The text and a preview of the bar appear first, and life is subtracted 1.5 seconds
        // later; the 0 clamp applies only to the preview.
        generico.GetComponent<InfoPlayer>().TextoRestarVidaFisicoDesdeJefes(ataque);
        float vidaFINAL = generico.GetComponent<InfoPlayer>().vidaActual;
        if (vidaFINAL - ataque <= 0f)
        {
            vidaFINAL = 0f;
        }
        else
        {
            vidaFINAL -= ataque;
        }
        generico.GetComponent<InfoPlayer>().actualizarBarraVidaDesdeJefes(vidaFINAL);
        yield return new WaitForSeconds(1.5f);
        generico.GetComponent<InfoPlayer>().RestarVidaFisicoDesdeJefes(ataque);
        turnoboss = false;
        ActivarUI();
    }

    /// <summary>
    /// Follows the same steps and timing as ProvocarDanoFisico, with the magical wait and attack
    /// value against the player's magical defence.
    /// </summary>
    private IEnumerator ProvocarDanoMagico(float waitTime, float dano)
    {
        float ataque = dano;
        ataque -= (int)generico.GetComponent<InfoPlayer>().defensaMagica;
        if (ataque < 1f)
        {
            ataque = 1f;
        }
        yield return new WaitForSeconds(waitTime);
        generico.GetComponent<InfoPlayer>().TextoRestarVidaFisicoDesdeJefes(ataque);
        float vidaFINAL = generico.GetComponent<InfoPlayer>().vidaActual;
        if (vidaFINAL - ataque <= 0f)
        {
            vidaFINAL = 0f;
        }
        else
        {
            vidaFINAL -= ataque;
        }
        generico.GetComponent<InfoPlayer>().actualizarBarraVidaDesdeJefes(vidaFINAL);
        yield return new WaitForSeconds(1.5f);
        generico.GetComponent<InfoPlayer>().RestarVidaFisicoDesdeJefes(ataque);
        turnoboss = false;
        ActivarUI();
    }

    public void AtaqueFisicoalBoss()
    {
        if (!turnoboss)
        {
            // With a staff equipped, the counter goes 0 and 1, and on the third attack a fireball
            // adds extra damage and the counter resets.
            if (ObjInv.BuscarObj(infoPlayerScript.idArmaPrincipal).esBaston)
            {
                if (turnobola > 1)
                {
                    bolaFuego.lanzarBolaFuego();
                    StartCoroutine(waitBola());
                    turnobola = 0;
                }
                else
                {
                    turnobola++;
                }
            }
            player.GetComponent<PlayerControllers>().animatorPlayer.SetTrigger("AtaqueFisico");
            turnoboss = true;
            // Damage lands after 2 seconds and the boss acts after 3.45, so the boss does not move
            // before the hit resolves.
            StartCoroutine(WaitForFisico(2f));
            StartCoroutine(EsperarTurno(3.45f));
        }
    }

    /// <summary>
    /// The fireball deals half the player's magic attack as magical damage, reduced by the boss's
    /// magical defence.
    /// </summary>
    private IEnumerator waitBola()
    {
        yield return new WaitForSeconds(0.3f);
        float ataque = 1f;
        ataque = generico.GetComponent<InfoPlayer>().ataqueMagico / 2f;
        RestarVidaAlJefe(ataque, 2);
    }

    private IEnumerator WaitForFisico(float time)
    {
        yield return new WaitForSeconds(2f);
        float restar = 1f;
        tipoAtaque = 1;
        if (UnityEngine.Random.Range(0, 100) < generico.GetComponent<InfoPlayer>().porcentajeCritico)
        {
            // A critical hit uses ataqueCritico raised by 20 percent instead of the plain attack.
            restar = generico.GetComponent<InfoPlayer>().ataqueCritico * 1.2f;
            AtaqueCritico = true;
        }
        else
        {
            restar = generico.GetComponent<InfoPlayer>().ataque;
            AtaqueCritico = false;
        }
        funcionesGenericas.reproducirSonido(5);
        RestarVidaAlJefe(restar, tipoAtaque);
        // A physical attack also restores mana.
        RecuperarMana();
    }

    public void AtaqueMagicoalBoss()
    {
        if (!turnoboss)
        {
            if (ObjInv.BuscarObj(infoPlayerScript.idArmaPrincipal).esBaston && generico.GetComponent<InfoPlayer>().manaActual >= 4f)
            {
                if (turnobola > 1)
                {
                    bolaFuego.lanzarBolaFuego();
                    StartCoroutine(waitBola());
                    turnobola = 0;
                }
                else
                {
                    turnobola++;
                }
            }
            turnoboss = true;
            float restar = 1f;
            tipoAtaque = 2;
            float manaRestante = generico.GetComponent<InfoPlayer>().manaActual;
            // Places the spell effect at the boss's x position, in front of the scene at z -3.
            funcionesGenericas.magiaPlayer.transform.position = new Vector3(transform.position.x, 1.16f, -3f);
            if (UnityEngine.Random.Range(0, 100) < generico.GetComponent<InfoPlayer>().porcentajeCritico)
            {
                restar = generico.GetComponent<InfoPlayer>().ataqueCritico * 1.2f;
                AtaqueCritico = true;
            }
            else
            {
                restar = generico.GetComponent<InfoPlayer>().ataqueMagico;
                AtaqueCritico = false;
            }
            // A spell costs 4 mana; with less, nothing is spent, no damage is done and the turn is
            // not passed.
            if (manaRestante >= 4f)
            {
                funcionesGenericas.lightMain.GetComponent<Light>().intensity = 0.4f;
                funcionesGenericas.magiaPlayer.SetActive(true);
                manaRestante -= 4f;
                generico.GetComponent<InfoPlayer>().manaActual = manaRestante;
                generico.GetComponent<InfoPlayer>().actualizarBarraMana();
                StartCoroutine("WaitForMagia");
                funcionesGenericas.reproducirSonido(1);
                RestarVidaAlJefe(restar, tipoAtaque);
                StartCoroutine(EsperarTurno(1.2f));
            }
            else
            {
                // Clearing turnoboss lets the player choose another action at once.
                turnoboss = false;
            }
        }
    }

    /// <summary>
    /// Restores the effect and light that were dimmed for the cast, after 0.15 seconds.
    /// </summary>
    private IEnumerator WaitForMagia()
    {
        yield return new WaitForSeconds(0.15f);
        funcionesGenericas.magiaPlayer.SetActive(false);
        funcionesGenericas.lightMain.GetComponent<Light>().intensity = 0.8f;
    }

    public void AtaqueLeonalBoss()
    {
        // funcionesGenericas.rugido is true while the roar is recharging; ActivarUI clears it once
        // the meter fills.
        if (!turnoboss && !funcionesGenericas.rugido)
        {
            if (ObjInv.BuscarObj(infoPlayerScript.idArmaPrincipal).esBaston)
            {
                if (turnobola > 1)
                {
                    bolaFuego.lanzarBolaFuego();
                    StartCoroutine(waitBola());
                    turnobola = 0;
                }
                else
                {
                    turnobola++;
                }
            }
            funcionesGenericas.rugido = true;
            turnoboss = true;
            UIRugido.GetComponent<Image>().fillAmount = 0f;
            funcionesGenericas.lightMain.GetComponent<Light>().intensity = 0.4f;
            funcionesGenericas.rugidoPlayer.SetActive(true);
            funcionesGenericas.reproducirSonido(0);
            // The roar always hits as a critical, at ataqueCritico raised by 20 percent, against
            // physical defence.
            float restar = generico.GetComponent<InfoPlayer>().ataqueCritico * 1.2f;
            tipoAtaque = 1;
            AtaqueCritico = true;
            RestarVidaAlJefe(restar, tipoAtaque);
            StartCoroutine(EsperarTurno(1.2f));
            StartCoroutine("WaitForRugido");
            // Resetting the counter and the fill restarts the recharge from empty.
            tiempoRugidoActual = 0;
        }
    }

    private IEnumerator WaitForRugido()
    {
        yield return new WaitForSeconds(0.56f);
        funcionesGenericas.rugidoPlayer.SetActive(false);
        funcionesGenericas.lightMain.GetComponent<Light>().intensity = 0.8f;
        RecuperarMana();
    }

    /// <summary>
    /// Restores 10 percent of maximum mana, capped at the maximum. Example: with 50 maximum, 47
    /// becomes 50 and 30 becomes 35.
    /// </summary>
    public void RecuperarMana()
    {
        float inicialMana = infoPlayerScript.mana;
        float manaRestante = infoPlayerScript.manaActual;
        float recuperar = inicialMana * 0.1f;
        if (manaRestante + recuperar > inicialMana)
        {
            infoPlayerScript.manaActual = inicialMana;
            infoPlayerScript.actualizarBarraMana();
        }
        else if (manaRestante < inicialMana)
        {
            manaRestante += recuperar;
            infoPlayerScript.manaActual = manaRestante;
            infoPlayerScript.actualizarBarraMana();
        }
    }

    /// <summary>
    /// Subtracts the boss's matching defence, truncated to an integer, from the hit and keeps at
    /// least 1, then shows the number. Example: 20 against 25.9 defence gives -5, raised to 1.
    /// </summary>
    public void RestarVidaAlJefe(float restar, int tipoAtaque)
    {
        if (tipoAtaque == 1)
        {
            restar -= (int)statsBoss.defensaFisica;
        }
        else
        {
            restar -= (int)statsBoss.defensaMagica;
        }
        if (restar < 1f)
        {
            restar = 1f;
        }
        GameObject objetoTexto = Instantiate(generico.GetComponent<Generico>().todosPrefabs.prefabTextos, new Vector3(transform.position.x, transform.position.y + 1f, -4f), Quaternion.identity);
        // Any result of exactly 1 is labelled as blocked, in Spanish or English by the language
        // setting.
        if (restar == 1f)
        {
            if (VariablesGenerales.idioma.Equals("ESP"))
            {
                objetoTexto.GetComponent<TextoDano>().cambiarTexto("Bloqueado \n" + restar.ToString("0"));
            }
            else
            {
                objetoTexto.GetComponent<TextoDano>().cambiarTexto("Blocked \n" + restar.ToString("0"));
            }
        }
        else
        {
            objetoTexto.GetComponent<TextoDano>().cambiarTexto(restar.ToString("0.0"));
        }
        if (AtaqueCritico)
        {
            objetoTexto.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
            objetoTexto.GetComponent<TextoDano>().cambiarColorTexto(Color.yellow);
        }
        else
        {
            objetoTexto.GetComponent<TextoDano>().cambiarColorTexto(Color.white);
        }
        // The first lethal hit goes straight to MorirBoss; life is not lowered and the bar is not
        // redrawn.
        if (statsBoss.vidaActual - restar <= 0f)
        {
            if (!muertoBoss)
            {
                MorirBoss();
            }
            return;
        }
        statsBoss.vidaActual -= restar;
        actualizarBarraVida();
    }

    /// <summary>
    /// muertoBoss stops boss turns still to come, and bossActivado stops the clearing in
    /// Update.
    /// </summary>
    public void MorirBoss()
    {
        activarBoss = false;
        bossActivado = false;
        muertoBoss = true;
        generico.GetComponent<InfoPlayer>().experiencia += experienciaParaPlayer;
        Globales.speed = funcionesGenericas.tresVelocidades[0];
        funcionesGenericas.ActualizarTextoVelocidad();
        jefe.SetActive(false);
        UIMostrar.SetActive(false);
        UIOcultar.SetActive(true);
        generico.GetComponent<InfoPlayer>().EstablecerAtributos();
        // Saves respawn and enemy progress so a reload starts from these values.
        PlayerPrefs.SetInt("NRespawn", 0);
        PlayerPrefs.SetFloat("XRespawn", 0f);
        PlayerPrefs.SetInt("EnemigoActual", 2);
        scriptGenerico.gameState = false;
        // The 1.5-second delay lets the defeat settle before the celebration.
        Invoke("Celebracion", 1.5f);
    }

    private void Celebracion()
    {
        // Child index 6 of the player must hold the Animator that has the Celebracion trigger.
        player.transform.GetChild(6).gameObject.GetComponent<Animator>().SetTrigger("Celebracion");
        yuhu.SetActive(true);
        audioS.Stop();
        audioS.clip = yuhuMusic;
        audioS.Play();
        nextLevelButton.SetActive(true);
    }

    /// <summary>
    /// Level1 goes to Level2 and Level2 to Level3; any other scene saves Intro as the next level
    /// and shows the final story instead of loading a scene.
    /// </summary>
    public void NextLevelButtonUI()
    {
        Scene activeScene = SceneManager.GetActiveScene();
        if (activeScene.name == "Level1")
        {
            PlayerPrefs.SetString("Nivel", "Level2");
            SceneManager.LoadScene("Level2");
        }
        else if (activeScene.name == "Level2")
        {
            PlayerPrefs.SetString("Nivel", "Level3");
            SceneManager.LoadScene("Level3");
        }
        else
        {
            PlayerPrefs.SetString("Nivel", "Intro");
            finalStory.SetActive(true);
        }
    }
}
