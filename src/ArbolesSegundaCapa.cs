/*
 * Spawns an arboles prefab ahead of this object every 10 to 14 seconds, but only while Generico's
 * gameState is true and activadoBoss is false. checkArbol allows only one GeneradorArboles
 * coroutine to wait at a time: Update clears it when it starts the coroutine, and the coroutine
 * sets it again after instantiating.
 */
using UnityEngine;
using System.Collections;

public class ArbolesSegundaCapa : MonoBehaviour {
			
		public GameObject[] arboles;
		public Vector3 pos;
		bool checkArbol;
		int i,m;
		
		public Generico scriptGenerico;
		
		
	// Use this for initialization
	void Start () {
		if(scriptGenerico == null){
			scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
		}
		
		i = GetComponent<RotarInfinito>().i;

		checkArbol = true;
		
	}
		
	// Update is called once per frame
	void Update () {
		if (scriptGenerico.GetComponent<Generico> ().gameState) {
			if (!scriptGenerico.GetComponent<FuncionesGenericas> ().activadoBoss) {
				if (checkArbol) {
					checkArbol = false;
					StartCoroutine("GeneradorArboles");
				}
			}
		}
	}

	IEnumerator GeneradorArboles(){
		int aux = Random.Range(10,15);
		yield return new WaitForSeconds(aux);

		// i picks a group of three prefabs (0 gives 0–2, 1 gives 3–5, 2 gives 6–8), and m modulo 3
		// picks the height; any other i leaves m unchanged.
		if(i == 0){
			m = Random.Range(0,3);
		}else if(i == 1){
			m = Random.Range(3,6);
		}else if(i == 2){
			m = Random.Range(6,9);
		}

		if(m == 0 || m == 3 || m == 6){
			pos = new Vector3(transform.position.x+10, -0.1f , 0.5f);
		}else if(m == 1 || m == 4 || m == 7){
			pos = new Vector3(transform.position.x+10, 0.6f, 0.5f);
		}else{
			pos = new Vector3(transform.position.x+10, -0.65f , 0.5f);
		}
	

		Instantiate(arboles[m], pos, new Quaternion());
		checkArbol = true;
	}	
}
