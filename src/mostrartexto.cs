/*
 * Shows the player's x position as text while the Generico game state is true, starting from
 * "0000", after finding the Generico object and the player by tag in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class mostrartexto : MonoBehaviour {
    public Generico scriptGenerico;
    public GameObject player;
	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = "0000";
        if (scriptGenerico == null)
        {
            scriptGenerico = GameObject.FindGameObjectWithTag("Generico").GetComponent<Generico>();
        }
        player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	    if(scriptGenerico.GetComponent<Generico>().gameState)
	    GetComponent<Text>().text = string.Format("{0:0000}", player.transform.position.x);
	}
}
