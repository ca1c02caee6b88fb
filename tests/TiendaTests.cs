/*
 * xUnit tests that drive the shop, inventory, saving of purchases and attribute calculation, then
 * check the resulting panels, buttons, texts, player values and PlayerPrefs. Every test calls
 * Jugar() first and then calls FuncionesTiendaInv, ObjetosInv, GuardarObj or InfoPlayer in the
 * order a player would. The buying flow needs ActivarConfirmarCompra to pick an item before
 * ConfirmarCompra charges for it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TiendaTests : Juego
{
    /// <summary>
    /// Every test reaches the shop and inventory methods through this helper.
    /// </summary>
    static FuncionesTiendaInv Tienda() => S<FuncionesTiendaInv>();

    [Fact]
    public void ComprarUnObjetoCobraLoBloqueaYSeGuardaAlCerrar()
    {
        Jugar();
        S<InfoPlayer>().monedas = 500;
        Tienda().ActivarTienda();
        Assert.True(O("PanelTienda").activeSelf);
        Assert.True(O("FondoArmasGuerrero").activeSelf);
        // Switching to the mage tab must show the mage weapons and hide the whole warrior section.
        Tienda().ActivarMago();
        Assert.True(O("FondoArmasMago").activeSelf);
        Assert.False(O("FondoTotalGuerrero").activeSelf);

        Tienda().ActivarConfirmarCompra("Baston");
        Assert.True(O("PanelConfirmarCompras").activeSelf);
        Assert.Equal("BastonMuestra", O("ImagenObjetoConfirmarCompra").GetComponent<Image>().sprite.name);
        // The info text puts name, bonus and skill on separate lines joined by newline characters.
        Assert.Equal("Baston\nMagia +20%\nBola de fuego", Texto("TextoInfoCompra"));
        Assert.Equal("120", Texto("TextoPrecioCompra"));
        Assert.Equal("500", Texto("TextoMonedasTienda"));
        Assert.True(O("BotonCompra").GetComponent<Button>().interactable);

        Tienda().ConfirmarCompra();
        // A purchase subtracts the shown price: 500 - 120 = 380.
        Assert.Equal(380, S<InfoPlayer>().monedas);
        Assert.True(S<ObjetosInv>().BuscarObj("Baston").comprada);
        Assert.False(O("ComprarBaston").GetComponent<Button>().interactable);
        Assert.False(O("PanelConfirmarCompras").activeSelf);

        // A second confirmation after the item is bought leaves the coins at 380, so nothing is
        // charged twice.
        Tienda().ConfirmarCompra();
        Assert.Equal(380, S<InfoPlayer>().monedas);

        Tienda().DesactivarTienda();
        Assert.False(O("PanelTienda").activeSelf);
        // The purchase is written to PlayerPrefs as 1 only once the shop is closed.
        Assert.Equal(1, PlayerPrefs.GetInt("Baston"));
    }

    [Fact]
    public void ConPocasMonedasElBotonSeApagaYElPrecioSaleEnRojo()
    {
        Jugar();
        S<InfoPlayer>().monedas = 10;
        Tienda().ActivarConfirmarCompra("Hacha");
        Assert.False(O("BotonCompra").GetComponent<Button>().interactable);
        // With 10 coins the Hacha cannot be afforded, so the buy button is disabled and the price
        // turns red.
        Assert.Equal(Color.red, O("TextoPrecioCompra").GetComponent<Text>().color);
        Tienda().CancelarCompra();
        Assert.False(O("PanelConfirmarCompras").activeSelf);
    }

    [Fact]
    public void AlAbrirLaTiendaLoCompradoQuedaBloqueadoYLosGuantesEnSusDosBotones()
    {
        Jugar();
        S<ObjetosInv>().BuscarObj("GuantesMago").comprada = true;
        Tienda().ActivarTienda();
        // GuantesMago has two shop buttons, and opening the shop locks both of them for a bought
        // item.
        Assert.False(O("ComprarGuantesMagoIzq").GetComponent<Button>().interactable);
        Assert.False(O("ComprarGuantesMagoDer").GetComponent<Button>().interactable);
        Assert.True(O("ComprarHacha").GetComponent<Button>().interactable);
    }

    [Fact]
    public void GuardarObjGuardaYCargaLoComprado()
    {
        Jugar();
        ObjetosInv objetos = S<ObjetosInv>();
        objetos.BuscarObj("Gorro").comprada = true;
        S<GuardarObj>().GuardarObjetos();
        Assert.Equal(1, PlayerPrefs.GetInt("Gorro"));
        // Tunica was not bought, so its saved value is expected to be 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Tunica"));

        objetos.BuscarObj("Gorro").comprada = false;
        objetos.BuscarObj("Tunica").comprada = true;
        // Cota gets a value of 2, and the check below expects it not to load as bought, so only 1
        // counts as bought.
        PlayerPrefs.SetInt("Cota", 2);
        S<GuardarObj>().CargarObjetos();
        // Loading replaces the in-memory flags with the saved ones and undoes the changes made
        // after the save.
        Assert.True(objetos.BuscarObj("Gorro").comprada);
        Assert.False(objetos.BuscarObj("Tunica").comprada);
        Assert.False(objetos.BuscarObj("Cota").comprada);
    }

    [Fact]
    public void BuscarObjConUnIdDesconocidoDaNull()
    {
        Jugar();
        Assert.Null(S<ObjetosInv>().BuscarObj("NoExiste"));
        Assert.Equal(VariablesGenerales.tipoObjeto.Botas, S<ObjetosInv>().BuscarObj("BotasMago").tipoObjeto);
    }

    [Fact]
    public void ElInventarioMuestraLoCompradoYEquiparCambiaPersonajeYAtributos()
    {
        Jugar();
        ObjetosInv objetos = S<ObjetosInv>();
        objetos.BuscarObj("Libro").comprada = true;
        Tienda().activarInventario();
        Assert.True(O("PanelInventario").activeSelf);
        Assert.True(O("InvEspada").activeSelf);
        Assert.True(O("InvLibro").activeSelf);
        Assert.False(O("InvHacha").activeSelf);
        // Before anything is equipped, the inventory portrait shows the sprite of the starting
        // sword.
        Assert.Equal("EspadaIzq", O("PersonajeInventarioArmas").GetComponent<Image>().sprite.name);

        Tienda().ActivarEscudosInventario();
        Assert.True(O("PanelInventarioEscudos").activeSelf);
        Tienda().ActivarConfirmarInventario("Libro");
        Assert.True(O("PanelConfirmarInventario").activeSelf);
        // Equipping the Libro swaps the shield visuals for book visuals and changes consumoMagia
        // and tiempoRugido.
        Tienda().ConfirmarSpritePersonaje();
        InfoPlayer info = S<InfoPlayer>();
        Assert.Equal("Libro", info.idArmaSecundaria);
        Assert.True(O("PersonajeInventarioLibro").activeSelf);
        Assert.False(O("PersonajeInventarioEscudos").activeSelf);
        Assert.True(O("Libro").activeSelf);
        Assert.False(O("Escudo").activeSelf);
        Assert.False(O("PanelInventarioEscudos").activeSelf);
        Assert.Equal(3, info.consumoMagia);
        Assert.Equal(4, S<FuncionesGenericas>().tiempoRugido);

        Tienda().ActivarGuantesInventario();
        Tienda().DesActivarGuantesInventario();
        Assert.False(O("PanelInventarioGuantes").activeSelf);
        Tienda().desactivarInventario();
        Assert.False(O("PanelInventario").activeSelf);
        // Closing the inventory stores the equipped secondary weapon and the level in PlayerPrefs.
        Assert.Equal("Libro", PlayerPrefs.GetString("idArmaSecundaria"));
        Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
    }

    [Fact]
    public void CargarAtributosArmasSumaElBonoDeCadaPieza()
    {
        Jugar();
        InfoPlayer info = S<InfoPlayer>();
        info.idArmaPrincipal = "Hacha";
        info.idCasco = "Gorro";
        info.idBota = "BotasMago";
        info.restaurarAtributos();
        // Expected values are the base values times each piece's multiplier, for example 10 * 1.25
        // * 1.05 = 13.125, checked to 3 decimals.
        Assert.Equal(10 * 1.25f * 1.05f, info.ataque, 3);
        Assert.Equal(15 * 1.10f, info.ataqueCritico, 3);
        // Two 10% bonuses multiply, giving 2 * 1.1 * 1.1 = 2.42 rather than 2.4.
        Assert.Equal(2 * 1.1f * 1.1f, info.defensa, 3);
        Assert.Equal(2 * 1.1f, info.defensaMagica, 3);
        Assert.Equal(100 * 1.05f, info.vida, 3);
        Assert.Equal(12 * 1.05f, info.ataqueMagico, 3);
        Assert.Equal(20 * 1.15f, info.mana, 3);
        Assert.Equal("HachaIzq", O("Arma").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ElLibroAcortaElRugidoDesdeElValorDeLaEscenaEnCadaCalculo()
    {
        Jugar();
        InfoPlayer info = S<InfoPlayer>();
        info.idArmaSecundaria = "Libro";
        info.restaurarAtributos();
        // A second recalculation must still give 4 rather than shortening the timer again, so the
        // value starts from the scene's value each time.
        info.restaurarAtributos();
        Assert.Equal(4, S<FuncionesGenericas>().tiempoRugido, 3);
        info.idArmaSecundaria = "EscudoMadera";
        info.restaurarAtributos();
        // Equipping a shield instead brings the roar time back to 5.
        Assert.Equal(5, S<FuncionesGenericas>().tiempoRugido);
    }

    [Fact]
    public void AtributosNivelLeeLaEntradaAnteriorHastaDiezYLaPropiaDespues()
    {
        Jugar();
        InfoPlayer info = S<InfoPlayer>();
        info.nivel = 10;
        info.AtributosNivel();
        // At level 10 the attributes come from atributoBase[9], the entry before the level.
        Assert.Equal(info.atributoBase[9].vida, info.vida);
        info.nivel = 11;
        info.AtributosNivel();
        // From level 11 on, the entry with the same index as the level is used.
        Assert.Equal(info.atributoBase[11].vida, info.vida);
        Assert.Equal(info.atributoBase[11].ataque, info.ataque);
    }
}
