/*
 * Handles a two-option player select screen: horizontal input toggles between the p1 and p2 GUI
 * textures, tints the chosen one cyan, stores the choice in PlayerPrefs, and Return loads the
 * street stage.
 */
using System;
using UnityEngine;

[Serializable]
public class selectPlayer : MonoBehaviour
{
	public GameObject p1_gui;
	
	public GameObject p2_gui;
	
	public int selected;
	
	public Color base_color;
	
	private bool axis_held;
	
	public virtual void Start()
	{
		// Taken from p1 at start and used to reset whichever texture loses the highlight.
		base_color = ((GUITexture)p1_gui.GetComponent(typeof(GUITexture))).color;
		// No texture is tinted and "pj" is not written here until the first horizontal press.
		selected = 1;
	}

	public virtual void Update()
	{
		// Swaps once when the axis is pressed, not again while it is held.
		if (Input.GetAxis("Horizontal") != 0f && !axis_held)
		{
			if (selected == 1)
			{
				selected = 2;
				p2_gui.guiTexture.color = Color.cyan;
				p1_gui.guiTexture.color = base_color;
				// The "pj" key holds 1 or 2, read back by whatever later uses PlayerPrefs.
				PlayerPrefs.SetInt("pj", 2);
			}
			else
			{
				selected = 1;
				p1_gui.guiTexture.color = Color.cyan;
				p2_gui.guiTexture.color = base_color;
				PlayerPrefs.SetInt("pj", 1);
			}
		}
		// Updated after the swap check so the next frame sees whether the axis was already held.
		axis_held = Input.GetAxis("Horizontal") != 0f;
		if (Input.GetKeyDown(KeyCode.Return))
		{
			Application.LoadLevel("Stage01_Calle");
		}
	}

	public virtual void Main()
	{
	}
}
