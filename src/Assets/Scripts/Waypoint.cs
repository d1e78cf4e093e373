/*
 * Draws the WayPoint.png gizmo icon at this object's position in the editor.
 */
using UnityEngine;

[System.Serializable]
public class Waypoint : MonoBehaviour {
    public void OnDrawGizmos () 
    {
        Gizmos.DrawIcon (transform.position, "WayPoint.png");
    }
}
