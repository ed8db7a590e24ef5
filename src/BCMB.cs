using UnityEngine;


/// <summary>
/// BC monobehavior.
/// </summary>
public class BCMB : MonoBehaviour
{
	/* No code needed */
}
