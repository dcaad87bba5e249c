/*
 * Moves this object to the mouse pointer every frame at its own depth. On left-button release it
 * clears ShowObj.On and destroys itself, so ShowObj can spawn another one on the next click on
 * Playermain. One is set when the pointer's 2D ray hits Playermain.
 */
using UnityEngine;

public class ProjectileDragging4 : MonoBehaviour
{
    public LineRenderer catapultLineFront;
    public LineRenderer catapultLineBack;
    public bool One;
    SpringJoint2D spring;
    private Transform catapult;
    private Ray rayToMouse;
    private Ray leftCatapultToProjectile;
    private float maxStretchSqr;
    private float circleRadius;
    private bool clickedOn;
    private Vector2 prevVelocity;
    public float maxStretch = 3f;
    public static float num = 0;
    void Awake()
    {
    }
    void Start()
    {
    }

    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        if(hit.collider != null && hit.transform.name == "Playermain")
        {
           One = true;
        }

        Vector3 mousePos = Input.mousePosition;

        // ScreenToWorldPoint treats z as the distance from the camera, so using the object's depth
        // difference keeps it at its current depth rather than at the camera.
        mousePos.z = transform.position.z - Camera.main.transform.position.z;


        transform.position = Camera.main.ScreenToWorldPoint(mousePos);

    if(Input.GetMouseButtonUp(0))
        {
            Debug.Log("This is a Player");
            ShowObj.On = false;
            Destroy (gameObject);
        }
    }

    void OnMouseDown()
    {
        clickedOn = true;
    }

    void OnMouseUp()
    {
        clickedOn = false;
    }

    void Dragging()
    {


        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        transform.position = mousePos;
    }

}
