/*
 * Checks the turn-based boss fight. Combate starts Level1, zeroes crit chance, calls ActivarJefe
 * and waits 3.3 s. Tests then call the player's attack methods or GestionarCombateBoss directly,
 * running the clock so delayed damage and the boss's reply can land. The boss starts at 300
 * health, and the asserts trace each loss as attack minus the boss's defense. The last test walks
 * the level sequence through NextLevelButtonUI.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JefeTests : Juego
{
    /// <summary>A running level whose boss has appeared and takes input.</summary>
    static Jefes Combate()
    {
        Jugar();
        S<InfoPlayer>().porcentajeCritico = 0;
        Jefes jefes = S<Jefes>();
        jefes.ActivarJefe();
        // Every boss test starts from this delay, so a change to the boss's entry timing has to be
        // matched here.
        Engine.Run(3.3f);
        return jefes;
    }

    [Fact]
    public void ActivarJefeLlenaVidaYPocionesLimpiaElNivelYParaLaCarrera()
    {
        Jugar();
        Engine.Run(8);
        // Health is set low first to show that ActivarJefe refills it to 100 and sets each potion
        // count to 3.
        S<InfoPlayer>().vidaActual = 10;
        S<Jefes>().ActivarJefe();
        Assert.Equal(100, S<InfoPlayer>().vidaActual);
        Assert.Equal("3", Texto("TextoPocionesVida"));
        Assert.Equal("3", Texto("TextoPocionesMana"));
        Assert.True(S<FuncionesGenericas>().activadoBoss);
        // After 2.1 s the enemies and objects are cleared and the boss stands at x 6. The run
        // stops (speed 0), and the run HUD gives way to the boss UI and music.
        Engine.Run(2.1f);
        Assert.Equal(0, Hijos("PadreEnemigos"));
        Assert.Equal(0, Hijos("PadreOBJ"));
        Assert.True(O("CuerpoJefe").activeInHierarchy);
        Assert.Equal(6, O("Jefe").transform.position.x);
        Assert.Equal(0, Globales.speed);
        Assert.False(O("HUDCarrera").activeSelf);
        Assert.True(O("TextoBarraVida").activeInHierarchy);
        Assert.True(O("UIJefe").activeSelf);
        Assert.Equal("musicaJefe", O("Musica").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void AtaqueFisicoDanaTrasDosSegundosYElJefeRespondeYDevuelveElTurno()
    {
        Jefes jefes = Combate();
        InfoPlayer info = S<InfoPlayer>();
        info.manaActual = 10;
        // A physical attack hands the turn to the boss at once, so a spell cast straight
        // afterwards is ignored and mana stays at 10.
        jefes.AtaqueFisicoalBoss();
        Assert.True(jefes.turnoboss);
        Assert.Contains("AtaqueFisico", O("Cuerpo").GetComponent<Animator>().triggers);
        jefes.AtaqueMagicoalBoss();
        Assert.Equal(10, info.manaActual);
        // Damage lands after about two seconds: 10 - 4 = 6 leaves 294. The attack also gives back
        // 2 mana, from 10 to 12.
        Engine.Run(2.02f);
        Assert.Equal(300 - (10 - 4), jefes.statsBoss.vidaActual);
        Assert.Equal(12, info.manaActual);
        Assert.False(O("BotonAtaqueFisico").activeSelf);
        // About five seconds later the boss's reply is finished and the turn and buttons come
        // back.
        Engine.Run(5);
        Assert.False(jefes.turnoboss);
        Assert.True(O("BotonAtaqueFisico").activeSelf);
    }

    [Fact]
    public void ElHechizoGastaCuatroDeManaYSinManaNoHaceNada()
    {
        Jefes jefes = Combate();
        InfoPlayer info = S<InfoPlayer>();
        // A spell costs 4 mana (20 to 16) and hits at once for 12 - 3 = 9, leaving 291.
        jefes.AtaqueMagicoalBoss();
        Assert.Equal(16, info.manaActual);
        Assert.Equal(300 - (12 - 3), jefes.statsBoss.vidaActual);
        Assert.True(jefes.turnoboss);
        Engine.Run(6);

        // With 3 mana, below the cost, the spell does nothing: the turn does not change, no mana
        // is spent and health stays 291.
        info.manaActual = 3;
        jefes.AtaqueMagicoalBoss();
        Assert.False(jefes.turnoboss);
        Assert.Equal(3, info.manaActual);
        Assert.Equal(291, jefes.statsBoss.vidaActual);
    }

    [Fact]
    public void ElRugidoEsUnCriticoYNoVuelveHastaRecargarse()
    {
        Jefes jefes = Combate();
        FuncionesGenericas f = S<FuncionesGenericas>();
        // The roar counts as a crit: 15 × 1.2 - 4 = 14 off 300. Its button empties to fillAmount
        // 0.
        jefes.AtaqueLeonalBoss();
        Assert.Equal(300 - (15 * 1.2f - 4), jefes.statsBoss.vidaActual, 3);
        Assert.True(f.rugido);
        Assert.Equal(0, O("BotonRugido").GetComponent<Image>().fillAmount);
        float vida = jefes.statsBoss.vidaActual;
        // For five turns the roar is refused and health does not change. A spell each turn keeps
        // the turns passing, and mana is topped back up to 20.
        for (int turno = 0; turno < 5; turno++)
        {
            Engine.Run(6);
            jefes.AtaqueLeonalBoss();
            Assert.Equal(vida, jefes.statsBoss.vidaActual);
            jefes.AtaqueMagicoalBoss();
            vida = jefes.statsBoss.vidaActual;
            S<InfoPlayer>().manaActual = 20;
        }
        // After the sixth turn the roar is ready again and its button is full.
        Engine.Run(6);
        Assert.False(f.rugido);
        Assert.Equal(1, O("BotonRugido").GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void ConBastonCadaTerceraAccionLanzaLaBolaDeFuego()
    {
        Jefes jefes = Combate();
        S<InfoPlayer>().idArmaPrincipal = "Baston";
        // Two spells with the staff, each followed by a 6 s turn, do not yet fire the ball.
        for (int accion = 0; accion < 2; accion++)
        {
            jefes.AtaqueMagicoalBoss();
            Engine.Run(6);
        }
        Assert.False(O("BolaDeFuego").activeSelf);
        float vida = jefes.statsBoss.vidaActual;
        // The third action activates the ball. After 0.32 s the total loss is the spell's 12 - 3 =
        // 9 plus the ball's 12 / 2 - 3 = 3, 12 in all.
        jefes.AtaqueMagicoalBoss();
        Assert.True(O("BolaDeFuego").activeSelf);
        Engine.Run(0.32f);
        Assert.Equal(vida - (12 - 3) - (12 / 2 - 3), jefes.statsBoss.vidaActual, 3);
    }

    [Fact]
    public void UnHechizoSinManaNoCuentaParaLaBolaDeFuego()
    {
        Jefes jefes = Combate();
        S<InfoPlayer>().idArmaPrincipal = "Baston";
        S<InfoPlayer>().manaActual = 3;
        // All three spells at 3 mana are refused, so none counts toward the ball and the boss
        // keeps 300.
        for (int accion = 0; accion < 3; accion++) jefes.AtaqueMagicoalBoss();
        Engine.Run(0.32f);
        Assert.False(O("BolaDeFuego").activeSelf);
        Assert.Equal(300, jefes.statsBoss.vidaActual);
    }

    [Fact]
    public void ElAtaqueMagicoDelJefeChocaConLaDefensaMagica()
    {
        Jefes jefes = Combate();
        InfoPlayer info = S<InfoPlayer>();
        // Huge physical defense and zero magic defense isolate the magic attack, and with its crit
        // off that attack does a flat 35.
        info.defensa = 1000;
        info.defensaMagica = 0;
        jefes.statsBoss.porceCriticoMagico = 0;
        var triggers = O("CuerpoJefe").GetComponent<Animator>().triggers;
        while (!triggers.Contains("AtaqueMagico")) jefes.GestionarCombateBoss();
        Engine.Run(5);
        // For example, two physical turns before the magic one give 100 - 2 - 35 = 63.
        Assert.Equal(100 - triggers.Count(t => t == "AtaqueFisico") - 35, info.vidaActual);
    }

    [Fact]
    public void ElJefeSeCuraPorDebajoDelUmbralSinPasarDeSuVidaTotal()
    {
        Jefes jefes = Combate();
        estadisticas stats = jefes.statsBoss;
        // At 50 health the first boss turn does not heal. The second heals 120, to 170, and fires
        // the Vida trigger.
        stats.vidaActual = 50;
        jefes.GestionarCombateBoss();
        Assert.Equal(50, stats.vidaActual);
        jefes.GestionarCombateBoss();
        Assert.Equal(50 + 120, stats.vidaActual);
        Assert.Contains("Vida", O("CuerpoJefe").GetComponent<Animator>().triggers);

        // Combate is run again to get a fresh scene, and Jefes is fetched anew from it. With
        // PorcentajeRegVida 90, healing stops at the 300 total.
        Combate();
        jefes = S<Jefes>();
        jefes.statsBoss.vidaActual = 50;
        jefes.PorcentajeRegVida = 90;
        jefes.GestionarCombateBoss();
        jefes.GestionarCombateBoss();
        Assert.Equal(300, jefes.statsBoss.vidaActual);
    }

    [Fact]
    public void LaBarreraSubeLaDefensaYCaeEnElCuartoTurno()
    {
        Jefes jefes = Combate();
        estadisticas stats = jefes.statsBoss;
        // Boss turns run until physical defense leaves 4, capped at 100 tries. The barrier raises
        // it to 4 × 1.2 = 4.8.
        for (int i = 0; i < 100 && stats.defensaFisica == 4; i++) jefes.GestionarCombateBoss();
        Assert.Equal(4 * 1.2f, stats.defensaFisica, 3);
        Assert.True(O("Barrera").activeSelf);
        // The barrier holds for three more turns and drops back to 4 on the fourth, with an
        // OutBarrera trigger.
        for (int turno = 0; turno < 3; turno++) jefes.GestionarCombateBoss();
        Assert.Equal(4 * 1.2f, stats.defensaFisica, 3);
        jefes.GestionarCombateBoss();
        Assert.Equal(4, stats.defensaFisica, 3);
        Assert.Contains("OutBarrera", O("CuerpoJefe").GetComponent<Animator>().triggers);
    }

    [Fact]
    public void ElGolpeMortalGuardaCelebraYAbreElSiguienteNivel()
    {
        Jefes jefes = Combate();
        jefes.statsBoss.vidaActual = 5;
        // After both calls health still reads 5, yet the boss counts as dead. 500 experience is
        // given and saved, EnemigoActual becomes 2, the body hides, gameState goes false and speed
        // is back at 4.
        jefes.RestarVidaAlJefe(100, 1);
        jefes.RestarVidaAlJefe(100, 2);
        Assert.Equal(5, jefes.statsBoss.vidaActual);
        Assert.Equal(500, S<InfoPlayer>().experiencia);
        Assert.Equal(500, PlayerPrefs.GetFloat("experiencia"));
        Assert.Equal(2, PlayerPrefs.GetInt("EnemigoActual"));
        Assert.False(O("CuerpoJefe").activeInHierarchy);
        Assert.False(S<Generico>().gameState);
        Assert.Equal(4, Globales.speed);
        // 1.5 s later the player celebrates and the next-level button appears.
        Engine.Run(1.52f);
        Assert.Contains("Celebracion", O("Cuerpo").GetComponent<Animator>().triggers);
        Assert.True(O("Yuhu").activeSelf);
        Assert.True(O("BotonSiguienteNivel").activeSelf);
        Assert.Contains("yuhu", O("Musica").GetComponent<AudioSource>().played);
    }

    [Fact]
    public void UnJefeMuertoEnLaEsperaNoJuegaSuTurno()
    {
        Jefes jefes = Combate();
        jefes.statsBoss.vidaActual = 5;
        // The physical attack kills the boss within its two-second delay. The boss turn that would
        // follow never lands, so the player stays at 100.
        jefes.AtaqueFisicoalBoss();
        Engine.Run(2.02f);
        Assert.False(O("CuerpoJefe").activeInHierarchy);
        Engine.Run(4);
        Assert.Equal(100, S<InfoPlayer>().vidaActual);
    }

    [Fact]
    public void LosNivelesVanDeUnoADosATresYLuegoALaHistoriaFinalYLaIntro()
    {
        // NextLevelButtonUI goes from Level1 to Level2 to Level3 and saves each level name. One
        // frame lets each load finish.
        Abrir("Level1", 0.02f);
        S<Jefes>().NextLevelButtonUI();
        Engine.Frame();
        Assert.Equal("Level2", Engine.SceneName);
        Assert.Equal("Level2", PlayerPrefs.GetString("Nivel"));
        S<Jefes>().NextLevelButtonUI();
        Engine.Frame();
        Assert.Equal("Level3", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("NuevaPartida"));

        // From Level3 the game stays in the scene and shows the final story with its music, saving
        // Intro as the level. After 12 s it opens Intro.
        S<Jefes>().NextLevelButtonUI();
        Assert.Equal("Intro", PlayerPrefs.GetString("Nivel"));
        Assert.True(O("HistoriaFinal").activeSelf);
        Assert.Equal("historiaFinal", O("Musica").GetComponent<AudioSource>().clip.name);
        Engine.Run(12);
        Assert.Equal("Intro", Engine.SceneName);
    }
}
