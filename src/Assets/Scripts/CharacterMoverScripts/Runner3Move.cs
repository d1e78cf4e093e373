/*
 * Moves a runner forward at 5.5 units per second with its Run animation at speed 2. In physics
 * steps it follows a layer-9 surface to its right, or turns at random from layer-11 objects ahead
 * once the command flag is set.
 */
using UnityEngine;

[System.Serializable]
public class Runner3Move : MonoBehaviour {
    public static bool ChangeRunner3Command = false;
    private float Speed = 5.5f;
    
    public void Update ()
    {
        GetComponent<Animation>()["Run"].speed = 2;
        transform.Translate (0, 0, Speed * Time.deltaTime);
    }
    
    public void FixedUpdate ()
    {
        if (ChangeRunner3Command == false) 
        {
            int layerMask = 1 << 9;
            RaycastHit Hit = new RaycastHit ();
            if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.right), out Hit, 10, layerMask)) {
                Quaternion rotation = Quaternion.FromToRotation (Vector3.left, Hit.normal);
                transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 10);
            }
        }
        else 
        {
            // x is -1, 0 or 1, so a third of the time the turn is zero and the runner keeps
            // heading at the obstacle.
            int x = Random.Range (-1, 2);
            int layerMask = 1 << 11;
            RaycastHit Hit = new RaycastHit ();
            if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out Hit, 5, layerMask))
                transform.Rotate (0, Random.Range (70, 180) * x, 0);
        }
    }
}
