/*
 * Moves this object 0.03 units per frame with the arrow keys, one axis at a time.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

    void Update()
    {
        // The else-if chain gives down priority, then up, left and right, so holding two keys
        // moves along only the first; z is reset to 0.
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y -  0.03f, 0);

        }
        else if(Input.GetKey(KeyCode.UpArrow))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y +  0.03f, 0);

        }
        else if(Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position = new Vector3(transform.position.x - 0.03f , transform.position.y, 0);

        }
        else if(Input.GetKey(KeyCode.RightArrow))
        {
            transform.position = new Vector3(transform.position.x + 0.03f, transform.position.y, 0);

        }
    }
}
