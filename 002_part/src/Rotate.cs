using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Spins about local z at 50 degrees per second, independent of frame rate.
        transform.Rotate(0, 0, 50 * Time.deltaTime);
    }

    public virtual void Main()
    {

    }

}
