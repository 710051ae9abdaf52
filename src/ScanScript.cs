/*
 * Casts a 5-unit ray along the scanner's forward each frame, and when it hits a food-tagged object
 * and F is pressed, destroys it and counts it in destroyed, which the spawner reads and resets.
 */
using UnityEngine;

public class ScanScript : MonoBehaviour
{
    public GameObject scanner;
    public int destroyed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = new Ray(scanner.transform.position, scanner.transform.forward);
        Debug.DrawRay(scanner.transform.position, scanner.transform.forward * 20, Color.red);
        RaycastHit raycastHit;
        Physics.Raycast(ray, out raycastHit, 5);

        if (raycastHit.collider && raycastHit.collider.tag == "food")
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                Destroy(raycastHit.collider.gameObject);
                destroyed++;
            }
        }
    }
}
