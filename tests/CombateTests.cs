/*
 * Checks combat rules on a started Level1 from Jugar. Each test fires a trigger contact with
 * Choca, a simulated touch or a direct call, then reads back health, velocities, floating damage
 * text and played sounds from the scene. Most tests set porcentajeCritico to 0 first so hits do a
 * flat amount; the crit test sets it to 100 instead. Textos and UltimoTexto find the damage
 * numbers by scanning Engine.Objects, so their order follows that list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombateTests : Juego
{
    /// <summary>The floating damage numbers, oldest first.</summary>
    static TextoDano[] Textos() =>
        Engine.Objects.Select(g => g.GetComponent<TextoDano>()).Where(t => t != null).ToArray();

    /// <summary>
    /// Gives the newest damage number. Last throws if no number has spawned yet, so call this only
    /// after a hit.
    /// </summary>
    static TextoDano UltimoTexto() => Textos().Last();

    [Fact]
    public void ElArmaDanaAlEnemigoYElEnemigoAlJugador()
    {
        Jugar();
        Engine.Run(5);
        // With zero crit chance the weapon does a flat 10, which the asserts below depend on.
        S<InfoPlayer>().porcentajeCritico = 0;
        GameObject cuerpo = O("CuerpoEnemigo");
        // The contact is made on the child body's collider, while health is kept on the
        // InfoEnemigo found up the parent chain.
        InfoEnemigo enemigo = cuerpo.GetComponentInParent<InfoEnemigo>();
        float vida = enemigo.vidaActual;

        Choca(O("Arma"), cuerpo);
        Assert.Equal(vida - 10, enemigo.vidaActual);
        // ClipRect.x is compared with the remaining fraction minus one, so full health gives 0 and
        // an empty bar gives -1. For example, 50 of 60 gives about -0.1667, checked to 4 decimals.
        Assert.Equal((vida - 10) / enemigo.vida - 1, enemigo.barraVida.GetComponent<tk2dClippedSprite>().ClipRect.x, 4);
        // A positive x velocity shows the hit pushed the enemy toward positive x.
        Assert.True(enemigo.GetComponent<Rigidbody2D>().velocity.x > 0);
        // The same contact also hurts the player: 100 minus the enemy's attack truncated to int,
        // minus 2.
        Assert.Equal(100 - ((int)enemigo.ataque - 2), S<InfoPlayer>().vidaActual);
        // A normal hit shows its number in red; the crit test checks for yellow.
        Assert.Equal(Color.red, UltimoTexto().clip.color);
        Assert.Contains("impacto", O("SonidoImpacto").GetComponent<AudioSource>().played);
    }

    [Fact]
    public void ElJugadorInnumerableNoRecibeDano()
    {
        Jugar();
        // Tier 2 means prefabEnemigo[1], placed at x 15 and given one frame by Enemigo.
        GameObject enemigo = Enemigo(2);
        // With innumerable set, the contact must leave health at the full 100.
        O("Player").GetComponent<PlayerControllers>().innumerable = true;
        Choca(O("Arma"), enemigo.transform.GetChild(0).gameObject);
        Assert.Equal(100, S<InfoPlayer>().vidaActual);
    }

    [Fact]
    public void UnCriticoHaceElAtaqueCriticoPorUnoComaDosEnAmarillo()
    {
        Jugar();
        InfoEnemigo enemigo = Enemigo(2).GetComponent<InfoEnemigo>();
        // A crit chance of 100 makes every hit a crit.
        S<InfoPlayer>().porcentajeCritico = 100;
        Choca(O("Arma"), enemigo.transform.GetChild(0).gameObject);
        // Worked number: 15 × 1.2 = 18 taken from 60 leaves 42, checked to 3 decimals. The 15 is
        // the critical attack value, not the plain hit of 10.
        Assert.Equal(60 - 15 * 1.2f, enemigo.vidaActual, 3);
        TextoDano texto = Textos().First();
        Assert.Equal("18", texto.clip.text);
        // Yellow is checked loosely, as high green and low blue, not as an exact Color.
        Assert.True(texto.clip.color.g > 0.5f && texto.clip.color.b < 0.5f);
        // A crit enlarges the number to scale 1.5 and launches the enemy upward at 5.
        Assert.Equal(1.5f, texto.transform.localScale.x);
        Assert.Equal(5, enemigo.GetComponent<Rigidbody2D>().velocity.y, 3);
    }

    [Fact]
    public void ElDanoAlJugadorNuncaBajaDeUnoYSeMuestraBloqueado()
    {
        Jugar();
        InfoPlayer info = S<InfoPlayer>();
        // Defense 50 against 8 damage would go below zero. The floor keeps the loss at 1, and the
        // text shows the blocked label with that 1.
        info.defensa = 50;
        VariablesGenerales.idioma = "ESP";
        info.RestarVidaFisico(8);
        Assert.Equal(99, info.vidaActual);
        // The label follows VariablesGenerales.idioma at the moment of the hit, so changing it
        // between hits changes the text.
        Assert.Equal("Bloqueado \n1", UltimoTexto().clip.text);
        VariablesGenerales.idioma = "ENG";
        info.defensa = 0;
        // Magic damage is reduced by defensaMagica. Physical defense is zeroed first, so the block
        // can only come from the magic stat.
        info.defensaMagica = 50;
        info.RestarVidaMagico(8);
        Assert.Equal(98, info.vidaActual);
        Assert.Equal("Blocked \n1", UltimoTexto().clip.text);
        // Overkill clamps health at 0 rather than going negative, and the bar text then reads 0 /
        // 100.
        info.RestarVidaFisico(500);
        Assert.Equal(0, info.vidaActual);
        Assert.Equal("0 / 100", Texto("TextoBarraVida"));
    }

    [Fact]
    public void ElEnemigoMuertoSueltaMonedasYDaSuExperiencia()
    {
        Jugar();
        S<InfoPlayer>().porcentajeCritico = 0;
        GameObject enemigo = Enemigo(1);
        // Two plain hits of 10 are enough for a tier 1 enemy. The 0.3 s that follows lets it be
        // destroyed and drop its coins.
        Choca(O("Arma"), enemigo.transform.GetChild(0).gameObject);
        Choca(O("Arma"), enemigo.transform.GetChild(0).gameObject);
        Engine.Run(0.3f);
        // Unity's bool operator on a destroyed object makes Assert.False pass once the object is
        // gone.
        Assert.False(enemigo);
        Assert.Equal(20, S<InfoPlayer>().experiencia);
        Assert.Contains(Engine.Objects, g => g.GetComponent<Moneda>() != null);
    }

    [Fact]
    public void MovEnemigoSujetaAlEnemigoEnElSueloYMueveAlQueCamina()
    {
        Jugar();
        GameObject quieto = Enemigo(2), andante = Enemigo(3);
        // One frame lets MovEnemigo run. The standing tier 2 is pinned (gravity 0, no x speed) and
        // the tier 3 walker moves at -3.
        Engine.Frame();
        Assert.True(quieto.GetComponent<MovEnemigo>().tocarSuelo);
        Assert.Equal(0, quieto.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(0, quieto.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-3, andante.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void LosPinchosQuitanUnTercioAlEnemigoEmpujadoHaciaEllos()
    {
        Jugar();
        S<InfoPlayer>().porcentajeCritico = 0;
        GameObject pinchos = Object.Instantiate(S<ObjetosSystem>().pinchos[0]);
        InfoEnemigo enemigo = Enemigo(2).GetComponent<InfoEnemigo>();
        // Touching the spikes before any weapon hit changes nothing, and health stays at 60.
        Choca(enemigo.gameObject, pinchos);
        Assert.Equal(60, enemigo.vidaActual);

        Choca(O("Arma"), enemigo.transform.GetChild(0).gameObject);
        Choca(enemigo.gameObject, pinchos);
        // Worked number: 60 - 10 - 18 = 32. The spike loss of 18 applies only after the weapon hit
        // has pushed the enemy.
        Assert.Equal(60 - 10 - 18, enemigo.vidaActual, 3);
    }

    [Fact]
    public void TocarAlEnemigoVoladorLeDanaYLoEmpuja()
    {
        Jugar();
        // The flying enemy is placed exactly where the touch will land, at (15, 0.92).
        GameObject volador = Object.Instantiate(S<Generador>().prefabEnemigoenMovimiento, new Vector3(15, 0.92f, 0), Quaternion.identity);
        // One frame starts the flier, and the next processes the Began touch. The touches are
        // cleared afterwards so later frames see no input.
        Engine.Frame();
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(15, 0.92f) });
        Engine.Frame();
        Input.touches.Clear();
        float vida = volador.GetComponent<InfoEnemigo>().vidaActual;
        // Only a loss between 8 and 12 is checked, not an exact figure.
        Assert.InRange(vida, 60 - 12f, 60 - 8f);
        Assert.Equal(3, volador.GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void TocarAUnVoladorNoDanaALosDemas()
    {
        Jugar();
        GameObject volador = S<Generador>().prefabEnemigoenMovimiento;
        Object.Instantiate(volador, new Vector3(15, 0.92f, 0), Quaternion.identity);
        // A second flier at x 18, away from the touch point, must keep its full 60.
        InfoEnemigo otro = Object.Instantiate(volador, new Vector3(18, 0.92f, 0), Quaternion.identity).GetComponent<InfoEnemigo>();
        Engine.Frame();
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(15, 0.92f) });
        Engine.Frame();
        Input.touches.Clear();
        Assert.Equal(60, otro.vidaActual);
    }

    [Fact]
    public void ConBastonSaleUnaBolaDeFuegoEnCadaIntervalo()
    {
        Jugar();
        // With the default weapon, six seconds pass without a fireball.
        Engine.Run(6);
        Assert.False(O("BolaDeFuego").activeSelf);

        // A switch of idArmaPrincipal to Baston during play is picked up. Within 5.1 s the
        // fireball activates, with exactly one Lanzar trigger and one bolaFuego sound.
        S<InfoPlayer>().idArmaPrincipal = "Baston";
        Engine.Run(5.1f);
        Assert.True(O("BolaDeFuego").activeSelf);
        Assert.Equal(new[] { "Lanzar" }, O("BolaDeFuego").GetComponent<Animator>().triggers);
        Assert.Equal(new[] { "bolaFuego" }, O("SonidoBolaFuego").GetComponent<AudioSource>().played);
    }

    [Fact]
    public void CadaMonedaSumaSuValorYLaLlaveUnaLlave()
    {
        Jugar();
        InfoPlayer info = S<InfoPlayer>();
        GameObject[] monedas = S<Generico>().todosPrefabs.prefabMonedas;
        // Each coin prefab is spawned, given a frame to start, then touched to PosMonedas;
        // together they add up to 7.
        foreach (GameObject prefab in monedas)
        {
            GameObject moneda = Object.Instantiate(prefab, new Vector3(15, -0.8f, 0), Quaternion.identity);
            Engine.Frame();
            Choca(moneda, O("PosMonedas"));
        }
        Assert.Equal(1 + 2 + 4, info.monedas);
        Assert.Equal("7", Texto("TextoMonedas"));

        GameObject llave = Object.Instantiate(S<Generico>().todosPrefabs.prefabLlave, new Vector3(15, -0.8f, 0), Quaternion.identity);
        Engine.Frame();
        // The key first lands on a floor tile. After a second it has moved to the x of PosMonedas,
        // and only touching PosMonedas collects it and destroys it a frame later.
        Choca(llave, O("Suelo(Clone)"));
        Engine.Run(1);
        Assert.Equal(O("PosMonedas").transform.position.x, llave.transform.position.x, 3);
        Choca(llave, O("PosMonedas"));
        Engine.Frame();
        Assert.False(llave);
        Assert.Equal(1, info.llaves);
        Assert.Equal("1", Texto("TextoLlaves"));
    }
}
