using UnityEngine;

public class estadisticas : MonoBehaviour {

	public float vidaTotal;
	public float vidaActual;
	public float ataque;
	public float ataqueMagico;
	public float defensaFisica;
	public float defensaMagica;
	public float porceCriticoFisico;
	public float porceCriticoMagico;
}
