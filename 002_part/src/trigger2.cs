/*
 * Sets a flag while an object tagged Player is inside this trigger, and on every frame the flag is
 * set spawns another copy of prefab at height 100 over the spot trigger1 uses.
 */
using UnityEngine;

[System.Serializable]
public class trigger2 : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
        triggered2 = 0;
    }

    public int triggered2;

    public GameObject prefab;
    private GameObject obj;

    // Update is called once per frame
    public virtual void Update()
    {
        if (triggered2 == 1)
        {
            Instantiate(prefab, new Vector3(-84, 100, -24), Quaternion.identity);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && triggered2 == 0)
        {
            triggered2 = 1;
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && triggered2 == 1)
        {
            // Leaving clears the flag, so spawning stops until the player enters again.
            triggered2 = 0;
        }
    }

    public virtual void Main()
    {

    }
}
