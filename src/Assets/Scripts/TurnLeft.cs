using System;
using UnityEngine;

[Serializable]
public class TurnLeft : MonoBehaviour
{
	private GameObject Bull;
	
	private BullDozer BullDozerRef;
	
	public virtual void Awake()
	{
		Bull = GameObject.Find("Bull");
		BullDozerRef = (BullDozer)GameObject.Find("Bull").GetComponent("BullDozer");
	}
	
	public virtual void Start()
	{
		// Rescales the inset from a 570 by 380 reference layout to the current screen, so an inset
		// x of 285 gives percentX 2 and a new x of Screen.width/2.
		float percentX = 570/guiTexture.pixelInset.x;
		float percentY = 380/guiTexture.pixelInset.y;
		float percentWidth = 570/guiTexture.pixelInset.width;
		float percentHeight = 380/guiTexture.pixelInset.height;
		guiTexture.pixelInset = new Rect(Screen.width/percentX, Screen.height/percentY, Screen.width/percentWidth, Screen.height/percentHeight);
	}
	
	public virtual void Update()
	{
		if (BullDozer.CanTurn)
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int length = touches.Length;
			while (i < length)
			{
				// Only fingers held still on the texture count, and each such touch adds its own
				// rotation this frame.
				if (touches[i].phase == TouchPhase.Stationary && guiTexture.HitTest(touches[i].position))
				{
					// The -1 reverses rotateSpeed to turn left, scaled by deltaTime.
					Bull.transform.Rotate(Vector3.up*BullDozer.rotateSpeed*Time.deltaTime*-1);
				}
				i++;
			}
		}
	}
}
