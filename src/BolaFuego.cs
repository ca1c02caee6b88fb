/*
 * Fires a fireball repeatedly while the player's main weapon is a staff and the game runs outside
 * a boss fight. Update starts one self-rescheduling coroutine, guarded by bolaLanzada. Each cycle
 * waits tiempo seconds, rechecks weapon and state, launches, then schedules the next cycle. When
 * the game stops or a boss is active, the flag resets so a later frame can start a new chain. The
 * fireball is one reused object that is moved, enabled and animated, not instantiated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BolaFuego : MonoBehaviour
{
    bool bolaLanzada;
    public InfoPlayer scriptInfoPlayer;
    public Generico scriptGenerico;
    public FuncionesGenericas scriptFuncionesGenericas;
    public ObjetosInv scriptObjetosInv;
    public GameObject bolaDeFuego;
    public GameObject PuntoBolaDeFuego;
    public float tiempo;

    void Start()
    {
        if (scriptInfoPlayer == null)
        { 
            scriptInfoPlayer = GameObject.FindGameObjectWithTag("Generico").GetComponent<InfoPlayer>();
        }
        
        if (scriptGenerico == null)
        {
            scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
        }
        
        if (scriptFuncionesGenericas == null)
        {
            scriptFuncionesGenericas = GameObject.FindGameObjectWithTag("Generico").GetComponent<FuncionesGenericas>();
        }

        if (scriptObjetosInv == null)
        {
            // scriptInfoPlayer must be resolved before this, because the inventory is reached
            // through its ScriptsObjetosInventario.
            scriptObjetosInv = scriptInfoPlayer.ScriptsObjetosInventario.GetComponent<ObjetosInv>();
        }
    }

    void Update()
    {
        if (scriptGenerico.gameState && !scriptFuncionesGenericas.activadoBoss)
        {
            if (comprobarArma())
            {
                // The flag stops Update from starting another coroutine every frame while a chain
                // is running.
                if (!bolaLanzada)
                {
                    bolaLanzada = true;
                    StartCoroutine(ProvocarDanoMagico(tiempo));
                }
            }
        }
        else
        {
            bolaLanzada = false;
        }
    }

    bool comprobarArma()
    {
        // The item found for the main weapon id decides through esBaston whether fireballs fire.
        return scriptObjetosInv.BuscarObj(scriptInfoPlayer.idArmaPrincipal).esBaston;
    }

    IEnumerator ProvocarDanoMagico(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Conditions are rechecked after the wait, since the weapon or game state may change
        // meanwhile; if either fails, this cycle ends without firing or rescheduling.
        if (comprobarArma())
        {
            if (scriptGenerico.gameState && !scriptFuncionesGenericas.activadoBoss)
            {
                lanzarBolaFuego();
                StartCoroutine(ProvocarDanoMagico(tiempo));
            }
        }
    }

    public void lanzarBolaFuego()
    {
        if (comprobarArma())
        {
            scriptFuncionesGenericas.audioBolaFuego.Play();
            // The launch point is moved to this object before the fireball is enabled and its
            // Lanzar trigger is set.
            PuntoBolaDeFuego.transform.position = transform.position;
            bolaDeFuego.SetActive(true);
            bolaDeFuego.GetComponent<Animator>().SetTrigger("Lanzar");
        }
    }
}
