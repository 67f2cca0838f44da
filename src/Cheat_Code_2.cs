/*
 * Restores the tagged player's health to maxHealth and shows a HUD message once a fixed four-key
 * sequence is typed in order. A matching key-down advances index, any other key resets it, and
 * completing the sequence resets it to 0.
 */
using UnityEngine;

public class Cheat_Code_2 : MonoBehaviour
{
    private string[] cheatCode;
    private int index;

    // Use this for initialization
    void Start()
    {
        cheatCode = new string[] { "h", "e", "a", "l" };
        index = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown)
        {
            if (Input.GetKeyDown(cheatCode[index]))
            {
                index++;
            }
            else
            {
                index = 0;
            }
        }
        if (index == cheatCode.Length)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().health = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxHealth;
            GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage(":)");
            index = 0;
        }
    }
}
