using UnityEngine;
using UnityEngine.UI;

public class IdiomasGO : MonoBehaviour {

	//Textos de la interfaz y su traduccion, en el mismo orden
	public Text[] textos;
	public string[] textosESP;
	public string[] textosENG;

	public void ActualizartTextosInterfaz(){
		for(int i = 0; i < textos.Length; i++){
			if(VariablesGenerales.idioma.Equals("ESP")){
				textos[i].text = textosESP[i];
			}else{
				textos[i].text = textosENG[i];
			}
		}
	}
}
