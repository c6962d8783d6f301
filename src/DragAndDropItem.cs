/*
 * Lets an item be picked up by holding it for HoldTime seconds, dragged along the chosen axis
 * under the touch, and dropped on release. Pickup and drop both go through pressEvent, which sets
 * the drag flags, resizes the box collider and calls either OnDragUp, or OnDropDown followed by
 * OnCollision. The collision callbacks track whether the dragged item is over another
 * DragAndDropItem and, for items not being dragged, whether one touches them.
 */
using UnityEngine;

public class DragAndDropItem : MonoBehaviour
{
	public delegate void OnDragUpDelegate(bool isDragUp);
	public OnDragUpDelegate OnDragUp;

	public delegate void OnDropDownDelegate(bool isReleased);
	public OnDropDownDelegate OnDropDown;

	public delegate void OnCollisionDelegate(bool isCollision);
	public OnCollisionDelegate OnCollision;


	public enum MoveAxis
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		Both
	}

	
	public BoxCollider ObjectCollider;
	
	public MoveAxis Movement = MoveAxis.Vertical;
	public float HoldTime = 1;
	
	private Vector3 colliderSize;
	private bool isDragUp;
	private bool isCollision;
	
	void Start() 
	{
		colliderSize = ObjectCollider.size;
	}
	
	bool onPress;
	float onPressTime;
	
	bool dragged;
	void Update()
	{
		if (onPress)
		{	
			// With HoldTime 1, the item lifts on the first frame after a full second of holding;
			// the timer grows only while onPress stays true.
			if (onPressTime >= HoldTime)
			{
				onPressTime = 0f;
				onPress = false;
				pressEvent(true);
			}
			else
			{
				onPressTime += Time.deltaTime;
			}
		}
		
		if (isDragUp)
		{
			// 把滑鼠在螢幕上的座標換算為世界座標
			Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.lastTouchPosition);
			if (Movement == MoveAxis.Horizontal)
			{
				transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
			}
			else if (Movement == MoveAxis.Vertical)
			{
				transform.position = new Vector3(transform.position.x, pos.y, transform.position.z);
			}
			else if (Movement == MoveAxis.Both)
			{
				transform.position = new Vector3(pos.x, pos.y, transform.position.z);
			}
		}
	}

	void OnDrag(Vector2 delta)
	{
		// Moving more than 2 units on either axis in one drag event clears onPress, which cancels
		// a pickup that hasn't happened yet.
		if (delta.x > 2 || delta.x < -2 || delta.y > 2  || delta.y < -2)
		{
			onPress = false;
		}
	}

	public void SetDelegate(OnDragUpDelegate onDragUp, OnDropDownDelegate onDropDown, OnCollisionDelegate onCollision)
	{
		OnDragUp = ((onDragUp != null) ? onDragUp : null);
		OnDropDown = ((onDropDown != null) ? onDropDown : null);
		OnCollision = ((onCollision != null) ? onCollision : null);
	}
	
	void SetBoxCollider(bool val)
	{
		if (val) // change mask size
		{
			// Fixed size used while the item is lifted; the size saved in Start is restored on
			// drop.
			ObjectCollider.size = new Vector3(2.0f, 2.0f, 10.0f);
		}
		else
		{
			ObjectCollider.size = colliderSize;
		}
	}
	
	void pressEvent(bool isPressed)
	{
		isDragUp = isPressed;
		dragged = isPressed;
		if (isPressed)
		{
			if (OnDragUp != null)
			{
				OnDragUp(isPressed);
			}
		}
		else
		{
			// OnDropDown always receives false here. OnCollision then reports whether the dragged
			// item was touching another item, and the flag is cleared for the next drag.
			if (OnDropDown != null)
			{
				OnDropDown(isPressed);
			}

			if (OnCollision != null)
			{
				OnCollision(isCollision);
			}
			isCollision = false;
		}

		SetBoxCollider(isPressed);
	}

	public void SetDrag(bool tt)
	{
		pressEvent(tt);
	}

	bool isCollisioned;
	public bool IsDragUp{ get{ return isDragUp; } set{ isDragUp = value; }}
	public bool IsCollisioned{ get{ return isCollisioned; } set{ isCollisioned = value; }}
	
	void OnPress(bool isPressed)
	{
		onPress = isPressed;
		if (isPressed) // when you press
		{
			onPress = true;
			onPressTime = 0;
		}
		else if (dragged)
		{
			pressEvent(false);
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (isDragUp)
		{
			if (collision.gameObject.GetComponent<DragAndDropItem>())
			{
				isCollision = true;
			}
		}
		
		if (isDragUp == false)
		{
			if (collision.gameObject.GetComponent<DragAndDropItem>())
			{
				isCollisioned = true;
			}
		}
	}

	void OnCollisionExit(Collision collision)
	{
		if (isDragUp)
		{
			if (collision.gameObject.GetComponent<DragAndDropItem>())
			{
				isCollision = false;
			}
		}
		
		if (isDragUp == false)
		{
			if (collision.gameObject.GetComponent<DragAndDropItem>())
			{
				isCollisioned = false;
			}
		}
	}
}
