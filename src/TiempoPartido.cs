/*
 * Runs a match clock that adds game seconds every frame, rolls them into minutes, shows
 * "minutes:seconds" in a child GUIText, and loads the YouWin scene once minutes reach 90.
 */
using System;
using UnityEngine;

[Serializable]
public class TiempoPartido : MonoBehaviour
{
	public float aceleracion;
	
	public int minutos;
	
	public int segundos;
	
	public int segundos_totales;
	
	public TiempoPartido()
	{
		aceleracion = 1f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (minutos >= 90)
		{
			Application.LoadLevel("YouWin");
		}
		// For a frame shorter than one second, CeilToInt gives 1, so the frame adds aceleracion,
		// truncated: segundos 10 with aceleracion 1.5 becomes 11.
		segundos = (int)(segundos + aceleracion * Mathf.CeilToInt(Time.deltaTime));
		if (segundos >= 60)
		{
			segundos = 0;
			minutos++;
		}
		Debug.Log(gameObject.GetComponentInChildren(typeof(GUIText)));
		gameObject.GetComponentInChildren(typeof(GUIText)).guiText.text = minutos.ToString() + ":" + segundos.ToString();
	}

	public virtual void Main()
	{
	}
}
