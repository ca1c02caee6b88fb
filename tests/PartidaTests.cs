using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartidaTests : Juego
{
    [Fact]
    public void NuevaPartidaDaStatsDeNivel1YEsperaAlPanel()
    {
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

        info.retirarPanelIniciarPartida();
        Assert.True(S<Generico>().gameState);
        Assert.Equal(4, Globales.speed);
        Assert.False(O("PanelIniciarPartida").activeSelf);
    }
}
