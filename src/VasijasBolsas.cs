/*
 * Destroys its GameObject when DestruirObjeto is called; other methods are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class VasijasBolsas : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void DestruirObjeto()
    {
        Destroy(this.gameObject);
    }
}
