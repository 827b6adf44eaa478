/*
 * Component with empty Start and Update, so it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class PosteLuz : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
    }
}
