/*
 * Chooses a rating line from Score.Points every frame; each later check overrides the earlier
 * ones, so the highest threshold passed wins.
 */
using UnityEngine;

public class Quote : MonoBehaviour {
public void Start() {
float DivideX = 570 / guiText.pixelOffset.x;
float DivideY = 380 / guiText.pixelOffset.y;

guiText.pixelOffset = new Vector2((Screen.width/DivideX), (Screen.height/DivideY));
}	

public void Update () {	
if(Score.Points > 1000 || Score.Points < 1000)
guiText.text = "Not Bad";
if(Score.Points > 2000)
guiText.text = "Good";
// For example, 3500 passes 2000 and 3000 but not 4000, which gives "Awesome".
if(Score.Points > 3000)
guiText.text = "Awesome";
if(Score.Points > 4000)
guiText.text = "Master";
if(Score.Points > 5000)
guiText.text = "Supreme";
if(Score.Points > 6000)
guiText.text = "Legendary";
if(Score.Points > 7000)
guiText.text = "God Like";

}

public void Main () {}
}
