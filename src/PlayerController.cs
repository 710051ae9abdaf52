/*
 * Turns mouse movement into body and head rotation each frame, stops horizontal drift, and lets
 * the player pick up or drop a gun-tagged object within 5 units of where the head looks by
 * pressing E; a held object is parented to the head and made kinematic.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed;
    public GameObject target;
    /// <summary>
    /// Running totals of mouse input; HeadY is clamped before it builds the head's absolute
    /// rotation.
    /// </summary>
    private float HeadX;
    private float HeadY;
    public GameObject head;
    private bool isTake = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float rotX = Input.GetAxis("Mouse X");
        float rotY = Input.GetAxis("Mouse Y");
        transform.Rotate(0, rotX * 2, 0);
        head.transform.Rotate(rotY * -2, 0, 0);
        HeadX += rotX;
        HeadY += rotY;
        // Example: HeadY 69.5 plus input 1 becomes 70, giving a pitch of -70.
        HeadY = Mathf.Clamp(HeadY, -50, 70);
        head.transform.rotation = Quaternion.Euler(-HeadY, HeadX, 0);
        // Keeps only vertical speed, so gravity still acts but sliding stops.
        GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
        Ray ray = new Ray(head.transform.position, head.transform.forward);
        Debug.DrawRay(head.transform.position, head.transform.forward * 20, Color.blue);
        RaycastHit raycastHit;
        Physics.Raycast(ray, out raycastHit, 5);
        if (raycastHit.collider && raycastHit.collider.tag == "gun")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                isTake = !isTake;
                if (isTake)
                {
                    raycastHit.collider.transform.rotation = Quaternion.LookRotation(target.transform.position - raycastHit.collider.transform.position);
                    raycastHit.collider.transform.position = head.transform.position + head.transform.forward * 2;
                }
            }
            // Holding or releasing is applied only while the ray still hits the gun.
            if (isTake)
            {
                raycastHit.collider.gameObject.transform.parent = head.transform;
                raycastHit.collider.GetComponent<Rigidbody>().isKinematic = true;
            }
            else
            {
                raycastHit.collider.gameObject.transform.parent = null;
                raycastHit.collider.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }
}
