/*
 * Spawns obstacles ahead of the player while the game runs and no boss is active. Three
 * independent loops place ordinary chests, a key chest and spikes. Each loop is a coroutine gated
 * by a check flag that Update clears and the coroutine sets again when done, so only one of each
 * loop runs at a time. Spawns go 10 units ahead of the player, or 15 if any loop spawned within
 * the last second. All spawned objects are parented under padreOBJ.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjetosSystem : MonoBehaviour
{
    public GameObject[] baul;
    public GameObject[] pinchos;
    public GameObject player;
    public GameObject padreOBJ;
    GameObject OBJActualGO;
    Vector3 pos, posPinchos;
    int m, n, p;
    bool checkBaul, checkBaulLlave, checkPinchos;
    bool objetoEnEscena;
    public GameObject scriptGenerico;

    void Start()
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        if (scriptGenerico == null)
        {
            scriptGenerico = GameObject.FindGameObjectWithTag("Generico");
        }

        // All three flags start true, so each loop begins on the first running frame.
        checkBaul = true;
        checkBaulLlave = true;
        checkPinchos = true;
    }

    void Update()
    {
        if (scriptGenerico.GetComponent<Generico>().gameState && !scriptGenerico.GetComponent<FuncionesGenericas>().activadoBoss)
        {
            if (checkBaul)
            {
                // Coroutines are started by name, so these strings must match the method names
                // exactly.
                StartCoroutine("WaitForBaul");
                checkBaul = false;
            }

            if (checkBaulLlave)
            {
                StartCoroutine("WaitForBaulLlave");
                checkBaulLlave = false;
            }

            if (checkPinchos)
            {
                StartCoroutine("Pinchos");
                checkPinchos = false;
            }
        }
    }

    IEnumerator WaitForBaul()
    {
        // Integer Random.Range excludes its max, so only baul[0] to baul[2] are picked here.
        n = Random.Range(0, 3);

        if (objetoEnEscena)
        {
            // With the player at x = 20, the chest lands at 35 if another object appeared within
            // the last second, else at 30; the height is fixed.
            pos = new Vector3(player.transform.position.x + 15, -1.26f, 0f);
        }
        else
        {
            pos = new Vector3(player.transform.position.x + 10, -1.26f, 0f);
        }

        OBJActualGO = Instantiate(baul[n], pos, new Quaternion()) as GameObject;
        OBJActualGO.transform.parent = padreOBJ.transform;
        objetoEnEscena = true;
        StartCoroutine("ObjetoEnEscena");
        // Ordinary chests appear immediately, then the loop waits 5–9 seconds before Update may
        // start the next one.
        m = Random.Range(5, 10);
        yield return new WaitForSeconds(m);
        checkBaul = true;
    }

    IEnumerator WaitForBaulLlave()
    {
        // The key chest waits 10–24 seconds before spawning baul[4], placed at z -0.4 instead of
        // 0.
        p = Random.Range(10, 25);
        yield return new WaitForSeconds(p);

        if (objetoEnEscena)
        {
            pos = new Vector3(player.transform.position.x + 15, -1.26f, -0.4f);
        }
        else
        {
            pos = new Vector3(player.transform.position.x + 10, -1.26f, -0.4f);
        }

        OBJActualGO = Instantiate(baul[4], pos, new Quaternion()) as GameObject;
        OBJActualGO.transform.parent = padreOBJ.transform;
        objetoEnEscena = true;
        StartCoroutine("ObjetoEnEscena");
        checkBaulLlave = true;
    }

    IEnumerator Pinchos()
    {
        // These locals shadow the fields m and n, so the spike timing leaves the chest loop's
        // values untouched; spikes wait 15–34 seconds and pick pinchos[0] to pinchos[2].
        int m = Random.Range(15, 35);
        yield return new WaitForSeconds(m);
        int n = Random.Range(0, 3);

        if (objetoEnEscena)
        {
            posPinchos = new Vector3(player.transform.position.x + 15, -1.379f, 0f);
        }
        else
        {
            posPinchos = new Vector3(player.transform.position.x + 10, -1.379f, 0f);
        }

        OBJActualGO = Instantiate(pinchos[n], posPinchos, new Quaternion()) as GameObject;
        OBJActualGO.transform.parent = padreOBJ.transform;
        objetoEnEscena = true;
        StartCoroutine("ObjetoEnEscena");
        checkPinchos = true;
    }

    /// <summary>
    /// Every spawn starts its own one-second timer, which clears the shared flag used to widen the
    /// next spawn's offset.
    /// </summary>
    IEnumerator ObjetoEnEscena()
    {
        yield return new WaitForSeconds(1f);
        objetoEnEscena = false;
    }
}
