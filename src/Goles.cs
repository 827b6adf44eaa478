using UnityEngine;

[System.Serializable]
public class Goles : MonoBehaviour
{

    public int gol_rival = 0;
    public int gol_amigo = 0;

    // Random para el porcentaje de gol!
    

    public int buf_rival = 0;
    public int buf_amigo = 0;
    
    void Start()
    {

    }
    void Update()
    {
        // Random.value is in 0..1, so each side scores in about one frame in 2000: a 90-minute
        // match (5400 frames) ends near 3-3.
        float probabilidad_de_gol = Random.value;
       
        if (probabilidad_de_gol >= 0.9995f)
        {
            gol_rival++;
            buf_rival = 1;
        }
        else if (probabilidad_de_gol < 0.0005f)
        {
            gol_amigo++;
            buf_amigo = 1;
        }

        // Needs a GUIText on this object or a child; rival goals come first, e.g. "3-27".
        gameObject.GetComponentInChildren(typeof (GUIText)).guiText.text = gol_rival.ToString() + "-" + gol_amigo.ToString() ;

    }
}
