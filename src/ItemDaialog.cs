/*
 * Drives an object-by-object progression. While another collider is inside this trigger, each E
 * press runs ItemDialog, which picks a reaction from the entering collider's tag and the counter
 * advance. Every reaction opens the DialogManager panel and starts the same message through
 * CheckTrigger. Depending on advance, it then raises the counter, loads the Puzzle scene, or
 * toggles Florero or Door. Starting from 0, the counter climbs when the tags are met in the order
 * florero, Libro, florero, botella, Libro, ending at 5 with Door hidden.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ItemDaialog : MonoBehaviour
{
    public Transform button;
    public TextMeshProUGUI dialogA;
    public bool InTheCollition;
    /// <summary>
    /// Step counter read by every branch of ItemDialog. A branch at a step it does not handle only
    /// shows the message. Below 0, a florero press does nothing at all.
    /// </summary>
    public int advance;
    /// <summary>
    /// Tag of the collider that last entered. Each exit clears it to an empty string, so no branch
    /// matches until something enters again.
    /// </summary>
    public string tagInTheCollition;
    public Transform Florero;
    public bool change;

    public Transform Door;

    public DialogManager dialogManager;


    private void OnTriggerExit2D(Collider2D collider)
    {
        button.gameObject.SetActive(false);
        tagInTheCollition = "";
        InTheCollition = false;
    }
    private void OnTriggerEnter2D(Collider2D collide)
    {
        button.gameObject.SetActive(true);
        tagInTheCollition = collide.tag;
        Debug.Log(tagInTheCollition);
        InTheCollition = true;
    }

   
    /// <summary>
    /// Uses tagInTheCollition and advance as they stand when E is pressed; other tags fall through
    /// with no effect.
    /// </summary>
    public void ItemDialog()
    {
        if(tagInTheCollition == "florero")
        {
            Debug.Log("Florero");
            // Any advance of 2 or more lands here, so a florero press at 4 or later also raises
            // the counter by one.
            if (advance >= 2)
            {
                dialogManager.gameObject.SetActive(true);
                dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off. TRY TO FIND THE SECRET MESSAGE");
                Debug.Log("FLORERO");
                // At 3 the counter is lowered to 2 and raised back below, so it stays 3 while
                // Puzzle loads; the increment still runs after LoadScene returns.
                if (advance == 3)
                {
                    advance -= 1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance += 1;
            }
            else if(advance >= 0)
            {
                // Covers advance 0 and 1: 0 becomes 1, while 1 is lowered and raised back, staying
                // at 1 as Puzzle loads.
                dialogManager.gameObject.SetActive(true);
                dialogManager.CheckTrigger(" My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE ");
                if (advance == 1)
                {
                    advance -= 1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance += 1;
                Debug.Log("FLORERO");
            }
        }
        else if (tagInTheCollition == "Libro")
        {
            Debug.Log("Libro");
            // Any advance of 4 or more: 4 becomes 5, 5 stays 5 and loads Puzzle, and in every case
            // Door is deactivated.
            if (advance >= 4)
            {
                dialogManager.gameObject.SetActive(true);
                dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
                if (advance == 5)
                {
                    advance -= 1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance += 1;
                Door.gameObject.SetActive(false);
                Debug.Log("LIBRO");
            }
            else if(advance >= 1)
            {
                dialogManager.gameObject.SetActive(true);
                dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
                // For advance 1 to 3: 1 becomes 2, 2 stays 2 and loads Puzzle, 3 becomes 4; each
                // case activates Florero.
                if (advance == 2)
                {
                    advance -= 1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance += 1;
                Florero.gameObject.SetActive(true);
                Debug.Log("LIBRO");
            }
            else //es decir si advance == 0
            {
                dialogManager.gameObject.SetActive(true);
                // Negative values also reach this branch; only the message is shown.
                dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
            }

        }
        else if (tagInTheCollition == "botella")
        {
            Debug.Log(advance);
            // Any advance of 3 or more: 3 becomes 4, 4 stays 4 and loads Puzzle, and 5 or more
            // keeps rising by one.
            if (advance >= 3)
            {
                dialogManager.gameObject.SetActive(true);
                dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
                if (advance == 4)
                {
                    advance -= 1;
                    SceneManager.LoadScene("Puzzle");
                }
                advance += 1;
                Debug.Log("BOTELLA");
            }
            else
            {
                dialogManager.gameObject.SetActive(true);
                // Below 3 the bottle only shows the message.
                dialogManager.CheckTrigger("My dream was so confusing, I attempted to reach for her hand, but the silk of her clothes slipped at my fingertips and once again I couldn’t reach… who?\nThe room smells funny, like something at the verge of spoiling, and sweet, the stench kind of feel’s that it’s coming from my clothes? No, from my breath. \nAs Irecover, my limbs ache, but I can stand.My vision is cloudy, it doesn’t take me long to realize i have a mask attached to my face, but it feels like a relief.Something tells me I shouldn't take it off.TRY TO FIND THE SECRET MESSAGE");
            }
        }

    }

    private void Update()
    {
        if (InTheCollition)
        {
            Debug.Log("Entré al OnTriggerStay");
            // GetKeyDown is true only in the frame the key goes down, so holding E runs ItemDialog
            // once per press.
            if (Input.GetKeyDown(KeyCode.E))
            {
                Debug.Log("Le puché el botón E");
                ItemDialog();
            }
        }
    }
}
