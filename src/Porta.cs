/*
 * Holds at most one Entrada per port and tells the parent object's Controladora each time the port
 * becomes occupied or free.
 */
using UnityEngine;

public class Porta : MonoBehaviour
{
	private Controladora controladora;
	private Entrada entrada;

	void Start()
	{
		controladora = transform.parent.GetComponent<Controladora>();
	}

	public bool CaninsertEntrada()
	{
		if (entrada == null)
			return true;
		return false;
	}

	public void InsertEntrada(Entrada entrada)
	{
		this.entrada = entrada;
		controladora.SetPortaOn(this);
	}

	public void RemoveEntrada()
	{
		// Only an occupied port calls SetPortaOff, so a second removal sends nothing.
		if(entrada != null)
		{
			this.entrada = null;
			controladora.SetPortaOff(this);
		}
	}

}
