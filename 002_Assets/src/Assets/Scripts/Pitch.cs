/*
 * When the ball enters this trigger before it is hit, it gets an impulse: a sideways x taken from
 * Ball.swing in radians times -0.8, no z, and its vertical velocity times -0.8.
 */
using UnityEngine;

public class Pitch : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (!Ball.Instance.isBallHitStarted && other.gameObject.GetComponent<Ball>())
        {
            Ball.Instance.rigidbody.AddForce(rotate(Ball.Instance.swing), ForceMode.Impulse);
        }
    }
    Vector3 rotate(float angle)
    {
        angle *= Mathf.Deg2Rad;
        Vector3 v = Ball.Instance.rigidbody.velocity;
        v.x = -angle * 0.8f;
        v.z = 0;
        v.y = v.y * -0.8f;
        return v;
    }
}
