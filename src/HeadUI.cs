/*
 * Maps the player's x position onto a progress strip each frame, moving a marker and filling a
 * bar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HeadUI : MonoBehaviour {
	
	
	public GameObject player;
	public RectTransform headUI;
	public Image amountDistance;
	
	
	void Start () {
		
	}
	
	
	void Update () {
	
		// x runs 0 to 6600 onto local x -50 to 285; x = 3300 gives 117.5 and a half-filled bar.
		headUI.localPosition = new Vector2 (((player.transform.position.x * 335)/6600)-50, headUI.localPosition.y);		
		amountDistance.fillAmount = (player.transform.position.x * 1)/6600;
	}
}
