using TMPro;
using UnityEngine;

/// <summary>
/// Types cDialog into dialogA one character per delay seconds; holding F shows the whole line at
/// once.
/// </summary>
public class DialogManager : MonoBehaviour
{
    //escribir frase 
    int dialogIndex = 0;
    public TextMeshProUGUI dialogA;
    //string para controlar dialogo
    string eDialog;
    string cDialog;

    public float delay;
    public float triggerTime;

    bool trigger = false;

    private void Update()
    {
        //mandamos llamar al metodo manda dialogo si es que el bool trigger se hace true
        if (trigger)
        {
            //si presionamos f mostramos el dialogo completo
            if (Input.GetKey(KeyCode.F))
            {
                // Skipping stops typing, so eDialog and dialogIndex stay behind until the next
                // CheckTrigger.
                dialogA.text = cDialog;
                trigger = false;
            }
            //comprobamos que el tiempo es igual o mayor al timer, para la escritura del dialogo
            else if (triggerTime < Time.time)
            {
                //Si el index es menor que la longitud del dialogo, sigue escribiendo el siguiente caracter
                if (dialogIndex < cDialog.Length)
                {
                    //El eDialogo lo concatenamos con el caracter consecutivo del dialogo, de la posicion inicial, con el index colocado en 0
                    eDialog += cDialog[dialogIndex];
                    // With delay 0.05, a 40-character line takes about two seconds to finish.
                    dialogIndex++;
                    dialogA.text = eDialog;
                }

                else
                {
                    //de no ser el caso, se desactivan los triggers
                    trigger = false;
                }//ends else

                //se activa con un delay
                triggerTime = Time.time + delay;
            }//end else if

        }//end check trigger

    }//end update

    // Metodo que reinicia la escritura, cambia el estado del triggerDialog y guarda el dialogo nuevo

    public void CheckTrigger(string text)
    {
        //chekc: verificar
        //El NuevoDialogo se guarda como el dialogo actual
        cDialog = text;
        // Resetting index and buffer lets a new line replace one still being typed instead of
        // appending to it.
        dialogIndex = 0;
        eDialog = "";
        //Se acualiza el bool para el trigger a true
        trigger = true;

    }//end checkTRiggerDialog

    /// <summary>
    /// Hiding the panel stops Update, so typing pauses until the object is active again.
    /// </summary>
    public void DeactivatePanel()
    {

        gameObject.SetActive(false);

    }//end deactivatepanel
}//end DialogManager
