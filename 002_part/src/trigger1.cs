/*
 * Spawns prefab once, at a fixed position and rotated -90 degrees about x, the first time an
 * object tagged Player enters this trigger; triggered then stays 1.
 */
using UnityEngine;

[System.Serializable]
public class trigger1 : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
        // Start overrides any Inspector value, so the first entry always spawns.
        triggered = 0;
    }

    public int triggered;

    public GameObject prefab;
    private GameObject obj;

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && triggered == 0)
        {
            UnityEngine.Object.Instantiate(prefab, new Vector3(-84, 2, -24), Quaternion.Euler(-90, 0, 0));
            triggered = 1;
        }
    }

    public virtual void Main()
    {

    }
}
