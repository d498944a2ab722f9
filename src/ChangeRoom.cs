/*
 * Lets the player leave for the SegundoCuarto scene once a word typed into txtDoor has unlocked
 * it. MiMethod sets canPass when txtDoor reads "interested", and for "society" it opens the
 * DialogManager panel with a message. OnTriggerStay2D loads the scene when canPass is true,
 * actualRoom is false and E is held.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChangeRoom : MonoBehaviour
{
    public Transform button;
    public TextMeshProUGUI dialogA;
    public bool canPass = false;
    public bool actualRoom = false;
    public bool ePress = false;
    public DialogManager dialogManager;
    public TextMeshProUGUI txtDoor;
    public bool cambio = false;

    /// <summary>
    /// Runs on every physics step while any collider overlaps, so the button prompt is re-shown
    /// each time; OnTriggerExit2D hides it.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider)
    {
        Debug.Log("Presiona E");
        ePress = true;
        if (ePress)
        {
            Debug.Log("que pedo");
            if (actualRoom == false)
            {
                Debug.Log("SIIIIIIIIIIIII");
                if (canPass == true)
                {
                    Debug.Log("NNNNNNNNNNOOOOOOOOOOOOOOOOOO");
                    if (Input.GetKey(KeyCode.E))
                    {
                        SceneManager.LoadScene("SegundoCuarto");
                    }//end if input
                }//end canpass
            }//end actualroom
        }//end if epress
        button.gameObject.SetActive(true);

    }//end ontriggerStay2d

    void OnTriggerExit2D(Collider2D collider)
    {
        button.gameObject.SetActive(false);
    }//end ontriggerexit2d

    public void MiMethod()
    {
        
        if (txtDoor.text == "society")
        {
            if (cambio == false)
            {
                dialogManager.gameObject.SetActive(true);
                dialogManager.CheckTrigger("Tienes la primera palabra");
                // cambio becomes true only if E goes down in the same frame MiMethod runs; until
                // then each call restarts the message from its first character.
                if (Input.GetKeyDown("e")) { cambio = true; }
            }//end if cambio
        }//end if
        if (txtDoor.text == "interested") { canPass = true; }
    }//end mimethod
}//end public classs   
