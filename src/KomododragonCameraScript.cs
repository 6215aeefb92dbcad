/*
 * Makes this object a pivot that follows a target, turns with the mouse while the right button is
 * held, and keeps a child camera at a scroll-adjusted distance.
 */
using UnityEngine;
using ControlFreak2;

public class KomododragonCameraScript : MonoBehaviour
{
    public GameObject target;
    public GameObject komododragonCamera;
    private float cameraAngleY;
    public float turnSpeed = .2f;
    private float cameraAngleX = 180;
    public float cameraDistance = 3;

    // Start is called before the first frame update
    public void Start()
    {
        // Angle X starts at 180, so pitch begins at 360, a level view.
        transform.localRotation = Quaternion.Euler(180 + cameraAngleX, 360 - cameraAngleY, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (CF2Input.GetKey(KeyCode.Mouse1))
        {
            cameraAngleY += CF2Input.GetAxis("Mouse X");
            cameraAngleX += CF2Input.GetAxis("Mouse Y");
        }
        CameraRotationX();
        CameraRotationY();

        cameraDistance = cameraDistance + Time.deltaTime * CF2Input.GetAxis("Mouse ScrollWheel");
        // A distance of 3 places the camera at (0, 3, -6).
        komododragonCamera.transform.localPosition = new Vector3(0, cameraDistance, -2f * cameraDistance);
    }

    public void TargetSet(GameObject aTarget)
    {
        target = aTarget;
    }

    public void CameraRotationX()
    {
        transform.localRotation = Quaternion.Euler(180 + cameraAngleX, 360 - cameraAngleY, 0);
    }

    public void CameraRotationY()
    {
        transform.localRotation = Quaternion.Euler(180 + cameraAngleX, 360 - cameraAngleY, 0);
    }

    /// <summary>
    /// Here deltaTime is the fixed step; at 0.02 the pivot closes a fifth of the gap per step.
    /// Target must be set first.
    /// </summary>
    private void FixedUpdate()
    {
        // Move the camera smoothly towards the target
        transform.position = Vector3.Lerp(transform.position, target.transform.position, Time.deltaTime * 10f);
    }
}
