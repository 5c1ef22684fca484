using UnityEngine;

/// <summary>
/// The turntable: turns the object it was given about the vertical axis each frame.
/// </summary>
public class RotateObject : MonoBehaviour
{
	public float speed = 30f;
	private Transform whatToRotate;

	public void SetWhatToRotate (Transform t)
	{
		whatToRotate = t;
	}

	void Update ()
	{
		if (whatToRotate != null) {
			whatToRotate.Rotate (0, speed * Time.deltaTime, 0);
		}
	}
}
