/*
 * Charge bar whose width grows by MeterChargeSpeed each frame up to 128; once full it sets
 * BullDozer.Charged and full opacity, and below that it is faint.
 */
using UnityEngine;

public class ChargeMeter : MonoBehaviour {
public static float MeterCharge = 128;
public static float MeterChargeSpeed = 0.25f;

public void Start () {
// Static values outlive scene loads, so they are reset here.
MeterCharge = 128;
MeterChargeSpeed = 0.25f;
}
	
public void Update () {
MeterCharge = MeterCharge + MeterChargeSpeed;
var inset = guiTexture.pixelInset;
inset.width = MeterCharge;
guiTexture.pixelInset = inset;

if(MeterCharge > 127)
MeterCharge = 128;

// At exactly 127 neither branch runs, and the previous state stays.
if(MeterCharge > 127)
{
BullDozer.Charged = true;
var temp = guiTexture.color;
temp.a = 1;
guiTexture.color = temp;
}
else if(MeterCharge < 127)
{
BullDozer.Charged = false;
var temp2 = guiTexture.color;
temp2.a = 0.2f;
guiTexture.color = temp2;
}

guiTexture.pixelInset = new Rect(((Screen.width/2.133f) * -1), ((Screen.height/2.105f) * -1), MeterCharge, 64);
}

public void Main () {}
}
