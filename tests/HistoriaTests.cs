/*
 * Checks the Intro scene's language choice, the story that types itself out afterwards and the
 * hand-off to Level1, plus PlayerController on a bare object. Elegir opens Intro, calls
 * ElegirIdioma and runs the clock, which most of the story tests need.
 */
using UnityEngine;
using Xunit;

public class HistoriaTests : Juego
{
    /// <summary>The Intro scene, its language button pressed, then that many seconds.</summary>
    static void Elegir(string idioma, float segundos)
    {
        Abrir("Intro");
        S<Intro>().ElegirIdioma(idioma);
        Engine.Run(segundos);
    }

    [Fact]
    public void LaHistoriaSeEscribeLetraALetraEnEspanol()
    {
        // The language is set to ENG first, so choosing ESP proves the choice took effect rather
        // than the default. The story stays hidden until a language is picked.
        VariablesGenerales.idioma = "ENG";
        Abrir("Intro", 1);
        Assert.False(O("Historia").activeSelf);
        S<Intro>().ElegirIdioma("ESP");
        Engine.Run(0.5f);
        // After half a second only the first nine characters are shown, so the text is written out
        // over time.
        Assert.Equal("Hace much", Texto("HistoriaTexto"));
        Assert.True(O("HistoriaImagen0").activeSelf);
        // Four more seconds switch to the second image.
        Engine.Run(4);
        Assert.False(O("HistoriaImagen0").activeSelf);
        Assert.True(O("HistoriaImagen1").activeSelf);
        Assert.StartsWith("H", Texto("HistoriaTexto"));
    }

    [Fact]
    public void LaHistoriaEnInglesUsaSusFrases()
    {
        Elegir("ENG", 0.5f);
        Assert.Equal("Long ago,", Texto("HistoriaTexto"));
    }

    [Fact]
    public void LaPrimeraVezLaHistoriaEmpiezaLaPartidaConSonidoYMusica()
    {
        // Twenty seconds is enough for the story to end and load Level1. With empty PlayerPrefs it
        // saves sound and music on and the chosen language, and starts a fresh game with full
        // health.
        Elegir("ESP", 20);
        Assert.Equal("Level1", Engine.SceneName);
        Assert.Equal("true", PlayerPrefs.GetString("Sonido"));
        Assert.Equal("true", PlayerPrefs.GetString("Musica"));
        Assert.Equal("ESP", PlayerPrefs.GetString("Idioma"));
        Assert.Equal("Toca para empezar", Texto("TextoIniciarPartida"));
        Assert.Equal(0, PlayerPrefs.GetInt("NuevaPartida"));
        Assert.Equal(100, S<InfoPlayer>().vida);
    }

    [Fact]
    public void ConUnaPartidaGuardadaLaHistoriaEmpiezaOtraSinTocarLosAjustes()
    {
        // In a saved game (NuevaPartida 0), sound off must stay off. The stored 99 coins are not
        // used, and the new run starts at 0.
        PlayerPrefs.SetInt("NuevaPartida", 0);
        PlayerPrefs.SetString("Sonido", "false");
        PlayerPrefs.SetInt("monedas", 99);
        Elegir("ENG", 20);
        Assert.Equal("Level1", Engine.SceneName);
        Assert.Equal("false", PlayerPrefs.GetString("Sonido"));
        Assert.Equal("ENG", PlayerPrefs.GetString("Idioma"));
        Assert.Equal(0, S<InfoPlayer>().monedas);
        Assert.True(O("Sonidos").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void PlayerControllerAndaConElEjeCaeYSaltaEnElSuelo()
    {
        // The loader is swapped for one that does nothing, so Vacia loads as an empty scene for a
        // hand-built character.
        Engine.Loader = escena => { };
        Engine.LoadScene("Vacia");
        GameObject go = new GameObject("Personaje");
        CharacterController cc = go.AddComponent<CharacterController>();
        go.AddComponent<PlayerController>();
        Input.axes["Horizontal"] = 1;
        try
        {
            // One frame at axis 1 moves the character 0.2 along x and lets gravity pull y below 0.
            Engine.Frame();
            Assert.Equal(0.2f, go.transform.position.x, 4);
            Assert.True(go.transform.position.y < 0);

            // Grounded and with Jump held, the next frame lifts y back to about 0 or above.
            cc.isGrounded = true;
            Input.buttons.Add("Jump");
            Engine.Frame();
            Assert.True(go.transform.position.y > -0.001f);
        }
        finally
        {
            // Input is static and shared, so it is cleared even when an assert fails.
            Input.axes.Clear();
            Input.buttons.Clear();
        }
    }
}
