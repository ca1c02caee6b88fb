/*
 * Drives a dropped pickup, a coin or a key by tag. At spawn it is tossed up and to the right.
 * After touching ground it flies to the object tagged PosMonedas, and on reaching it the pickup
 * credits the player and destroys itself. Gold adds 1 coin, gray adds 2, any other coin tag adds
 * 4, and Llave adds a key instead.
 */
using UnityEngine;

public class Moneda : MonoBehaviour
{
    public Generico scriptGenerico;
    bool sueloCheck;
    public GameObject pos;
    public Transform posToGo;
    int m,n;

    private void Start()
    {
        if (scriptGenerico == null)
        {
            scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
        }

        // The collection point is found once here, so an object tagged PosMonedas must exist when
        // the pickup spawns.
        pos = GameObject.FindGameObjectWithTag("PosMonedas");
        posToGo = pos.transform;
        // Each impulse is an integer from 250 to 349, so every pickup arcs a little differently.
        m = Random.Range(250, 350);
        n = Random.Range(250, 350);
        GetComponent<Rigidbody2D>().AddForce(Vector2.up * m);
        GetComponent<Rigidbody2D>().AddForce(Vector2.right * n);
    }

    private void FixedUpdate()
    {
        // Movement toward the collection point starts only after the first ground contact; steps
        // are capped at 30 units per second, and inside FixedUpdate Time.deltaTime is the fixed
        // step.
        if (sueloCheck)
        {
            transform.position = Vector3.MoveTowards(transform.position, posToGo.position, 30f * Time.deltaTime);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Suelo")
        {
            sueloCheck = true;
            // The landing sound plays on every contact with a Suelo-tagged object, not just the
            // first.
            GetComponent<AudioSource>().Play();
        }

        if (other.gameObject.tag == "PosMonedas")
        {
            if (this.gameObject.tag == "Llave")
            {
                scriptGenerico.GetComponent<InfoPlayer>().llaves++;
                scriptGenerico.GetComponent<InfoPlayer>().ActualizarTextoLlaves();
                Destroy(this.gameObject);
            }
            else
            {
                if (this.gameObject.tag == "MonedaOro")
                {
                    scriptGenerico.GetComponent<InfoPlayer>().monedas += 1;
                }
                else if (this.gameObject.tag == "MonedaGris")
                {
                    scriptGenerico.GetComponent<InfoPlayer>().monedas += 2;
                }
                else
                {
                    // Any tag other than MonedaOro or MonedaGris lands here and is worth 4.
                    scriptGenerico.GetComponent<InfoPlayer>().monedas += 4;
                }

                scriptGenerico.GetComponent<InfoPlayer>().ActualizarTextoMonedas();
                Destroy(this.gameObject);
            }
        }
    }
}
