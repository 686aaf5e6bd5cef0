/*
 * Tracks eight ports given as Porta references, each with an on/off flag and a power level, in
 * arrays indexed like the inspector array, and lists the ports in use on a TextMeshPro display.
 */
using TMPro;
using UnityEngine;

public class Controladora : MonoBehaviour
{
    [SerializeField]
    Porta[] portas = new Porta[8];

    bool[] PortInUse = new bool[8];

    int[] PortPower = new int[8];

    [SerializeField]
    private TextMeshProUGUI displayText;
    public void SetPortaOn(Porta porta)
    {
        for (int i = 0; i < portas.Length; i++)
        {
            if (portas[i] == porta)
            {
                PortInUse[i] = true;
            }
        }
    }
    public void SetPortaOff(Porta porta)
    {
        for (int i = 0; i < portas.Length; i++)
        {
            if (portas[i] == porta)
            {
                PortInUse[i] = false;
            }
        }
    }
    public void IncreasePowerPort(Porta porta)
    {
        for (int i = 0; i < portas.Length; i++)
        {
            if (portas[i] == porta)
            {
                // Power moves in steps of 10 between 0 and 100. For example, 90 goes to 100, and a
                // further increase leaves it at 100.
                if (PortPower[i] < 100)
                {
                    PortPower[i] += 10;
                }
                else
                {
                    PortPower[i] = 100;
                }
            }
        }
        UpdateText();
    }
    public void DecreasePowerPort(Porta porta)
    {
        for (int i = 0; i < portas.Length; i++)
        {
            if (portas[i] == porta)
            {
                if (PortPower[i] > 0)
                {
                    PortPower[i] -= 10;
                }
                else
                {
                    PortPower[i] = 0;
                }
            }
        }
        UpdateText();

    }
    public void UpdateText()
    {
        // The text is rebuilt from scratch with one line per port in use. Turning a port on or off
        // does not call this, so the text only changes at the next power change.
        displayText.text = "";

        for (int i = 0; i < portas.Length; i++)
        {
            if (PortInUse[i])
            {
                displayText.text += "\n Porta " + i + ": " + PortPower[i];
            }
        }
    }
}
