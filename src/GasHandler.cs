/*
 * Marks this object as grabbed: setGrabbed sets the flag to 1 and keeps the grabbing object in
 * recogedor.
 */
using UnityEngine;

[System.Serializable]
public class GasHandler : MonoBehaviour
{
    public float time_to_blow = 20;
    private GameObject recogedor;
    private int grabbed;

    void Start()
    {

    }
    void Update()
    {
        if(grabbed == 1){
        }
    }
    void setGrabbed(GameObject recoge_by)
    {
        grabbed = 1;
        recogedor = recoge_by;
    }
}
