/*
 * Cycles lionTips through seven fixed lines, one per E press, while another collider is inside
 * this trigger. The enter and exit callbacks set InTheCollition and show or hide the button
 * prompt, and Update turns each fresh E press into one EPress call.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterDialoge : MonoBehaviour
{
    int actualDialoge = 0;

    public Text lionTips;
    public Transform button;

    public bool InTheCollition;

    /// <summary>
    /// Each call shows the line for the current index and then advances the index by one.
    /// </summary>
    public void EPress()
    {
        if(actualDialoge == 0)
        {
            Debug.Log("1");
            lionTips.text = "Primer comentario";

        }else if(actualDialoge == 1)
        {
            Debug.Log("2");
            lionTips.text = "segundo comentario";

        }else if (actualDialoge == 2)
        {
            Debug.Log("3");
            lionTips.text = "tercer comentario";

        }else if(actualDialoge == 3)
        {
            Debug.Log("4");
            lionTips.text = "cuarto comentario";

        }else if(actualDialoge == 4)
        {
            Debug.Log("5");
            lionTips.text = "quinto comentario";

        }else if(actualDialoge == 5)
        {
            Debug.Log("6");
            lionTips.text = "sexto comentario";

        }else if(actualDialoge == 6)
        {
            Debug.Log("7");
            lionTips.text = "septimo comentario";
            // Setting -1 here lets the increment below bring the index back to 0, so the press
            // after the seventh line shows the first one again.
            actualDialoge = -1;

        }
        actualDialoge++;

    }
    private void OnTriggerExit2D(Collider2D collider)
    {
        button.gameObject.SetActive(false);
        InTheCollition = false;
    }
    private void OnTriggerEnter2D(Collider2D collide)
    {
        button.gameObject.SetActive(true);
        InTheCollition = true;
    }

    private void Update()
    {
        if (InTheCollition)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                EPress();
            }
        }
    }
}
