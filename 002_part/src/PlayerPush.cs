/*
 * When the character controller bumps a non-kinematic rigidbody, sets the body's velocity to the
 * horizontal move direction times pushPower, plus half the velocity that MeasureVelocity reports
 * on player.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPush : MonoBehaviour
{
    public float pushPower;
    public PlayerPush()
    {
        this.pushPower = 2f;
    }
    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;
        if (body == null || body.isKinematic)
        {
            return;
        }
        // Hits made while moving mostly downward, such as landing on the body, push nothing.
        if (hit.moveDirection.y < -0.3f)
        {
            return;
        }
        // y is dropped so pushes stay horizontal.
        var pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
        velocity = GetVelocity();
        body.velocity = (pushDir * pushPower) + velocity / 2;
    }

    public Vector3 velocity;

    public Transform player;
    private MeasureVelocity velScript;
    public virtual Vector3 GetVelocity()
    {
        if (!velScript)
        {
            // Looked up on first use and cached, so player must carry a MeasureVelocity component.
            velScript = player.GetComponent<MeasureVelocity>();
        }
        return velScript.velocity;
    }

    public virtual void Main()
    {

    }
}
