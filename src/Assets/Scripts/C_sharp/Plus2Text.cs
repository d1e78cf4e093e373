/*
 * While AddTwo is set, each frame starts Plus2, which moves the text to its screen-scaled offset
 * raised by 2 × timeScale and then destroys the object 0.57 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Plus2Text : MonoBehaviour {

public static bool AddTwo;

public IEnumerator Plus2(){
float DivideX = 570 / guiText.pixelOffset.x;
float DivideY = 380 / guiText.pixelOffset.y;

Vector2 From = new Vector2((Screen.width/DivideX), (Screen.height/DivideY));
Vector2 To = new Vector2((Screen.width/DivideX), (Screen.height/DivideY) + 2 * Time.timeScale);
// Vector2.Lerp clamps t to 1, so this yields To.
guiText.pixelOffset = Vector2.Lerp(From, To, 5);
yield return new WaitForSeconds (0.57f);
if(!guiText)
AddTwo = false;
Destroy(gameObject);
}

public void Update () {
if(AddTwo == true)
StartCoroutine("Plus2");
}	

public void Main () {}
}
