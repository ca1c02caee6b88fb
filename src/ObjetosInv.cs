/*
 * Holds the game's equipment as six arrays of item records and keeps the scene in step with their
 * bought flags. Each ClaseObjetos carries its save key, shop data, inventory object and sprites.
 * BuscarObj finds a record by that key, ActualizarInventarios shows or hides each item's inventory
 * object, and actualizarTienda locks shop buttons for items already bought. The comprada flags are
 * the shared state: they are set elsewhere, by loading or buying, and both refresh methods only
 * read them, so the refreshes must run after those flags are set.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ClaseObjetos
{
    public enum tipoObjetos { Main,Options,Extras}
    /// <summary>
    /// Serves as the key for both PlayerPrefs and BuscarObj, and must be set on every record
    /// because lookups call Equals on it.
    /// </summary>
    public string IDinv;
    public VariablesGenerales.tipoObjeto tipoObjeto;
    [Header("Info Tienda")]
    public bool enTienda;
    /// <summary>
    /// Read by both refresh methods: true makes the inventory object visible and locks the item's
    /// shop button.
    /// </summary>
    public bool comprada;
    public int precio;
    /// <summary>
    /// Shop buttons for the item, each needing a Button component. actualizarTienda uses index 0,
    /// and for gloves index 1 as well, so bought gloves that are in the shop need at least two
    /// entries.
    /// </summary>
    public GameObject[] GOCompra;
    public string InfoCompra;
    public int TamañoFuente;
    [Header("Info Obj")]
    public GameObject GOInventario;
    public bool esEscudo;
    public bool esBaston;
    [Header("Element 0= izq ; 1=der")]
    public Sprite[] ImagenPlayer;
    public Vector3[] PosImagenPlayer;
    public Sprite ImagenMuestra;
    public atributosArmas[] atributo;

    [System.Serializable]
    public class atributosArmas
    {
        public VariablesGenerales.atributosObjeto atributo;
        /// <summary>
        /// Range only bounds the inspector field, so values assigned from code are not clamped.
        /// </summary>
        [Range(1f,100f)]
        public int pct;
    }
}
public class ObjetosInv : MonoBehaviour {
    public ClaseObjetos[] Armas;
    public ClaseObjetos[] Escudos;
    public ClaseObjetos[] Armaduras;
    public ClaseObjetos[] Guantes;
    public ClaseObjetos[] Cascos;
    public ClaseObjetos[] Botas;

    /// <summary>
    /// Searches the categories in a fixed order (weapons, shields, armour, gloves, helmets, boots)
    /// and returns the first record whose IDinv matches id exactly, with an ordinal, case-sensitive
    /// comparison. If the same key appears in two categories, the earlier one is returned. An
    /// unknown id gives null, so callers must check for it.
    /// </summary>
    public ClaseObjetos BuscarObj(string id)
    {
        for (int i = 0; i < Armas.Length; i++)
        {
            if (Armas[i].IDinv.Equals(id))
            {
                return Armas[i];
            }
        }
        for (int i = 0; i < Escudos.Length; i++)
        {
            if (Escudos[i].IDinv.Equals(id))
            {
                return Escudos[i];
            }
        }
        for (int i = 0; i < Armaduras.Length; i++)
        {
            if (Armaduras[i].IDinv.Equals(id))
            {
                
                return Armaduras[i];
            }
        }
        for (int i = 0; i < Guantes.Length; i++)
        {
            if (Guantes[i].IDinv.Equals(id))
            {
                return Guantes[i];
            }
        }
        for (int i = 0; i < Cascos.Length; i++)
        {
            if (Cascos[i].IDinv.Equals(id))
            {
                return Cascos[i];
            }
        }
        for (int i = 0; i < Botas.Length; i++)
        {
            if (Botas[i].IDinv.Equals(id))
            {
                return Botas[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Sets every item's GOInventario active when bought and inactive otherwise, so calling it
    /// again after a purchase or a load brings the whole inventory in line. Every record needs
    /// GOInventario assigned.
    /// </summary>
    public void ActualizarInventarios()
    {
        for (int i = 0; i < Armas.Length; i++)
        {
            if (Armas[i].comprada)
            {
                Armas[i].GOInventario.SetActive(true);
            }
            else
            {
                Armas[i].GOInventario.SetActive(false);
            }
        }
        for (int i = 0; i < Armaduras.Length; i++)
        {
            if (Armaduras[i].comprada)
            {
                Armaduras[i].GOInventario.SetActive(true);
            }
            else
            {
                Armaduras[i].GOInventario.SetActive(false);
            }
        }
        for (int i = 0; i < Cascos.Length; i++)
        {
            if (Cascos[i].comprada)
            {
                Cascos[i].GOInventario.SetActive(true);
            }
            else
            {
                Cascos[i].GOInventario.SetActive(false);
            }
        }
        for (int i = 0; i < Escudos.Length; i++)
        {
            if (Escudos[i].comprada)
            {
                Escudos[i].GOInventario.SetActive(true);
            }
            else
            {
                Escudos[i].GOInventario.SetActive(false);
            }
        }
        for (int i = 0; i < Guantes.Length; i++)
        {
            if (Guantes[i].comprada)
            {
                Guantes[i].GOInventario.SetActive(true);
            }
            else
            {
                Guantes[i].GOInventario.SetActive(false);
            }
        }
        for (int i = 0; i < Botas.Length; i++)
        {
            if (Botas[i].comprada)
            {
                Botas[i].GOInventario.SetActive(true);
            }
            else
            {
                Botas[i].GOInventario.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Only ever turns buttons off: items outside the shop are skipped, and an unbought item's
    /// button keeps whatever state it already had. For example, a bought helmet with enTienda false
    /// is left alone, while a bought helmet in the shop has its first button disabled.
    /// </summary>
    public void actualizarTienda()
    {
        for(int i = 0; i < Armas.Length; i++)
        {
            if(Armas[i].enTienda && Armas[i].comprada){
                Armas[i].GOCompra[0].GetComponent<Button>().interactable = false;
            }

        }

        for (int i = 0; i < Armaduras.Length; i++)
        {
            if (Armaduras[i].enTienda && Armaduras[i].comprada)
            {
                Armaduras[i].GOCompra[0].GetComponent<Button>().interactable = false;
            }

        }
        for (int i = 0; i < Cascos.Length; i++)
        {
            if (Cascos[i].enTienda && Cascos[i].comprada)
            {
                Cascos[i].GOCompra[0].GetComponent<Button>().interactable = false;
            }

        }
        for (int i = 0; i < Escudos.Length; i++)
        {
            if (Escudos[i].enTienda && Escudos[i].comprada)
            {
                Escudos[i].GOCompra[0].GetComponent<Button>().interactable = false;
            }

        }
        for (int i = 0; i < Guantes.Length; i++)
        {
            if (Guantes[i].enTienda && Guantes[i].comprada)
            {
                Guantes[i].GOCompra[0].GetComponent<Button>().interactable = false;
                Guantes[i].GOCompra[1].GetComponent<Button>().interactable = false;
            }

        }
        for (int i = 0; i < Botas.Length; i++)
        {
            if (Botas[i].enTienda && Botas[i].comprada)
            {
                Botas[i].GOCompra[0].GetComponent<Button>().interactable = false;
            }

        }
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
