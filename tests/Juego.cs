// Shared start for the tests: a clean PlayerPrefs and statics, then a scene loaded through Escenas
// as the game loads it. The engine stand-in and the game's statics are shared, so tests run one at a time.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Juego
{
    protected Juego()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.DeleteAll();
        Globales.speed = Globales.speedcache = 4;
        VariablesGenerales.idioma = "ESP";
        VariablesGenerales.sonido = VariablesGenerales.musica = "true";
        Random.InitState(7);
    }

    protected static void Abrir(string escena, float segundos = 0)
    {
        Escenas.Abrir(escena);
        Engine.Run(segundos);
    }

    protected static T S<T>() where T : Component =>
        Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

    protected static GameObject O(string nombre) => Engine.Find(nombre);

    protected static string Texto(string nombre) => O(nombre).GetComponent<UnityEngine.UI.Text>().text;

    protected static int Hijos(string nombre) => O(nombre).transform.childCount;

    /// <summary>Other's collider enters target's trigger, as the engine would deliver it.</summary>
    protected static void Choca(GameObject target, GameObject other) =>
        Engine.Trigger(target, other.GetComponent<Collider2D>());

    /// <summary>A copy of the Generador's enemy of that tier, ahead of the player, started.</summary>
    protected static GameObject Enemigo(int tier)
    {
        GameObject e = Object.Instantiate(S<Generador>().prefabEnemigo[tier - 1], new Vector3(15, -0.8f, 0), Quaternion.identity);
        e.transform.parent = S<Generico>().PadreEnemigos;
        Engine.Frame();
        return e;
    }

    /// <summary>A new game past the start panel, running.</summary>
    protected static void Jugar()
    {
        Abrir("Level1", 0.02f);
        S<InfoPlayer>().retirarPanelIniciarPartida();
    }
}
