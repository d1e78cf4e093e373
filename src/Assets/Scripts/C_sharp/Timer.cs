/*
 * Countdown from 60 seconds plus AddTime, where runner hits add 2 each; it loads scene 7 when it
 * reaches zero.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

public static float AddTime;

public static float TimerPlus = 60;

public void Start() {
AddTime = 0;
TimerPlus = 60;
float DivideX = 570 / guiText.pixelOffset.x;
float DivideY = 380 / guiText.pixelOffset.y;

guiText.pixelOffset = new Vector2((Screen.width/DivideX), (Screen.height/DivideY));
}	

public void Update () {

if(TimerPlus != 0)
TimerPlus = 60 - Time.timeSinceLevelLoad + AddTime;

guiText.text = string.Format("{0:0}", TimerPlus);
if(TimerPlus <= 0)
Application.LoadLevel(7);
}

public void Main () {}
}
