using UnityEngine;

namespace UnitySampleAssets.Vehicles.Ball
{
    public class Ball : MonoBehaviour
    {
        public float movePower = 5;                   // The force added along the move direction each physics step.
        public float jumpPower = 2;                   // The upward impulse of a jump.

        public void Move(Vector3 moveDirection, bool jump)
        {
            // Roll the ball along the desired direction through its rigidbody.
            rigidbody.AddForce(moveDirection*movePower);

            // Jump when asked.
            if (jump)
            {
                rigidbody.AddForce(Vector3.up*jumpPower, ForceMode.Impulse);
            }
        }
    }
}
