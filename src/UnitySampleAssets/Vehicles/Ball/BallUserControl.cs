using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

namespace UnitySampleAssets.Vehicles.Ball
{
    public class BallUserControl : MonoBehaviour
    {
        private Ball ball;                            // Reference to the ball controller.
        private Vector3 move;                         // the world-relative desired move direction, calculated from the camForward and user input.
        private Transform cam;
		private Vector3 camForward;                   
        private bool jump;
		
		
        private void Awake()
        {
            // Set up the reference.
            ball = GetComponent<Ball>();

            // get the transform of the main camera
            if (Camera.main != null)
            {
                cam = Camera.main.transform;
            }
            else
            {
				Debug.LogWarning(
					"Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
            }
        }
        private void Update()
        {
            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            float v = CrossPlatformInputManager.GetAxis("Vertical");
			jump = CrossPlatformInputManager.GetButton("Jump");
            // calculate move direction to pass to character
            if (cam != null)
            {
                // calculate camera relative direction to move:
                camForward = Vector3.Scale( cam.forward, new Vector3(1, 0, 1) ).normalized;
                // camForward has its y dropped before normalizing, so a tilted camera still gives
                // a level direction. Normalizing the sum makes any nonzero input full length: h =
                // 0.3 alone still gives length 1.
                move = (v * camForward + h * cam.right).normalized;
            } else {
                // we use world-relative directions in the case of no main camera
                move = (v*Vector3.forward + h*Vector3.right).normalized;
            }      
        }
        private void FixedUpdate()
        {
			// Call the Move function of the ball controller
			ball.Move(move, jump);
			// Clearing here means that when several FixedUpdates run between two Updates, only the
			// first one sends the jump.
			jump = false;
        }
	}
}
