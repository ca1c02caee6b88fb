/*
 * Handles a player melee hit: when this trigger touches an object tagged Enemigo or
 * EnemigoVolador, it damages that collider's parent and plays an impact sound. It also zeroes the
 * enemy's velocity and pushes it right, and charges the player the enemy's attack unless
 * PlayerControllers.innumerable is set. Start fills any unassigned reference from the object
 * tagged Generico.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtacarEnemigo : MonoBehaviour
{
    public Generico scriptGenerico;
    public FuncionesGenericas scriptFuncionesGenericas;
    float iNumero;

    void Start()
    {
        // References left empty in the Inspector are looked up on the object tagged Generico, so
        // that object must exist when Start runs.
        if (scriptGenerico == null)
        {
            scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
        }

        if (scriptFuncionesGenericas == null)
        {
            scriptFuncionesGenericas = GameObject.FindGameObjectWithTag("Generico").GetComponent<FuncionesGenericas>();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Damage goes to the parent transform, so InfoEnemigo, Rigidbody2D and, for ground
        // enemies, MovEnemigo must sit on the parent of the tagged collider.
        if (other.transform.tag.Equals("Enemigo") || other.transform.tag.Equals("EnemigoVolador"))
        {
            dano(other.transform.parent.transform);
            scriptFuncionesGenericas.audioSourceSonidoImpacto.Play();
        }
    }

    void dano(Transform other)
    {
        // Only ground enemies get siendoAtacado set; flying enemies are never asked for
        // MovEnemigo.
        if (other.GetComponent<InfoEnemigo>().enemigoVolador == false)
        {
            other.GetComponent<MovEnemigo>().siendoAtacado = true;
        }

        float daño = 1;
        int critico = 1;

        // Integer Random.Range excludes its max, so this draws 0–99; with porcentajeCritico 20,
        // draws 0–19 crit, a 20% chance. A crit deals ataqueCritico times 1.2 (10 becomes 12) and
        // passes critico 2 to RestarVida.
        if (Random.Range(0, 100) < scriptGenerico.GetComponent<InfoPlayer>().porcentajeCritico)
        {
            daño = scriptGenerico.GetComponent<InfoPlayer>().ataqueCritico * 1.2f;
            critico = 2;
        }
        else
        {
            daño = scriptGenerico.GetComponent<InfoPlayer>().ataque;
        }

        // Zeroing velocity first makes the knockback depend only on the force added below, not on
        // how the enemy was already moving.
        other.transform.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

        if (critico == 2)
        {
            // A Globales.speed above 4 gives a stronger push; crits also lift the enemy, while
            // normal hits push only right, by 350–399 or 250–349.
            if (Globales.speed > 4)
            {
                other.transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 400 + Vector2.up * 250);
            }
            else
            {
                other.transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 250 + Vector2.up * 250);
            }
        }
        else
        {
            if (Globales.speed > 4)
            {
                other.transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(350, 400));
            }
            else
            {
                other.transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(250, 350));
            }
        }

        other.GetComponent<InfoEnemigo>().RestarVida(daño, critico);

        // The enemy's attack is truncated to int before it is taken from the player's life.
        if (!GetComponentInParent<PlayerControllers>().innumerable)
        {
            scriptGenerico.GetComponent<InfoPlayer>().RestarVidaFisico((int)other.GetComponent<InfoEnemigo>().ataque);
        }
    }
}
