using UnityEngine;
/// <summary>
/// This script simply rotates a gameobject in a direction
/// </summary>
public class RotateObject : MonoBehaviour
{
	public float rotateSpeed = 25;

    public void Update()
    {

        this.transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
    }
}
