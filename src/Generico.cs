using UnityEngine;
using System;

public class Generico : MonoBehaviour {

	//Conjunto de suelos de un escenario
	[Serializable]
	public class ConjuntoSuelos{
		public GameObject[] suelo;
		public GameObject[] sueloDoble;
		public GameObject[] sueloCaida;

		public GameObject[] getSuelo(){
			return suelo;
		}
		public GameObject[] getSueloDoble(){
			return sueloDoble;
		}
		public GameObject[] getSueloCaida(){
			return sueloCaida;
		}
	}

	[Serializable]
	public class Prefabs{
		public GameObject prefabTextos;
		//Monedas: oro, gris y la tercera
		public GameObject[] prefabMonedas;
		public GameObject prefabLlave;
	}

	[Serializable]
	public class InterfazPlayer{
		public GameObject Player;
		public Vector3 posicionPersonaje;
		public GameObject BarraVida;
		public GameObject TextoBarraVida;
		public GameObject BarraMana;
		public GameObject TextoBarraMana;
		public GameObject textoNivel;
		public GameObject textoMonedas;
		public GameObject textoLlaves;
		public GameObject textoPuntos;
	}

	public bool gameState;
	public ConjuntoSuelos[] Suelos;
	public Prefabs todosPrefabs;
	public InterfazPlayer InfoPlayerUI;
	public Transform PadreSuelo;
	public Transform PadreEnemigos;
	public float PocionesVida;
	public float PocionesMana;
}
