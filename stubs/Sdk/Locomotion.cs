// Stand-in for "Locomotion", the helper class of Unity's Mecanim locomotion sample (a third-party sample asset)
// that LocomotionAgent drives: it feeds the agent's speed and turning direction to the animator's parameters
// (Speed, AngularSpeed, Direction), as the sample does, without its damping.
using UnityEngine;

public class Locomotion
{
	const float directionResponseTime = 0.2f;
	Animator animator;

	public Locomotion (Animator animator)
	{
		this.animator = animator;
	}

	public void Do (float speed, float direction)
	{
		animator.SetFloat ("Speed", speed);
		animator.SetFloat ("AngularSpeed", direction / directionResponseTime);
		animator.SetFloat ("Direction", direction);
	}
}
