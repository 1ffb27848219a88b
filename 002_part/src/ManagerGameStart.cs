/*
 * Counts frames and, each time the count reaches counterMax, spawns a copy of cube at height 200
 * with a random position and tilt, then picks a new random limit from range1 to range2.
 */
using UnityEngine;

[System.Serializable]
public class ManagerGameStart : MonoBehaviour
{

    public GameObject cube;


    // Use this for initialization
    public virtual void Start()
    {

    }

    public int counter;



    public int counterMax;

    public ManagerGameStart()
    {
        this.counterMax = 600;
        this.range1 = 555;
        this.range2 = 777;
    }

    public int range1;

    public int range2;

    // Update is called once per frame
    public virtual void Update()
    {
        counter++;
        if (counter >= counterMax)
        {
            // Integer Random.Range excludes its maximum, so x falls in -192..64, z in -50..80, and
            // the next limit in 555..776 frames.
            UnityEngine.Object.Instantiate(cube, new Vector3(Random.Range(-192, 65), 200, Random.Range(-50, 81)), Quaternion.Euler(Random.Range(260, 280), Random.Range(0, 360), Random.Range(0, 360)));
            counterMax = Random.Range(range1, range2);
            counter = 0;
        }
    }

    public virtual void Main()
    {

    }
}
