/*
 * Drives the attached Animator from input each physics step: a held key sets one action bool, and
 * releasing all of them clears every bool and feeds horizontal speed.
 */
using System;
using UnityEngine;

[Serializable]
public class feed_animator : MonoBehaviour
{
	public Animator ani;
	
	public virtual void Start()
	{
		ani = (Animator)GetComponent(typeof(Animator));
	}

	public virtual void FixedUpdate()
	{
		// The else-if order sets priority: only the first held input is set, and the others keep
		// their previous value until nothing is held.
		if (Input.GetKey(KeyCode.U))
		{
			ani.SetBool("right_punch", true);
		}
		else if (Input.GetKey(KeyCode.J))
		{
			ani.SetBool("right_kick", true);
		}
		else if (Input.GetButton("Jump"))
		{
			ani.SetBool("jumpin", true);
		}
		else if (Input.GetKey(KeyCode.Y))
		{
			ani.SetBool("blokin", true);
		}
		else
		{
			ani.SetBool("right_punch", false);
			ani.SetBool("right_kick", false);
			ani.SetBool("jumpin", false);
			ani.SetBool("blokin", false);
			// Speed is updated only while no action input is held.
			ani.SetFloat("velocidad_mov", Mathf.Abs(Input.GetAxis("Horizontal")));
		}
	}

	public virtual void Main()
	{
	}
}
