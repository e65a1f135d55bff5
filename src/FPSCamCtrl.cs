using UnityEngine;

/// <summary>
/// Mouse look for the main camera. PlayerCtrl sets the limits for each wave: rotationX (across) stays
/// inside minX..maxX and rotationY (up and down) inside minY..maxY, in degrees.
/// </summary>
public class FPSCamCtrl : MonoBehaviour
{
    public static float minX = -20, maxX = 120, minY = -50, maxY = 40;
    public float sensitivity = 1.0f;
    private float rotationX = 0.0f, rotationY = 0.0f;

    void Update()
    {
        rotationX = Mathf.Clamp(rotationX + Input.GetAxis("Mouse X") * sensitivity, minX, maxX);
        rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivity, minY, maxY);
        transform.rotation = Quaternion.Euler(-rotationY, rotationX, 0);
    }
}
