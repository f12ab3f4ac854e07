/*
 * Turns this object with one-finger drags, polled every frame. The first finger to touch while
 * none is tracked steers until it lifts or is cancelled. Each move rotates by the viewport delta
 * times rotMultiplyer, and then clamper limits pitch and yaw and drops roll. NewSwipe does the
 * same with the mouse.
 */
using UnityEngine;

public class rotatoryScript : MonoBehaviour {
	/// <summary>
	/// -1 means that no finger is being tracked.
	/// </summary>
	private int touchD = -1;
	Vector3 mouseLastFramePosition;
	Vector3 eulerShit;
	bool isDragging;
	public int rotMultiplyer;
	public Vector3 theClamp;
	int invert;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		MobileSwipe();

	}
	public void MobileSwipe () {
		foreach (Touch t in Input.touches){
			if (t.phase == TouchPhase.Began && touchD == -1){ //new touch
				touchD = t.fingerId; //cache the fingerid this touch
				mouseLastFramePosition = camera.ScreenToViewportPoint(t.position);
				isDragging = true;
			}
			
			if (t.phase == TouchPhase.Canceled && touchD == t.fingerId){
				//reset when the touch is canceled
				touchD = -1;
			}
			
			if (t.phase == TouchPhase.Moved && touchD == t.fingerId){ //Move direction is set only with the firgerid that started it
				// Viewport units run from 0 to 1 across the screen. A half-width swipe with
				// rotMultiplyer 100 turns the yaw by 50 degrees.
				Vector3 mouseDelta = camera.ScreenToViewportPoint(t.position )- mouseLastFramePosition;
				
				mouseLastFramePosition = camera.ScreenToViewportPoint(t.position);
				transform.Rotate(-1*mouseDelta.y * rotMultiplyer, -1*-mouseDelta.x * rotMultiplyer, 0);
				clamper();
			}
			
			if (t.phase == TouchPhase.Ended && touchD == t.fingerId){ 
				//reset when finger is lifted up
				touchD = -1;
				
			}
		}
	}
	public void NewSwipe () {
		if (Input.GetMouseButtonDown(0)){
			mouseLastFramePosition = camera.ScreenToViewportPoint(Input.mousePosition);
			isDragging = true;
		}
		
		if (isDragging){
			Vector3 mouseDelta = camera.ScreenToViewportPoint(Input.mousePosition) - mouseLastFramePosition;
			
			mouseLastFramePosition = camera.ScreenToViewportPoint(Input.mousePosition);
			transform.Rotate(mouseDelta.y * rotMultiplyer, -mouseDelta.x * rotMultiplyer, 0);
			clamper();
		}
		
		if (Input.GetMouseButtonUp(0)){
			isDragging = false;
		}
	}
	public void clamper(){
		eulerShit = transform.localRotation.eulerAngles;
		// Euler angles come back in the range 0 to 360. Values under 180 are clamped to 0..limit
		// and the rest to 360-limit..360. With a limit of 30, 45 becomes 30 and 300 becomes 330.
		if(eulerShit.x < 180){
			eulerShit.x = Mathf.Clamp(eulerShit.x ,0, theClamp.x);
		}else{
			eulerShit.x = Mathf.Clamp(eulerShit.x ,360- theClamp.x, 360);
		}

		if(eulerShit.y < 180){
			eulerShit.y = Mathf.Clamp(eulerShit.y ,0, theClamp.y);
		}else{
			eulerShit.y = Mathf.Clamp(eulerShit.y ,360- theClamp.y, 360);
		}
		// Zeroing z removes the roll that builds up from combining pitch and yaw rotations.
		eulerShit.z = 0;
		transform.localRotation = Quaternion.Euler(eulerShit);
	}
}
