using UnityEngine;

/// <summary>
/// Moves the player with the arrow keys at speed units a second. Player freezes it during the
/// intro, on death and at the ending, and boots raise speed from 20 to 22 or 25. Only the owner's
/// copy reads input.
/// </summary>
[System.Serializable]
public class Walk_Basic : MonoBehaviour
{
	public bool freeze;
	public int speed = 20;
	
	public void Update()
	{
		if (freeze || !networkView.isMine)
			return;
		
		Vector3 position = transform.position;
		if (Input.GetKey(KeyCode.LeftArrow))
			position.x -= speed * Time.deltaTime;
		if (Input.GetKey(KeyCode.RightArrow))
			position.x += speed * Time.deltaTime;
		if (Input.GetKey(KeyCode.UpArrow))
			position.y += speed * Time.deltaTime;
		if (Input.GetKey(KeyCode.DownArrow))
			position.y -= speed * Time.deltaTime;
		transform.position = position;
	}
}
