/*
 * Extends a LineRenderer from BodA toward BodB a little more each frame. While
 * ProjectileDragging4.num is 1, it fetches the renderer, pins point 0 at BodA and measures the
 * distance.
 */
using UnityEngine;

public class Scall : MonoBehaviour {
    LineRenderer lineRenderer;
    
    private float counter;
    private float dist;

    public Transform BodA;
    public Transform BodB;

    public float lineDrawSpeed = 6f;
  
    private bool clickedOn;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        if (ProjectileDragging4.num == 1)
        {
            lineRenderer = GetComponent<LineRenderer>();
            lineRenderer.SetPosition(0, BodA.position);
            lineRenderer.SetWidth(0.2f, 0.2f);

            dist = Vector3.Distance(BodA.position, BodB.position);
        
         }

        // dist starts at 0, so nothing is drawn until num has been 1. With dist 4 and
        // lineDrawSpeed 6, counter gains about 0.0167 per frame and x = Lerp(0, 4, 0.0167), about
        // 0.067.
        if (counter < dist)
        {

            counter += .1f / lineDrawSpeed;

            float x = Mathf.Lerp(0, dist, counter / Mathf.Min(dist, 1));

            Vector3 pointA = BodA.position;
            Vector3 pointB = BodB.position;

            Vector3 pointAlongLine = x * Vector3.Normalize(pointB - pointA) + pointA;

            lineRenderer.SetPosition(1, pointAlongLine);
            
        }
        
    }
}
