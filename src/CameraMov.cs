/*
 * Each frame moves the camera toward the player at up to 1000 units per second, setting z to 0.
 */
using UnityEngine;

public class CameraMov : MonoBehaviour
{
    public GameObject player;

    private void Start()
    {
    }

    private void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, player.transform.position, 1000f * Time.deltaTime);
    }
}
