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
		float num = 570/guiTexture.pixelInset.x;
		float num2 = 380/guiTexture.pixelInset.y;
		float num3 = 570/guiTexture.pixelInset.width;
		float num4 = 380/guiTexture.pixelInset.height;
		guiTexture.pixelInset = new Rect(Screen.width/num, Screen.height/num2, Screen.width/num3, Screen.height/num4);
	}
	
	public virtual void Update()
	{
		bool flag = true;
		if (BullDozer.CanTurn == flag)
		{
			int num = 0;
			Touch[] touches = Input.touches;
			int length = touches.Length;
			while (num < length)
			{
				if (touches[num].phase == TouchPhase.Stationary && guiTexture.HitTest(touches[num].position))
				{
					Bull.transform.Rotate(Vector3.up*(float)BullDozer.rotateSpeed*Time.deltaTime*-1);
				}
				num = checked(num + 1);
			}
		}
	}
}
