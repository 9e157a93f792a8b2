/*
 * Rotates the object from mouse axes each frame. Yaw is added to the current local rotation. Pitch
 * is accumulated in rotationY, clamped and applied negated, so looking up or down stops at the
 * vertical limits.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY
	}
	
	public MouseLook.RotationAxes axes;
	public float sensitivityX;
	public float sensitivityY;
	public float minimumX;
	public float maximumX;
	public float minimumY;
	public float maximumY;
	private float rotationY;
	
	/// <summary>
	/// Defaults set here are replaced by any values serialized on the component.
	/// </summary>
	public MouseLook()
	{     
		this.sensitivityX = 15f;
		this.sensitivityY = 15f;
		this.minimumX = -360f;
		this.maximumX = 360f;
		this.minimumY = -60f;
		this.maximumY = 60f;
	}
	
	private void Update()
	{
		if (this.axes == MouseLook.RotationAxes.MouseXAndY)
		{
			// Example: with sensitivity 15, a Mouse Y of 5 in one frame adds 75 to rotationY,
			// which the clamp cuts to 60.
			float y = base.transform.localEulerAngles.y + Input.GetAxis("Mouse X") * this.sensitivityX;
			this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			base.transform.localEulerAngles = new Vector3(- this.rotationY, y, 0f);
		}
		else
		{
			if (this.axes == MouseLook.RotationAxes.MouseX)
			{
				base.transform.Rotate(0f, Input.GetAxis("Mouse X") * this.sensitivityX, 0f);
			}
			else
			{
				this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
				this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
				base.transform.localEulerAngles = new Vector3(- this.rotationY, base.transform.localEulerAngles.y, 0f);
			}
		}
	}
	
	private void Start()
	{
		// Freezing physics rotation keeps a rigidbody from overriding the rotation set in Update.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}
}
