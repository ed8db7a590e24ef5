/*
 * Pedal whose Awake stores the most recent instance in the static I.
 */
using UnityEngine;

public class PedalaGas : Pedala
{

	public static Pedala I;
	
	public void Awake()
	{
		I = this;
	}

}
