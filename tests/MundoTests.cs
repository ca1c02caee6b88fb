/*
 * Checks the running world: spawning of enemies, objects and trees, the endless floor kept by
 * Generador, and the Generador, Eliminar and Reset triggers that remove or move things. Nombres
 * lists the child names under a parent. crearmapa is not public, so it is reached by reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MundoTests : Juego
{
    static string[] Nombres(string padre) => O(padre).transform.Cast<Transform>().Select(t => t.name).ToArray();

    [Fact]
    public void ElNivelEnMarchaGeneraEnemigosObjetosYArboles()
    {
        Jugar();
        // 36 s of play, with the seed set in Juego, is enough for each asserted kind to appear at
        // least once.
        Engine.Run(36);
        string[] enemigos = Nombres("PadreEnemigos");
        Assert.Contains("Enemigo2(Clone)", enemigos);
        Assert.Contains("Enemigo3(Clone)", enemigos);
        Assert.Contains("EnemigoVolador(Clone)", enemigos);
        Assert.Contains(enemigos, n => n == "Roca(Clone)" || n == "Hierba(Clone)" || n == "Seta(Clone)");
        string[] objetos = Nombres("PadreOBJ");
        Assert.Contains("BaulLlave(Clone)", objetos);
        Assert.Contains(objetos, n => n.StartsWith("Pinchos"));
        Assert.Contains(Engine.Objects, g => g.name.StartsWith("Arbol"));
    }

    [Fact]
    public void EnPausaOConElJefeNoSalenEnemigos()
    {
        Jugar();
        Engine.Run(5);
        // While paused, after a short settle, the enemy count must not change over 20 s.
        S<Generico>().gameState = false;
        Engine.Run(0.02f);
        int antes = Hijos("PadreEnemigos");
        Engine.Run(20);
        Assert.Equal(antes, Hijos("PadreEnemigos"));

        S<Generico>().gameState = true;
        // With the game running but the boss flag set, spawning also stays off.
        S<FuncionesGenericas>().activadoBoss = true;
        Engine.Run(20);
        Assert.Equal(antes, Hijos("PadreEnemigos"));
    }

    [Fact]
    public void ElSueloQueLlegaAlGeneradorSeDestruyeYSeAnadeOtroTrasElUltimo()
    {
        Jugar();
        Transform suelo = S<Generico>().PadreSuelo;
        // A started level has 11 floor tiles, the last one at x 15.
        Assert.Equal(11, suelo.childCount);
        Assert.Equal(15f, suelo.GetChild(10).position.x, 3);
        GameObject primero = suelo.GetChild(0).gameObject;

        // A tile that touches Generador is destroyed a frame later. A new tile is added 2.8 past
        // the old last one, at x 17.8 and y -2, so the count stays 11.
        Choca(O("Generador"), primero);
        Engine.Frame();
        Assert.False(primero);
        Assert.Equal(11, suelo.childCount);
        Assert.Equal(17.8f, suelo.GetChild(10).position.x, 3);
        Assert.Equal(-2f, suelo.GetChild(10).position.y);
    }

    [Fact]
    public void CrearmapaEligeElTipoPorSuNumeroYSigueLaDobleAltura()
    {
        Jugar();
        Generador generador = S<Generador>();
        MethodInfo crearmapa = typeof(Generador).GetMethod("crearmapa", BindingFlags.Instance | BindingFlags.NonPublic);
        Transform suelo = S<Generico>().PadreSuelo;
        string Ultimo() => suelo.GetChild(suelo.childCount - 1).name;

        // An argument of -1 yields the falling floor, 0 yields one of the two plain kinds, and -3
        // yields the double-height kind.
        crearmapa.Invoke(generador, new object[] { -1 });
        Assert.Equal("SueloCaida(Clone)", Ultimo());
        crearmapa.Invoke(generador, new object[] { 0 });
        Assert.Contains(Ultimo(), new[] { "Suelo(Clone)", "SueloHierba(Clone)" });
        crearmapa.Invoke(generador, new object[] { -3 });
        Assert.Equal("SueloDoble(Clone)", Ultimo());
        // After a double-height tile, each recycled tile is also double-height, checked over three
        // recycles.
        for (int i = 0; i < 3; i++)
        {
            Choca(generador.gameObject, suelo.GetChild(0).gameObject);
            Engine.Frame();
            Assert.Equal("SueloDoble(Clone)", Ultimo());
        }
    }

    [Fact]
    public void ElJugadorQueCaeSeParaYReapareceTresMasAlla()
    {
        Jugar();
        GameObject player = O("Player");
        // Falling into Generador stops the run (speed 0). After a second it resumes at 4 and the
        // player reappears at (3, 0.8); with the boss active, the respawn x is 6 instead.
        Choca(O("Generador"), player);
        Assert.Equal(0, Globales.speed);
        Engine.Run(1.02f);
        Assert.Equal(4, Globales.speed);
        Assert.Equal(3f, player.transform.position.x);
        Assert.Equal(0.8f, player.transform.position.y);

        S<Jefes>().ActivarJefe();
        Choca(O("Generador"), player);
        Engine.Run(1.02f);
        Assert.Equal(6f, player.transform.position.x);
    }

    [Fact]
    public void GeneradorYEliminarDestruyenEnemigosPeroNoAlJugador()
    {
        Jugar();
        GameObject a = Enemigo(2), b = Enemigo(2);
        // Both removal triggers destroy enemies a frame later, while Eliminar leaves the player in
        // place.
        Choca(O("Generador"), a);
        Choca(O("Eliminar"), b);
        Choca(O("Eliminar"), O("Player"));
        Engine.Frame();
        Assert.False(a);
        Assert.False(b);
        Assert.True(O("Player"));
    }

    [Fact]
    public void ResetDevuelveSueloEnemigosYJugadorAlPrincipio()
    {
        Jugar();
        GameObject enemigo = Enemigo(1);
        GameObject player = O("Player");
        // From x 300 the Reset trigger sends the player to -0.5. The floor's first tile moves to
        // -313, and the enemy moves from 15 to -285, a shift of 300.
        player.transform.position = new Vector3(300, 0.8f, 0);
        Choca(O("Reset"), player);
        Assert.Equal(-0.5f, player.transform.position.x);
        Assert.Equal(-313f, S<Generico>().PadreSuelo.GetChild(0).position.x, 3);
        Assert.Equal(-285f, enemigo.transform.position.x, 3);
    }
}
