/*
 * Rotates the object by fixed Euler degrees every frame, ignoring frame time.
 */
using UnityEngine;

public class TyreRotation : MonoBehaviour
{
	public float X_axsis;
	public float Y_axsis;
	public float Z_axsis;
	
	void Update()
	{
		transform.Rotate(X_axsis, Y_axsis, Z_axsis);
	}
}
