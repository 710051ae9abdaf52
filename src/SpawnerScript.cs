/*
 * Runs the round loop once L starts the game: it spawns productCount random products, then counts
 * timeLeft down until the scanner has destroyed that many. That resets the count, restores the
 * timer, adds a point and spawns again; reaching zero first ends the game. OnGUI shows the
 * rounded-up time and points.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour
{
    void OnGUI()
    {
        GUI.Box(new Rect(10, 10, 200, 58),
                "Timer: " + Mathf.Ceil(timeLeft).ToString() + " Points: " + points);
    }

    public GameObject[] products;

    public bool GameOver;
    public bool Started;
    public bool Unpack = true;
    public int productCount = 3;
    /// <summary>
    /// Seconds per round; the countdown only runs after a batch has spawned.
    /// </summary>
    public float timeLeft = 7.0f;
    public GameObject scan;
    public float points;
    public GameObject Gameoverscreen;
    public GameObject Starttext;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            Started = true;
            Starttext.SetActive(false);
        }
        if (!GameOver && Started)
        {
            if (!Unpack)
            {
                timeLeft -= Time.deltaTime;
                if (timeLeft < 0)
                {
                    GameOver = true;
                    Gameoverscreen.SetActive(true);
                }
            }
            Debug.Log(scan.GetComponent<ScanScript>().destroyed);
            if (Unpack)
            {
                for (int i = 0; i < productCount; i++)
                {
                    // Integer Random.Range excludes 11, so indices 0 to 10 are picked and products
                    // needs at least 11 entries.
                    Instantiate(products[Random.Range(0, 11)], transform.position, transform.rotation);
                    System.Threading.Thread.Sleep(3000);
                }
                Unpack = false;
            }
            if (scan.GetComponent<ScanScript>().destroyed == productCount)
            {
                scan.GetComponent<ScanScript>().destroyed = 0;
                Unpack = true;
                timeLeft = 7;
                points++;
            }
        }
    }
}
