/*
 * Keeps this object 0.25 units below the player each frame, z at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Butoom : MonoBehaviour
{
    public Transform player;
  
    void Start()
    {
     



    }

    void Update()
    {

        transform.position = new Vector3(player.position.x, player.position.y - 0.25f, 0);

    }
}
