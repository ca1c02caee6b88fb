/*
 * Checks starting and continuing a game and the menus around it. PartidaTests opens Level1 with
 * empty PlayerPrefs. PartidaGuardadaTests first writes a saved game through Guardada, so loading
 * takes the continue path. MenuYHudTests drives the options menu, the HUD and small pieces of a
 * started game directly. Each class relies on Juego clearing PlayerPrefs and statics before every
 * test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartidaTests : Juego
{
    [Fact]
    public void NuevaPartidaDaStatsDeNivel1YEsperaAlPanel()
    {
        // A new game starts at level 1 with 100 health and holds on the start panel, with
        // gameState false and speed 0. It also saves NuevaPartida 0, Nivel Level1 and Espada
        // owned, and sets enemigoActual to 2.
        Abrir("Level1", 0.02f);
        InfoPlayer info = S<InfoPlayer>();
        Assert.Equal(100, info.vida);
        Assert.Equal(1, info.nivel);
        Assert.Equal("100 / 100", Texto("TextoBarraVida"));
        Assert.Equal("1", Texto("TextoNivel"));
        Assert.True(O("PanelIniciarPartida").activeSelf);
        Assert.False(S<Generico>().gameState);
        Assert.Equal(0, Globales.speed);
        Assert.Equal(0, PlayerPrefs.GetInt("NuevaPartida"));
        Assert.Equal("Level1", PlayerPrefs.GetString("Nivel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Espada"));
        Assert.Equal(0, O("BarraSuerte").GetComponent<Image>().fillAmount);
        Assert.Equal(2, S<Generador>().enemigoActual);

        // Removing the start panel is what sets the game running at speed 4.
        info.retirarPanelIniciarPartida();
        Assert.True(S<Generico>().gameState);
        Assert.Equal(4, Globales.speed);
        Assert.False(O("PanelIniciarPartida").activeSelf);
    }
}

public class PartidaGuardadaTests : Juego
{
    static void Guardada()
    {
        // NuevaPartida 0 marks a saved game. Each key below gets a distinct value, so its effect
        // can be traced in the asserts.
        PlayerPrefs.SetInt("NuevaPartida", 0);
        PlayerPrefs.SetInt("nivel", 3);
        PlayerPrefs.SetInt("monedas", 42);
        PlayerPrefs.SetFloat("puntos", 2);
        PlayerPrefs.SetFloat("experiencia", 700);
        PlayerPrefs.SetFloat("AtaqueFisico", 0.1f);
        PlayerPrefs.SetFloat("AtaqueAtributoJugador", 3);
        PlayerPrefs.SetInt("EnemigoActual", 5);
        PlayerPrefs.SetString("idArmaPrincipal", "Hacha");
        PlayerPrefs.SetInt("Hacha", 1);
        PlayerPrefs.SetString("Idioma", "ENG");
        PlayerPrefs.SetString("Sonido", "true");
        PlayerPrefs.SetString("Musica", "false");
        Abrir("Level1", 0.02f);
    }

    [Fact]
    public void ContinuarCargaStatsEquipoYAjustes()
    {
        Guardada();
        InfoPlayer info = S<InfoPlayer>();
        Assert.True(info.partidaNueva);
        Assert.Equal(3, info.nivel);
        Assert.Equal(700, info.experiencia);
        Assert.Equal("42", Texto("TextoMonedas"));
        Assert.Equal("2", Texto("TextoPuntos"));
        Assert.Equal("3", Texto("TextoNivel"));
        // Attack works out as (16 + 3) × 1.25 × 1.05 ≈ 24.94, where 3 is the saved
        // AtaqueAtributoJugador; checked to 2 decimals.
        Assert.Equal((16 + 3) * 1.25f * 1.05f, info.ataque, 2);
        // The saved Hacha is equipped (sprite HachaIzq) and marked bought, and the saved bar fill
        // of 0.1 is restored.
        Assert.Equal("HachaIzq", O("Arma").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(S<ObjetosInv>().BuscarObj("Hacha").comprada);
        Assert.Equal(0.1f, O("BarraAtaqueFisico").GetComponent<Image>().fillAmount, 4);
        Assert.Equal(5, S<Generador>().enemigoActual);
        // ENG gives the English start text, and music off mutes only the Musica source.
        Assert.Equal("Tap to start", Texto("TextoIniciarPartida"));
        Assert.True(O("Musica").GetComponent<AudioSource>().mute);
        Assert.False(O("Sonidos").GetComponent<AudioSource>().mute);
        Assert.True(O("PanelIniciarPartida").activeSelf);
        Assert.Equal(0, Globales.speed);
    }

    [Fact]
    public void CadaBotonDeAtributoGastaUnPuntoYGuardaSuBarra()
    {
        Guardada();
        BotonesSubirAtributos botones = S<BotonesSubirAtributos>();
        InfoPlayer info = S<InfoPlayer>();
        // One point into physical attack raises it from 3 to 4 and saves the bar as 4/30 ≈ 0.1333
        // (0.1 was 3/30). That leaves 1 point.
        botones.AtaqueFisico();
        Assert.Equal(4, info.ataqueAtributoJugador);
        Assert.Equal(0.1333333f, PlayerPrefs.GetFloat("AtaqueFisico"), 4);
        Assert.Equal("1", Texto("TextoPuntos"));
        Assert.Contains("boton", O("Sonidos").GetComponent<AudioSource>().played);
        // Intelligence spends the last point: manaJugador becomes 10, mana becomes 30 + 10, and
        // the bar shows 1/30 ≈ 0.0333.
        botones.Inteligencia();
        Assert.Equal(10, info.manaJugador);
        Assert.Equal(30 + 10, info.mana);
        Assert.Equal(0.0333333f, O("BarraInteligencia").GetComponent<Image>().fillAmount, 4);

        // With no points left, the other three buttons change nothing and points stay at 0.
        botones.Defensa();
        botones.Suerte();
        botones.AtaqueMagico();
        Assert.Equal(0, info.defensaJugador);
        Assert.Equal(0, info.porcentajeCriticoJugador);
        Assert.Equal(0, info.puntos);
    }

    [Fact]
    public void SalirDeAtributosRestauraStatsYReanudaSiVieneDelEscarabajo()
    {
        Guardada();
        BotonesSubirAtributos botones = S<BotonesSubirAtributos>();
        InfoPlayer info = S<InfoPlayer>();
        botones.MostrarPanelInfoSubidaNivel();
        Assert.True(O("PanelInfoSubidaNivel").activeSelf);
        botones.OcultarPanelInfoSubidaNivel();
        Assert.False(O("PanelInfoSubidaNivel").activeSelf);

        // After attack is raised to 4, leaving recomputes the stats: (16 + 4) × 1.25 × 1.05 =
        // 26.25, and defense is atributoBase[2] times 1.1 × 1.1 × 1.05. It also hides the panel,
        // and because escarabajo was set it resumes the game and clears that flag.
        botones.AtaqueFisico();
        S<FuncionesGenericas>().escarabajo = true;
        botones.SalirAtributos();
        Assert.Equal((16 + 4) * 1.25f * 1.05f, info.ataque, 3);
        Assert.Equal(info.atributoBase[2].defensa * 1.1f * 1.1f * 1.05f, info.defensa, 3);
        Assert.False(O("PanelAtributos").activeSelf);
        Assert.True(S<Generico>().gameState);
        Assert.False(S<FuncionesGenericas>().escarabajo);
    }
}

public class MenuYHudTests : Juego
{
    [Fact]
    public void ElMenuDeOpcionesMuestraYCambiaMusicaYSonido()
    {
        Jugar();
        // Each toggle is on when its setting is off, so music false shows Musica on and sound true
        // shows Sonido off.
        VariablesGenerales.musica = "false";
        VariablesGenerales.sonido = "true";
        MenuPartida menu = S<MenuPartida>();
        O("MenuPartida").SetActive(true);
        menu.ActivarMenuOpciones();
        Assert.True(O("MenuOpciones").activeSelf);
        Assert.True(menu.Musica.isOn);
        Assert.False(menu.Sonido.isOn);

        // Turning the music toggle off saves Musica as true and unmutes it. Turning the sound
        // toggle on saves Sonido as false and mutes the effects.
        menu.Musica.isOn = false;
        menu.ModificarMusica();
        Assert.Equal("true", PlayerPrefs.GetString("Musica"));
        Assert.False(O("Musica").GetComponent<AudioSource>().mute);
        menu.Sonido.isOn = true;
        menu.ModificarSonido();
        Assert.Equal("false", PlayerPrefs.GetString("Sonido"));
        Assert.True(O("SonidoImpacto").GetComponent<AudioSource>().mute);
        menu.SalirMenuOpciones();
        Assert.False(O("MenuOpciones").activeSelf);

        // SalirMenuPartida resumes a paused game at speed 4 and refreshes the coin text to 12.
        S<Generico>().gameState = false;
        Globales.speed = 0;
        S<InfoPlayer>().monedas = 12;
        menu.SalirMenuPartida();
        Assert.False(O("MenuPartida").activeSelf);
        Assert.True(S<Generico>().gameState);
        Assert.Equal(4, Globales.speed);
        Assert.Equal("12", Texto("TextoMonedas"));
    }

    [Fact]
    public void ElHudSigueAlJugadorYLasPiezasPequenasSeQuitan()
    {
        Jugar();
        Assert.Equal("4", Texto("TextoVelocidad"));
        GameObject player = O("Player");
        // At x 66 the head marker sits at 66 × 335 / 6600 - 50 = -46.65 and the distance bar at 66
        // / 6600 = 0.01. The distance text pads to four digits, and the camera is at 20.
        player.transform.position = new Vector3(66, 0.8f, 0);
        Engine.Frame();
        Assert.Equal(66 * 335 / 6600f - 50, O("Cabeza").transform.localPosition.x, 3);
        Assert.Equal(0.01f, O("BarraDistancia").GetComponent<Image>().fillAmount, 4);
        Assert.Equal("0066", Texto("TextoDistancia"));
        Assert.Equal(20, O("Main Camera").transform.position.x, 3);

        // The potion text changes only when ActualizarTextosPociones is called.
        S<Generico>().PocionesVida = 2;
        S<FuncionesGenericas>().ActualizarTextosPociones();
        Assert.Equal("2", Texto("TextoPocionesVida"));

        // Interface text likewise waits for ActualizartTextosInterfaz to run.
        VariablesGenerales.idioma = "ENG";
        S<IdiomasGO>().ActualizartTextosInterfaz();
        Assert.Equal("Shop", Texto("TextoTienda"));

        GameObject texto = Object.Instantiate(S<Generico>().todosPrefabs.prefabTextos);
        texto.GetComponent<TextoDano>().cambiarColorTexto(Color.white);
        // Six cambioAlpha steps fade the white number to alpha 0.
        for (int i = 0; i < 6; i++) texto.GetComponent<TextoDano>().cambioAlpha();
        Assert.Equal(0, texto.GetComponent<TextoDano>().clip.color.a);
        // DestruirTexto and DestruirObjeto take effect after a frame, after which both references
        // test false.
        texto.GetComponent<TextoDano>().DestruirTexto();
        GameObject vasija = Object.Instantiate(S<ObjetosSystem>().baul[0]);
        vasija.GetComponent<VasijasBolsas>().DestruirObjeto();
        Engine.Frame();
        Assert.False(texto);
        Assert.False(vasija);
    }
}
