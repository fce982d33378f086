using UnityEngine;

/// <summary>
/// Both methods have empty bodies; Char regenerates MP itself.
/// </summary>
public class CharMPRecover : MonoBehaviour {

    public float cycleTime = 5F;
    public float MP = 10F;

    public void Init(Char c)
    {

    }

	/// <summary>
	/// Recover this instance.
	/// </summary>
	private void Recover()
    {
    }
}
