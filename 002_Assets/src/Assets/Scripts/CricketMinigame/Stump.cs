/*
 * Makes a stump that stands still until the ball strikes it, then lets physics topple it, and can
 * snap it back to its starting pose. Start records that pose. A ball collision turns gravity on
 * and raises the shared CollisionStump.collidedStumps flag. resetALL clears the flag and resets
 * every stump in the scene.
 */
using UnityEngine;
using System.Collections;

public class Stump : MonoBehaviour {

    Quaternion rotationStart;
    Vector3 positionStart;
    public float minY = -0.1f; //used to small pile the stump when ball near
    public bool enableOnGround = false; //enable only on ground

    // Use this for initialization
    void Start()
    {
        rotationStart = this.transform.rotation;
        positionStart = this.transform.position;
    }

    void Update()
    {
        // Once the stump drops below minY, it is pinned at minY and made kinematic, so it lies
        // there instead of sinking further.
        if (enableOnGround)
        {
            if (this.transform.position.y < minY)
            {
                Vector3 p = this.transform.position;
                p.y = minY;
                this.transform.position = p;
                this.rigidbody.isKinematic = true;
            }
        }
    }

    public void reset()
    {
        StartCoroutine(routineReset());
    }

    public IEnumerator routineReset()
    {
        // Holding the body kinematic through one physics step halts its motion before the
        // velocities are zeroed and the start pose is restored. Gravity stays off afterwards, so
        // the stump stands until the next ball hit turns it back on.
        this.rigidbody.useGravity = false;
        this.rigidbody.isKinematic = true;
        yield return new WaitForFixedUpdate();
        this.rigidbody.isKinematic = false;
        this.rigidbody.velocity = Vector3.zero;
        this.rigidbody.angularVelocity = Vector3.zero;
        this.transform.rotation = rotationStart;
        this.transform.position = positionStart;
    }

    public static void resetALL()
    {
        CollisionStump.collidedStumps = false;
        Stump[] stumps = FindObjectsOfType<Stump>();
        foreach (Stump stump in stumps)
        {
            stump.reset();
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.gameObject.GetComponent<Ball>())
        {
            this.rigidbody.useGravity = true;
            CollisionStump.collidedStumps = true;
            Debug.LogError("Ball Hit the stump: "+this.name);
            if (AudioManagerTest.getInstance() != null)
            {
                AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.STUMP_BREAK);
            }
        }
    }
}
