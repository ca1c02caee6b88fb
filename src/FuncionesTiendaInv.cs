using UnityEngine;
using UnityEngine.UI;

public class FuncionesTiendaInv : MonoBehaviour
{
    ///<summary>Referencia al Script de FuncionesGenericas</summary>
    public FuncionesGenericas funcionGenerica;
    ///<summary>Referencia al Script de ObjetosInv</summary>
    public ObjetosInv objetosInv;
    ///<summary>Referencia al Script de InfoPlayer</summary>
    public InfoPlayer infoPlayer;

    ///<summary>Referencia al panel de la tienda</summary>
    public GameObject PanelTienda;

    #region InterfazCompra
    ///<summary>Referencia al panel confirmar la compra de un objeto</summary>
    [Header("Objetos Interfaz Confirmar Compras")]
    public GameObject PanelConfirmarCompras;
    ///<summary>Referencia a la imágen del objeto a comprar</summary>
    public GameObject ImagenObjetoConfirmarCompra;
    ///<summary>Referencia a la información del objeto a comprar</summary>
    public GameObject TextoInfoCompra;
    ///<summary>Referencia al texto del precio del objeto a comprar</summary>
    public GameObject TextoPrecioCompra;
    ///<summary>Referencia al texto de las monedas que tiene el jugador</summary>
    public GameObject TextoMonedas;
    ///<summary>Referencia al botón de confirmar la compra</summary>
    public GameObject BotonCompra;
    #endregion

    #region InterfazTienda
    ///<summary>Referencia al fondo total de la tienda de el guerrero</summary>
    [Header("Objetos Interfaz Tienda Guerrero")]
    public GameObject FondoTotalGuerrero;
    ///<summary>Referencia al fondo de las armas de el guerrero</summary>
    public GameObject FondoArmasGuerrero;
    ///<summary>Referencia al fondo de la armadura de el guerrero</summary>
    public GameObject FondoArmaduraGuerrero;
    ///<summary>Referencia al fondo de los escudos de el guerrero</summary>
    public GameObject FondoEscudosGuerrero;
    ///<summary>Referencia al fondo de los guantes de el guerrero</summary>
    public GameObject FondoGuantesGuerrero;
    ///<summary>Referencia al fondo de los cascos de el guerrero</summary>
    public GameObject FondoGorroGuerrero;
    ///<summary>Referencia al fondo total de la tienda de el mago</summary>
    [Header("Objetos Interfaz Tienda Mago")]
    public GameObject FondoTotalMago;
    ///<summary>Referencia al fondo de las armas de el mago</summary>
    public GameObject FondoArmasMago;
    ///<summary>Referencia al fondo de la armadura de el mago</summary>
    public GameObject FondoArmaduraMago;
    ///<summary>Referencia al fondo de los escudos de el mago</summary>
    public GameObject FondoEscudosMago;
    ///<summary>Referencia al fondo de los guantes de el mago</summary>
    public GameObject FondoGuantesMago;
    ///<summary>Referencia al fondo de los cascos de el mago</summary>
    public GameObject FondoGorroMago;
    #endregion

    #region InterfazInventario
    ///<summary>Referencia al panel del inventario principal</summary>
    [Header("Objetos Interfaz Inventario")]
    public GameObject PanelInventario;
    ///<summary>Referencia al panel de confirmar si cambiar de equipo</summary>
    public GameObject PanelConfirmarInventario;
    ///<summary>Referencia al panel del inventario de armas</summary>
    public GameObject PanelInventarioArmas;
    ///<summary>Referencia al panel del inventario de armaduras</summary>
    public GameObject PanelInventarioArmadura;
    ///<summary>Referencia al panel del inventario de escudos</summary>
    public GameObject PanelInventarioEscudos;
    ///<summary>Referencia al panel del inventario de guantes</summary>
    public GameObject PanelInventarioGuantes;

    ///<summary>Referencia al panel del inventario de cascos</summary>
    public GameObject PanelInventarioCascos;
    ///<summary>Referencia al panel del inventario de botas</summary>
    public GameObject PanelInventarioBotas;

    ///<summary>Referencia al panel del inventario de armas2 normal</summary>
    public GameObject PanelInventarioArmaInf;
    ///<summary>Referencia al panel del inventario de armas2 baston</summary>
    public GameObject PanelInventarioArmaInfBaston;


    ///<summary>Referencia a la imagen del personaje para las armas principales</summary>
    [Header("Objetos Personaje Inventario")]
    public GameObject PersonajeInventarioArmas;
    ///<summary>Referencia a la imagen del personaje para las armaduras</summary>
    public GameObject PersonajeInventarioArmadura;
    ///<summary>Referencia a la imagen del personaje para los escudos</summary>
    public GameObject PersonajeInventarioEscudos;
    ///<summary>Referencia a la imagen del personaje para los libros</summary>
    public GameObject PersonajeInventarioLibro;
    ///<summary>Referencia a la imagen del personaje para los guantes derechos de el guerrero</summary>
    public GameObject PersonajeInventarioGuantesDer;
    ///<summary>Referencia a la imagen del personaje para los guantes iquierdos de el guerrero</summary>
    public GameObject PersonajeInventarioGuantesIzq;
    ///<summary>Referencia a la imagen del personaje para los cascos de el guerrero</summary>
    public GameObject PersonajeInventarioCascos;
    ///<summary>Referencia a la imagen del personaje para las botas (una de ellas) de el guerrero</summary>
    public GameObject PersonajeInventarioBota1;
    ///<summary>Referencia a la imagen del personaje para las botas (la otra) de el guerrero</summary>
    public GameObject PersonajeInventarioBota2;

    ///<summary>Referencia al id objeto que quiere cambiar de equipo</summary>
    public string idTemporal;
    #endregion
    #region FuncionesInventario
    /// <summary> 
    /// Activa el panel seleccionado
    /// </summary>
    public void activarInventario()
    {
        funcionGenerica.reproducirSonido(3);
        objetosInv.ActualizarInventarios();
        ResetInterfazInventario();
        ActualizarPersonajeInv();
        PanelInventario.SetActive(true);
    }
    /// <summary> 
    /// Desactiva todos los paneles de la interfaz del inventario
    /// </summary>
    public void ResetInterfazInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioArmas.SetActive(false);
        PanelInventarioArmadura.SetActive(false);
        PanelInventarioEscudos.SetActive(false);
        PanelInventarioGuantes.SetActive(false);
        PanelInventarioCascos.SetActive(false);
        PanelInventarioBotas.SetActive(false);

        PanelConfirmarInventario.SetActive(false);
        idTemporal = string.Empty;
    }
    /// <summary> 
    /// Desactiva el panel seleccionado
    /// </summary>
    public void desactivarInventario()
    {
        ResetInterfazInventario();

        infoPlayer.EstablecerAtributos();
        PanelInventario.SetActive(false);
    }

    #region ActivarDesacivarInventario
    /// <summary> 
    /// Desactiva el panel del inventario de armas
    /// </summary>
    public void DesActivarArmasInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioArmas.SetActive(false);
    }
    /// <summary> 
    /// Desactiva el panel del inventario de armaduras
    /// </summary>
    public void DesActivarArmaduraInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioArmadura.SetActive(false);
    }
    /// <summary> 
    /// Desactiva el panel del inventario de escudos
    /// </summary>
    public void DesActivarEscudosInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioEscudos.SetActive(false);
    }
    /// <summary> 
    /// Desactiva el panel del inventario de guantes
    /// </summary>
    public void DesActivarGuantesInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioGuantes.SetActive(false);
    }
    /// <summary> 
    /// Desactiva el panel del inventario de cascos
    /// </summary>
    public void DesActivarCascosInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioCascos.SetActive(false);
    }
    /// <summary> 
    /// Desactiva el panel del inventario de botas
    /// </summary>
    public void DesActivarBotasInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioBotas.SetActive(false);
    }
    /// <summary> 
    /// Activa el panel del inventario de armas
    /// </summary>
    public void ActivarArmasInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioArmas.SetActive(true);
    }
    /// <summary> 
    /// Activa el panel del inventario de armaduras
    /// </summary>
    public void ActivarArmaduraInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioArmadura.SetActive(true);
    }
    /// <summary> 
    /// Activa el panel del inventario de escudos
    /// </summary>
    public void ActivarEscudosInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioEscudos.SetActive(true);
    }
    /// <summary> 
    /// Activa el panel del inventario de guantes
    /// </summary>
    public void ActivarGuantesInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioGuantes.SetActive(true);
    }
    /// <summary> 
    /// Activa el panel del inventario de cascos
    /// </summary>
    public void ActivarCascosInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioCascos.SetActive(true);
    }
    /// <summary> 
    /// Activa el panel del inventario de botas
    /// </summary>
    public void ActivarBotasInventario()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioBotas.SetActive(true);
    }


    /// <summary> 
    /// Activa el panel de confirmar el equipar un item
    /// </summary>
    /// <param name="id">ID del objeto que se quiere equipar</param>
    public void ActivarConfirmarInventario(string id)
    {
        funcionGenerica.reproducirSonido(3);
        idTemporal = id;
        PanelConfirmarInventario.SetActive(true);
    }
    /// <summary> 
    /// Confirma y setea la imagen del personaje del inventario
    /// </summary>
    public void ConfirmarSpritePersonaje()
    {
        ClaseObjetos objeto = objetosInv.BuscarObj(idTemporal);
        if (objeto != null)
        {
            switch (objeto.tipoObjeto)
            {
                case VariablesGenerales.tipoObjeto.Arma:
                    ActivarArmaPersonaje(idTemporal);
                    idTemporal = string.Empty;
                    funcionGenerica.reproducirSonido(8);
                    ResetInterfazInventario();
                    break;
                case VariablesGenerales.tipoObjeto.Armadura:
                    ActivarArmaduraPersonaje(idTemporal);
                    idTemporal = string.Empty;
                    funcionGenerica.reproducirSonido(7);
                    ResetInterfazInventario();
                    break;
                case VariablesGenerales.tipoObjeto.Escudo:
                    ActivarEscudosPersonaje(idTemporal);
                    idTemporal = string.Empty;
                    funcionGenerica.reproducirSonido(7);
                    ResetInterfazInventario();
                    break;
                case VariablesGenerales.tipoObjeto.Guantes:
                    ActivarGuantesPersonaje(idTemporal);
                    idTemporal = string.Empty;
                    funcionGenerica.reproducirSonido(7);
                    ResetInterfazInventario();
                    break;
                case VariablesGenerales.tipoObjeto.Casco:
                    ActivarCascosPersonaje(idTemporal);
                    idTemporal = string.Empty;
                    funcionGenerica.reproducirSonido(7);
                    ResetInterfazInventario();
                    break;
                case VariablesGenerales.tipoObjeto.Botas:
                    ActivarBotasPersonaje(idTemporal);
                    idTemporal = string.Empty;
                    funcionGenerica.reproducirSonido(7);
                    ResetInterfazInventario();
                    break;
            }
        }
        infoPlayer.restaurarAtributos();
    }
    #region Equipar y Desequipar objetos
    /// <summary> 
    /// Activa el panel de el submenú bastón
    /// </summary>
    public void ActivarArmaBastonInventarioinf()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioArmaInfBaston.SetActive(true);
        PanelInventarioArmaInf.SetActive(false);
    }
    /// <summary> 
    /// Activa el panel de el submenú normal
    /// </summary>
    public void ActivarArmaInventarioinf()
    {
        funcionGenerica.reproducirSonido(3);
        PanelInventarioArmaInf.SetActive(true);
        PanelInventarioArmaInfBaston.SetActive(false);
    }
    /// <summary> 
    /// Setea la imagen de el personaje en el inventario para las armas
    /// </summary>
    /// <param name="id">ID del objeto que se quiere equipar</param>
    private void ActivarArmaPersonaje(string id)
    {
        infoPlayer.idArmaPrincipal = id;

        //Setear Nueva sprite
        if (objetosInv.BuscarObj(id).ImagenPlayer[0] != null)
        {
            PersonajeInventarioArmas.GetComponent<Image>().sprite = objetosInv.BuscarObj(id).ImagenPlayer[0];
            PersonajeInventarioArmas.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioArmas.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(id).PosImagenPlayer[0];
        }
    }
    /// <summary> 
    /// Setea la imagen de el personaje en el inventario para las armaduras
    /// </summary>
    /// <param name="id">ID del objeto que se quiere equipar</param>
    private void ActivarArmaduraPersonaje(string id)
    {
        infoPlayer.idArmadura = id;

        //Setear Nueva sprite
        if (objetosInv.BuscarObj(id).ImagenPlayer[0] != null)
        {
            PersonajeInventarioArmadura.GetComponent<Image>().sprite = objetosInv.BuscarObj(id).ImagenPlayer[0];
            PersonajeInventarioArmadura.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioArmadura.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(id).PosImagenPlayer[0];
        }
    }
    /// <summary> 
    /// Setea la imagen de el personaje en el inventario para los escudos
    /// </summary>
    /// <param name="id">ID del objeto que se quiere equipar</param>
    private void ActivarEscudosPersonaje(string id)
    {
        infoPlayer.idArmaSecundaria = id;

        //Setear Nueva sprite
        ClaseObjetos objInv = objetosInv.BuscarObj(id);
        if (objInv.ImagenPlayer[0] != null)
        {
            if (objInv.esEscudo == true)
            {
                PersonajeInventarioLibro.SetActive(false);
                PersonajeInventarioEscudos.SetActive(true);

                PersonajeInventarioEscudos.GetComponent<Image>().sprite = objInv.ImagenPlayer[0];
                PersonajeInventarioEscudos.GetComponent<Image>().SetNativeSize();
                PersonajeInventarioEscudos.GetComponent<RectTransform>().localPosition = objInv.PosImagenPlayer[0];
            }
            else
            {
                PersonajeInventarioEscudos.SetActive(false);
                PersonajeInventarioLibro.SetActive(true);

                PersonajeInventarioLibro.GetComponent<Image>().sprite = objInv.ImagenPlayer[0];
                PersonajeInventarioLibro.GetComponent<Image>().SetNativeSize();
                PersonajeInventarioLibro.GetComponent<RectTransform>().localPosition = objInv.PosImagenPlayer[0];
            }
        }
    }
    /// <summary> 
    /// Setea la imagen de el personaje en el inventario para los guantes
    /// </summary>
    /// <param name="id">ID del objeto que se quiere equipar</param>
    private void ActivarGuantesPersonaje(string id)
    {
        infoPlayer.idGuante = id;

        //Setear Nueva sprite
        if (objetosInv.BuscarObj(id).ImagenPlayer[0] != null &&
            objetosInv.BuscarObj(id).ImagenPlayer[1] != null)
        {
            PersonajeInventarioGuantesDer.GetComponent<Image>().sprite = objetosInv.BuscarObj(id).ImagenPlayer[1];
            PersonajeInventarioGuantesDer.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioGuantesDer.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(id).PosImagenPlayer[1];

            PersonajeInventarioGuantesIzq.GetComponent<Image>().sprite = objetosInv.BuscarObj(id).ImagenPlayer[0];
            PersonajeInventarioGuantesIzq.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioGuantesIzq.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(id).PosImagenPlayer[0];
        }
    }
    /// <summary> 
    /// Setea la imagen de el personaje en el inventario para los cascos
    /// </summary>
    /// <param name="id">ID del objeto que se quiere equipar</param>
    private void ActivarCascosPersonaje(string id)
    {
        infoPlayer.idCasco = id;

        //Setear Nueva sprite
        if (objetosInv.BuscarObj(id).ImagenPlayer[0] != null)
        {
            PersonajeInventarioCascos.GetComponent<Image>().sprite = objetosInv.BuscarObj(id).ImagenPlayer[0];
            PersonajeInventarioCascos.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioCascos.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(id).PosImagenPlayer[0];
        }
    }
    /// <summary> 
    /// Setea la imagen de el personaje en el inventario para las botas
    /// </summary>
    /// <param name="id">ID del objeto que se quiere equipar</param>
    private void ActivarBotasPersonaje(string id)
    {
        infoPlayer.idBota = id;

        //Setear Nueva sprite
        if (objetosInv.BuscarObj(id).ImagenPlayer[0] != null)
        {
            PersonajeInventarioBota1.GetComponent<Image>().sprite = objetosInv.BuscarObj(id).ImagenPlayer[0];
            PersonajeInventarioBota1.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioBota1.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(id).PosImagenPlayer[0];

            PersonajeInventarioBota2.GetComponent<Image>().sprite = objetosInv.BuscarObj(id).ImagenPlayer[0];
            PersonajeInventarioBota2.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioBota2.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(id).PosImagenPlayer[1];
        }
    }
    #endregion
    #region Actualizar Personaje
    /// <summary> 
    /// Actualiza los atributos y setea las imagenes del personaje de el inventario
    /// </summary>
    public void ActualizarPersonajeInv()
    {
        //Setear Nueva Arma
        if (objetosInv.BuscarObj(infoPlayer.idArmaPrincipal).ImagenPlayer[0] != null)
        {
            PersonajeInventarioArmas.GetComponent<Image>().sprite = objetosInv.BuscarObj(infoPlayer.idArmaPrincipal).ImagenPlayer[0];
            PersonajeInventarioArmas.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioArmas.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(infoPlayer.idArmaPrincipal).PosImagenPlayer[0];
        }

        //Setear Nueva Armadura
        if (objetosInv.BuscarObj(infoPlayer.idArmadura).ImagenPlayer[0] != null)
        {
            PersonajeInventarioArmadura.GetComponent<Image>().sprite = objetosInv.BuscarObj(infoPlayer.idArmadura).ImagenPlayer[0];
            PersonajeInventarioArmadura.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioArmadura.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(infoPlayer.idArmadura).PosImagenPlayer[0];
        }

        //Setear Nuevos Guantes
        if (objetosInv.BuscarObj(infoPlayer.idGuante).ImagenPlayer[0] != null &&
            objetosInv.BuscarObj(infoPlayer.idGuante).ImagenPlayer[1] != null)
        {
            PersonajeInventarioGuantesDer.GetComponent<Image>().sprite = objetosInv.BuscarObj(infoPlayer.idGuante).ImagenPlayer[1];
            PersonajeInventarioGuantesDer.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioGuantesDer.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(infoPlayer.idGuante).PosImagenPlayer[1];

            PersonajeInventarioGuantesIzq.GetComponent<Image>().sprite = objetosInv.BuscarObj(infoPlayer.idGuante).ImagenPlayer[0];
            PersonajeInventarioGuantesIzq.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioGuantesIzq.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(infoPlayer.idGuante).PosImagenPlayer[0];
        }

        //Setear Nuevos Cascos
        if (objetosInv.BuscarObj(infoPlayer.idCasco).ImagenPlayer[0] != null)
        {
            PersonajeInventarioCascos.GetComponent<Image>().sprite = objetosInv.BuscarObj(infoPlayer.idCasco).ImagenPlayer[0];
            PersonajeInventarioCascos.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioCascos.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(infoPlayer.idCasco).PosImagenPlayer[0];
        }

        //Setear Nuevas Botas
        if (objetosInv.BuscarObj(infoPlayer.idBota).ImagenPlayer[0] != null)
        {
            PersonajeInventarioBota1.GetComponent<Image>().sprite = objetosInv.BuscarObj(infoPlayer.idBota).ImagenPlayer[0];
            PersonajeInventarioBota1.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioBota1.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(infoPlayer.idBota).PosImagenPlayer[0];

            PersonajeInventarioBota2.GetComponent<Image>().sprite = objetosInv.BuscarObj(infoPlayer.idBota).ImagenPlayer[0];
            PersonajeInventarioBota2.GetComponent<Image>().SetNativeSize();
            PersonajeInventarioBota2.GetComponent<RectTransform>().localPosition = objetosInv.BuscarObj(infoPlayer.idBota).PosImagenPlayer[1];
        }

        //Setear Nuevo Escudo / Libro
        ClaseObjetos objInv = objetosInv.BuscarObj(infoPlayer.idArmaSecundaria);
        if (objInv.ImagenPlayer[0] != null)
        {
            if (objInv.esEscudo == true)
            {
                PersonajeInventarioLibro.SetActive(false);
                PersonajeInventarioEscudos.SetActive(true);

                PersonajeInventarioEscudos.GetComponent<Image>().sprite = objInv.ImagenPlayer[0];
                PersonajeInventarioEscudos.GetComponent<Image>().SetNativeSize();
                PersonajeInventarioEscudos.GetComponent<RectTransform>().localPosition = objInv.PosImagenPlayer[0];
            }
            else
            {
                PersonajeInventarioEscudos.SetActive(false);
                PersonajeInventarioLibro.SetActive(true);

                PersonajeInventarioLibro.GetComponent<Image>().sprite = objInv.ImagenPlayer[0];
                PersonajeInventarioLibro.GetComponent<Image>().SetNativeSize();
                PersonajeInventarioLibro.GetComponent<RectTransform>().localPosition = objInv.PosImagenPlayer[0];
            }
        }
    }
    #endregion
    #endregion
    #endregion
    #region FuncionesTienda

    /// <summary> 
    /// Activa el panel confirmar la compra según el item escogido
    /// </summary>
    /// <param name="id">ID del objeto que se quiere comprar</param>
    public void ActivarConfirmarCompra(string id)
    {
        funcionGenerica.reproducirSonido(3);
        objCompra = objetosInv.BuscarObj(id);
        if (objCompra != null)
        {
            ImagenObjetoConfirmarCompra.GetComponent<Image>().sprite = objCompra.ImagenMuestra;
            TextoInfoCompra.GetComponent<Text>().text = objCompra.InfoCompra.Replace("\\n", "\n");
            TextoInfoCompra.GetComponent<Text>().fontSize = objCompra.TamañoFuente;
            TextoPrecioCompra.GetComponent<Text>().text = objCompra.precio.ToString();
            TextoMonedas.GetComponent<Text>().text = infoPlayer.monedas.ToString();

            if (objCompra.precio > infoPlayer.monedas)
            {
                BotonCompra.GetComponent<Button>().interactable = false;
                BotonCompra.GetComponent<Image>().color = new Color32(238, 125, 125, 255);
                TextoPrecioCompra.GetComponent<Text>().color = Color.red;
            }
            else
            {
                BotonCompra.GetComponent<Button>().interactable = true;
                BotonCompra.GetComponent<Image>().color = Color.white;
                TextoPrecioCompra.GetComponent<Text>().color = Color.black;
            }

            PanelConfirmarCompras.SetActive(true);
        }
    }
    /// <summary> 
    /// Desactiva el panel confirmar la compra
    /// </summary>
    public void CancelarCompra()
    {
        funcionGenerica.reproducirSonido(3);
        PanelConfirmarCompras.SetActive(false);
    }
    ///<summary>Referencia al objeto para la venta</summary>
    private ClaseObjetos objCompra;
    /// <summary> 
    /// Desactiva el panel confirmar la compra y modifica los atributos para activar la compra
    /// </summary>
    public void ConfirmarCompra()
    {
        if (objCompra != null && objCompra.comprada == false)
        {
            objCompra.comprada = true;
            for (int i = 0; i < objCompra.GOCompra.Length; i++)
            {
                objCompra.GOCompra[i].GetComponent<Button>().interactable = false;
            }

            funcionGenerica.reproducirSonido(6);
            infoPlayer.monedas -= objCompra.precio;
        }
        PanelConfirmarCompras.SetActive(false);
    }
    /// <summary> 
    /// Activa el panel de la tienda y actualiza el estado de los items
    /// </summary>
    public void ActivarTienda()
    {
        objetosInv.actualizarTienda();
        ResetInterfazTienda();
        PanelTienda.SetActive(true);
    }
    /// <summary> 
    /// Desactiva el panel de la tienda y guarda el estado de comprado de los items
    /// </summary>
    public void DesactivarTienda()
    {
        funcionGenerica.reproducirSonido(3);
        PanelTienda.SetActive(false);
        GetComponent<GuardarObj>().GuardarObjetos();
    }
    /// <summary> 
    /// Reinicia todos los paneles de la tienda, y activa el panel default
    /// </summary>
    public void ResetInterfazTienda()
    {
        funcionGenerica.reproducirSonido(3);
        //Guerrero
        FondoTotalGuerrero.SetActive(true);
        FondoArmaduraGuerrero.SetActive(false);
        FondoEscudosGuerrero.SetActive(false);
        FondoGuantesGuerrero.SetActive(false);
        FondoGorroGuerrero.SetActive(false);
        //Mago
        FondoTotalMago.SetActive(false);
        FondoArmasMago.SetActive(false);
        FondoArmaduraMago.SetActive(false);
        FondoEscudosMago.SetActive(false);
        FondoGuantesMago.SetActive(false);
        FondoGorroMago.SetActive(false);
        FondoArmasGuerrero.SetActive(true);
    }
    /// <summary> 
    /// Activa el panel de armas de el guerrero
    /// </summary>
    public void ActivarGuerreroArmas()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraGuerrero.SetActive(false);
        FondoEscudosGuerrero.SetActive(false);
        FondoGuantesGuerrero.SetActive(false);
        FondoGorroGuerrero.SetActive(false);
        FondoArmasGuerrero.SetActive(true);
    }
    /// <summary> 
    /// Activa el panel de armaduras de el guerrero
    /// </summary>
    public void ActivarGuerreroArmadura()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraGuerrero.SetActive(true);
        FondoEscudosGuerrero.SetActive(false);
        FondoGuantesGuerrero.SetActive(false);
        FondoGorroGuerrero.SetActive(false);
        FondoArmasGuerrero.SetActive(false);
    }
    /// <summary> 
    /// Activa el panel de escudos de el guerrero
    /// </summary>
    public void ActivarGuerreroEscudos()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraGuerrero.SetActive(false);
        FondoEscudosGuerrero.SetActive(true);
        FondoGuantesGuerrero.SetActive(false);
        FondoGorroGuerrero.SetActive(false);
        FondoArmasGuerrero.SetActive(false);
    }
    /// <summary> 
    /// Activa el panel de guantes de el guerrero
    /// </summary>
    public void ActivarGuerreroGuantes()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraGuerrero.SetActive(false);
        FondoEscudosGuerrero.SetActive(false);
        FondoGuantesGuerrero.SetActive(true);
        FondoGorroGuerrero.SetActive(false);
        FondoArmasGuerrero.SetActive(false);
    }
    /// <summary> 
    /// Activa el panel de cascos de el guerrero
    /// </summary>
    public void ActivarGuerreroGorro()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraGuerrero.SetActive(false);
        FondoEscudosGuerrero.SetActive(false);
        FondoGuantesGuerrero.SetActive(false);
        FondoGorroGuerrero.SetActive(true);
        FondoArmasGuerrero.SetActive(false);
    }
    /// <summary> 
    /// Activa el panel de el mago
    /// </summary>
    public void ActivarMago()
    {
        funcionGenerica.reproducirSonido(3);

        FondoTotalMago.SetActive(true);
        FondoArmasGuerrero.SetActive(false);

        FondoTotalGuerrero.SetActive(false);
        FondoArmaduraGuerrero.SetActive(false);
        FondoEscudosGuerrero.SetActive(false);
        FondoGuantesGuerrero.SetActive(false);
        FondoGorroGuerrero.SetActive(false);

        FondoArmaduraMago.SetActive(false);
        FondoEscudosMago.SetActive(false);
        FondoGuantesMago.SetActive(false);
        FondoGorroMago.SetActive(false);
        FondoArmasMago.SetActive(true);
    }

    public void ActivarMagoArmas()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraMago.SetActive(false);
        FondoEscudosMago.SetActive(false);
        FondoGuantesMago.SetActive(false);
        FondoGorroMago.SetActive(false);
        FondoArmasMago.SetActive(true);
    }
    public void ActivarMagoArmadura()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraMago.SetActive(true);
        FondoEscudosMago.SetActive(false);
        FondoGuantesMago.SetActive(false);
        FondoGorroMago.SetActive(false);
        FondoArmasMago.SetActive(false);
    }
    public void ActivarMagoEscudo()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraMago.SetActive(false);
        FondoEscudosMago.SetActive(true);
        FondoGuantesMago.SetActive(false);
        FondoGorroMago.SetActive(false);
        FondoArmasMago.SetActive(false);
    }
    public void ActivarMagoGuante()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraMago.SetActive(false);
        FondoEscudosMago.SetActive(false);
        FondoGuantesMago.SetActive(true);
        FondoGorroMago.SetActive(false);
        FondoArmasMago.SetActive(false);
    }
    public void ActivarMagoGorro()
    {
        funcionGenerica.reproducirSonido(3);
        FondoArmaduraMago.SetActive(false);
        FondoEscudosMago.SetActive(false);
        FondoGuantesMago.SetActive(false);
        FondoGorroMago.SetActive(true);
        FondoArmasMago.SetActive(false);
    }
    #endregion
}
