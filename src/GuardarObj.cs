/*
 * Writes and reads the bought state of every item held by an ObjetosInv to PlayerPrefs, using one
 * integer key per item named by its IDinv. GuardarObjetos stores 1 for bought and 0 otherwise, and
 * CargarObjetos turns those integers back into the comprada flags. Both walk the six categories in
 * the same order: weapons, shields, armour, gloves, helmets, boots. They share no state beyond the
 * ObjetosInv they point at. Loading must happen before ObjetosInv refreshes the inventory or the
 * shop, since those refreshes read comprada.
 */
using UnityEngine;

public class GuardarObj : MonoBehaviour {
    /// <summary>
    /// Must be assigned in the inspector, because both methods dereference it and each of its six
    /// arrays without a null check.
    /// </summary>
    public ObjetosInv scriptObjetos;
    /// <summary>
    /// A key is written for every item, bought or not, so a later load never falls back to a
    /// default for a saved item. Two items with the same IDinv share one key, and the one in the
    /// later category of this order wins. PlayerPrefs keeps the values in memory until
    /// PlayerPrefs.Save or a normal application quit writes them out.
    /// </summary>
    public void GuardarObjetos()
    {
        for (int i = 0; i < scriptObjetos.Armas.Length; i++)
        {
            if (scriptObjetos.Armas[i].comprada)
            {
                PlayerPrefs.SetInt(scriptObjetos.Armas[i].IDinv,1);
            }
            else
            {
                PlayerPrefs.SetInt(scriptObjetos.Armas[i].IDinv, 0);
            }
        }
        for (int i = 0; i < scriptObjetos.Escudos.Length; i++)
        {
            if (scriptObjetos.Escudos[i].comprada)
            {
                PlayerPrefs.SetInt(scriptObjetos.Escudos[i].IDinv, 1);
            }
            else
            {
                PlayerPrefs.SetInt(scriptObjetos.Escudos[i].IDinv, 0);
            }
        }
        for (int i = 0; i < scriptObjetos.Armaduras.Length; i++)
        {
            if (scriptObjetos.Armaduras[i].comprada)
            {
                PlayerPrefs.SetInt(scriptObjetos.Armaduras[i].IDinv, 1);
            }
            else
            {
                PlayerPrefs.SetInt(scriptObjetos.Armaduras[i].IDinv, 0);
            }
        }
        for (int i = 0; i < scriptObjetos.Guantes.Length; i++)
        {
            if (scriptObjetos.Guantes[i].comprada)
            {
                PlayerPrefs.SetInt(scriptObjetos.Guantes[i].IDinv, 1);
            }
            else
            {
                PlayerPrefs.SetInt(scriptObjetos.Guantes[i].IDinv, 0);
            }
        }
        for (int i = 0; i < scriptObjetos.Cascos.Length; i++)
        {
            if (scriptObjetos.Cascos[i].comprada)
            {
                PlayerPrefs.SetInt(scriptObjetos.Cascos[i].IDinv, 1);
            }
            else
            {
                PlayerPrefs.SetInt(scriptObjetos.Cascos[i].IDinv, 0);
            }
        }
        for (int i = 0; i < scriptObjetos.Botas.Length; i++)
        {
            if (scriptObjetos.Botas[i].comprada)
            {
                PlayerPrefs.SetInt(scriptObjetos.Botas[i].IDinv, 1);
            }
            else
            {
                PlayerPrefs.SetInt(scriptObjetos.Botas[i].IDinv, 0);
            }
        }
    }
    /// <summary>
    /// Any stored value other than exactly 1 reads as not bought. A key that was never written
    /// makes GetInt return 0, so on a first run every item starts unbought. For example, an item
    /// whose key holds 1 becomes comprada, and one whose key is missing stays false.
    /// </summary>
    public void CargarObjetos()
    {
        for (int i = 0; i < scriptObjetos.Armas.Length; i++)
        {
            if (PlayerPrefs.GetInt(scriptObjetos.Armas[i].IDinv) == 1)
            {
                scriptObjetos.Armas[i].comprada = true;
            }
            else
            {
                scriptObjetos.Armas[i].comprada = false;
            }
        }
        for (int i = 0; i < scriptObjetos.Escudos.Length; i++)
        {
            if (PlayerPrefs.GetInt(scriptObjetos.Escudos[i].IDinv) == 1)
            {
                scriptObjetos.Escudos[i].comprada = true;
            }
            else
            {
                scriptObjetos.Escudos[i].comprada = false;
            }
        }
        for (int i = 0; i < scriptObjetos.Armaduras.Length; i++)
        {
            if (PlayerPrefs.GetInt(scriptObjetos.Armaduras[i].IDinv) == 1)
            {
                scriptObjetos.Armaduras[i].comprada = true;
            }
            else
            {
                scriptObjetos.Armaduras[i].comprada = false;
            }
        }
        for (int i = 0; i < scriptObjetos.Guantes.Length; i++)
        {
            if (PlayerPrefs.GetInt(scriptObjetos.Guantes[i].IDinv) == 1)
            {
                scriptObjetos.Guantes[i].comprada = true;
            }
            else
            {
                scriptObjetos.Guantes[i].comprada = false;
            }
        }
        for (int i = 0; i < scriptObjetos.Cascos.Length; i++)
        {
            if (PlayerPrefs.GetInt(scriptObjetos.Cascos[i].IDinv) == 1)
            {
                scriptObjetos.Cascos[i].comprada = true;
            }
            else
            {
                scriptObjetos.Cascos[i].comprada = false;
            }
        }
        for (int i = 0; i < scriptObjetos.Botas.Length; i++)
        {
            if (PlayerPrefs.GetInt(scriptObjetos.Botas[i].IDinv) == 1)
            {
                scriptObjetos.Botas[i].comprada = true;
            }
            else
            {
                scriptObjetos.Botas[i].comprada = false;
            }
        }
    }
}
