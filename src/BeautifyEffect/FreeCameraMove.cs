/*
 * Drives a free-flying camera from ControlFreak2 input. Start locks the cursor. Each Update is
 * skipped while the pointer lies outside the screen. Otherwise it turns mouse motion into yaw and
 * pitch and rebuilds the rotation from them. It then moves along the camera's forward and right
 * axes from the Vertical and Horizontal axes, and along its up axis with Q and E. Finally it keeps
 * the height at 1 or above. Every step is scaled by Time.deltaTime, so speeds are per second.
 */
using UnityEngine;

namespace BeautifyEffect
{
    public class FreeCameraMove : MonoBehaviour
    {
        /// <summary>
        /// Summed yaw and pitch in degrees; the rotation is rebuilt from these each frame rather
        /// than applied in steps.
        /// </summary>
        private float rotationX;
        private float rotationY;
        public float cameraSensitivity;
        public float climbSpeed;
        public float normalMoveSpeed;
        public float slowMoveFactor;
        public float fastMoveFactor;

        public FreeCameraMove()
        {
            this.cameraSensitivity = 150f;
            this.climbSpeed = 20f;
            this.normalMoveSpeed = 20f;
            this.slowMoveFactor = 0.25f;
            this.fastMoveFactor = 3f;
        }

        private void Start()
        {
            ControlFreak2.CFCursor.lockState = CursorLockMode.Locked;
        }

        private void Update()
        {
            Vector2 mousePosition = ControlFreak2.CF2Input.mousePosition;
            if ((mousePosition.x < 0f) || (mousePosition.x > Screen.width) || ((mousePosition.y < 0f) || (mousePosition.y > Screen.height)))
            {
                return;
            }
            this.rotationX += ControlFreak2.CF2Input.GetAxis("Mouse X") * this.cameraSensitivity * Time.deltaTime;
            this.rotationY += ControlFreak2.CF2Input.GetAxis("Mouse Y") * this.cameraSensitivity * Time.deltaTime;
            // Pitch stays within ±90 degrees so the view cannot flip over; yaw has no bound.
            this.rotationY = Mathf.Clamp(this.rotationY, -90f, 90f);
            // Yaw about world up comes first, then pitch about the already-turned left axis, which
            // keeps roll at zero.
            base.transform.localRotation = Quaternion.AngleAxis(this.rotationX, Vector3.up);
            base.transform.localRotation *= Quaternion.AngleAxis(this.rotationY, Vector3.left);
            // Shift is checked first, so it wins when Control is also held; with the defaults it
            // gives 20 × 3 = 60 units per second at full axis, while Control gives 5.
            if (ControlFreak2.CF2Input.GetKey(KeyCode.LeftShift) || ControlFreak2.CF2Input.GetKey(KeyCode.RightShift))
            {
                base.transform.position += (base.transform.forward * (this.normalMoveSpeed * this.fastMoveFactor)) * ControlFreak2.CF2Input.GetAxis("Vertical") * Time.deltaTime;
                base.transform.position += (base.transform.right * (this.normalMoveSpeed * this.fastMoveFactor)) * ControlFreak2.CF2Input.GetAxis("Horizontal") * Time.deltaTime;
            }
            else if (ControlFreak2.CF2Input.GetKey(KeyCode.LeftControl) || ControlFreak2.CF2Input.GetKey(KeyCode.RightControl))
            {
                base.transform.position += (base.transform.forward * (this.normalMoveSpeed * this.slowMoveFactor)) * ControlFreak2.CF2Input.GetAxis("Vertical") * Time.deltaTime;
                base.transform.position += (base.transform.right * (this.normalMoveSpeed * this.slowMoveFactor)) * ControlFreak2.CF2Input.GetAxis("Horizontal") * Time.deltaTime;
            }
            else
            {
                base.transform.position += (base.transform.forward * this.normalMoveSpeed) * ControlFreak2.CF2Input.GetAxis("Vertical") * Time.deltaTime;
                base.transform.position += (base.transform.right * this.normalMoveSpeed) * ControlFreak2.CF2Input.GetAxis("Horizontal") * Time.deltaTime;
            }
            if (ControlFreak2.CF2Input.GetKey(KeyCode.Q))
            {
                base.transform.position -= (base.transform.up * this.climbSpeed) * Time.deltaTime;
            }
            if (ControlFreak2.CF2Input.GetKey(KeyCode.E))
            {
                base.transform.position += (base.transform.up * this.climbSpeed) * Time.deltaTime;
            }
            // Runs after all movement, so Q cannot push below height 1; from y = 0.4 it adds 0.6.
            if (base.transform.position.y < 1f)
            {
                base.transform.position += Vector3.up * (1f - base.transform.position.y);
            }
        }
    }
}
