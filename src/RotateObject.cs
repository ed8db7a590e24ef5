using UnityEngine;
/// <summary>
/// This script simply rotates a gameobject in a direction
/// </summary>
public class RotateObject : MonoBehaviour
{
	public float rotateSpeed = 25;

	void Start() {
		// Overwrites any inspector value, so the spin is always 25 degrees per second around Y.
		rotateSpeed = 25f;
	}
    public void Update()
    {

        this.transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
    }
}
