using UnityEngine;

[System.Serializable]
public class Restart : MonoBehaviour
{
    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Reloads the scene by name, so it must stay in the build settings under this name.
            Application.LoadLevel("scene1test");
        }
    }

    public virtual void Main()
    {

    }
}
