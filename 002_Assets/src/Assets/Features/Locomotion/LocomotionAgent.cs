/*
 * Drives an Animator-based Locomotion from a NavMeshAgent. Each Update turns the agent's desired
 * velocity into a speed and a heading angle for Locomotion.Do, and OnAnimatorMove feeds root
 * motion back into the agent's velocity.
 */
using UnityEngine;

public class LocomotionAgent : MonoBehaviour
{
    protected NavMeshAgent agent;
    [HideInInspector]
    public Animator animator;
    protected Locomotion locomotion;
    private int m_SpeedId = 0;

    public Vector3 target;
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
    }

    protected void SetupAgentLocomotion()
    {
        if (AgentDone())
        {
            locomotion.Do(0, 0);
        }
        else
        {

            float speed = agent.desiredVelocity.magnitude;
            // In local space x is sideways and z is forward, so Atan2(x, z) gives 0 straight ahead
            // and positive angles to the right.
            Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;

            float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;
            locomotion.Do(speed, angle);
        }
    }

    void OnAnimatorMove()
    {
        if (agent != null)
        {
            // A zero Time.deltaTime with no root motion gives 0/0 = NaN, and such frames leave the
            // agent's velocity unchanged.
            Vector3 velocity = animator.deltaPosition / Time.deltaTime;
            if (!float.IsNaN(velocity.x) && !float.IsNaN(velocity.y) && !float.IsNaN(velocity.z))
                agent.velocity = animator.deltaPosition / Time.deltaTime;
        }

    }
    public bool AgentDone()
    {
        return !agent.pathPending && AgentStopping();
    }

    public bool AgentStopping()
    {
        return agent.remainingDistance <= agent.stoppingDistance;
    }

    void Update()
    {
        SetupAgentLocomotion();
    }
}
