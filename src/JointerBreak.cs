/*
 * Turns off a lamp's light when this object's joint breaks.
 */
using UnityEngine;

[System.Serializable]
public class JointerBreak : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnJointBreak(float breakForce)
    {
        Transform objChild = transform.parent.Find("Foco");
        Light luz = (Light)objChild.GetComponentInChildren(typeof(Light));
        // Destroy removes only the Light component, so the Foco object itself stays in the scene.
        Destroy(luz);
    }
}
