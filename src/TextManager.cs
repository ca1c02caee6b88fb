/*
 * Finds the shared Generico component through the object tagged "Generico" when none is assigned.
 */
using UnityEngine;

public class TextManager : MonoBehaviour {

	public Generico scriptGenerico;
	public GameObject textLevel;


	void Start () {
	
		if(scriptGenerico == null){	
			scriptGenerico= GameObject.FindGameObjectWithTag ("Generico").GetComponent<Generico>();		
		}

	}

	void Update () {
	
	}
}
