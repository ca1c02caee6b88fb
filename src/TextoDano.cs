/*
 * Controls a tk2dTextMesh: it sets its text and colour, fades it and destroys its object.
 */
using UnityEngine;

public class TextoDano : MonoBehaviour {

	public tk2dTextMesh clip;
	
	void Start () {
	
	}
	

	void Update () {

	}
	public void cambioAlpha(){
	
		Color colorClip = clip.color;
		
		// Each call lowers alpha by 0.2 and never below 0; from 1, five calls reach 0.
		if ((colorClip.a-0.2f) <= 0) {
			colorClip.a = 0;
		} else {
			colorClip.a-=0.2f;
		}
		
		clip.color = colorClip;	

		
	}
	
	public void DestruirTexto(){	
		Destroy(this.gameObject);		
	}

	public void cambiarTexto(string textos){
		clip.text = textos;
	}

	public void cambiarColorTexto(Color32 color){
		clip.color = color;
	}
}
