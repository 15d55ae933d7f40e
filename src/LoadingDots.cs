/*
 * Pulses three child dots in a staggered wave: each grows from zero to the first dot's original
 * size, snaps to it, shrinks back to zero and repeats. The second dot starts once the first passes
 * half size, and the third once the second does; after that, all three loop on their own. Each dot
 * keeps a flag that says whether it is growing or shrinking.
 */
using UnityEngine;

public class LoadingDots : MonoBehaviour {

	private GameObject dot1;
	private GameObject dot2;
	private GameObject dot3;

	/// <summary>
	/// Taken from Dot1 before all the dots are zeroed, this is the peak size for all three.
	/// </summary>
	private float initScale;

	private bool dot1Scaling = true;
	private bool dot2Scaling = true;
	private bool dot3Scaling = true;
	private float dot1NewScale;
	private float dot2NewScale;
	private float dot3NewScale;

	private bool dot2CanStart = false;
	private bool dot3CanStart = false;

	/// <summary>
	/// Scale units per second: with initScale 1 and speed1 2, a dot takes about half a second to
	/// grow and half a second to shrink.
	/// </summary>
	public float speed1 = 2f;

	// Use this for initialization
	void Start () {

		dot1 = transform.FindChild("Dot1").gameObject;
		dot2 = transform.FindChild("Dot2").gameObject;
		dot3 = transform.FindChild("Dot3").gameObject;

		initScale = dot1.transform.localScale.x;

		dot1.transform.localScale = new Vector3(0, 0, 0);
		dot2.transform.localScale = new Vector3(0, 0, 0);
		dot3.transform.localScale = new Vector3(0, 0, 0);
	}

	// Update is called once per frame
	void Update () {

		// Scales are read back from the transforms each frame, so the snapped values written below
		// carry over.
		dot1NewScale = dot1.transform.localScale.x;
		dot2NewScale = dot2.transform.localScale.x;
		dot3NewScale = dot3.transform.localScale.x;


		//part one for dot 1
		if(dot1Scaling == true)
		{
			// Grows while the next step stays below initScale; the final frame snaps to initScale
			// and switches to shrinking.
			if(dot1NewScale + Time.deltaTime * speed1 < initScale)
			{
				dot1NewScale += Time.deltaTime * speed1;
				dot1Scaling = true;

				if(dot1NewScale >= initScale / 2)
				{
					// This flag is never cleared once set, so the stagger only shapes the first
					// cycle.
					dot2CanStart = true;
				}

			}
			else
			{
				dot1NewScale = initScale;
				dot1Scaling = false;
			}
			
			dot1.transform.localScale = new Vector3(dot1NewScale, dot1NewScale, dot1NewScale);
		}
		else
		{
			// Shrinks while the next step stays above zero, then snaps to 0 and starts growing
			// again.
			if(dot1NewScale - Time.deltaTime * speed1 > 0)
			{
				dot1NewScale -= Time.deltaTime * speed1;
				dot1Scaling = false;
			}
			else
			{
				dot1NewScale = 0;
				dot1Scaling = true;
			}
			
			dot1.transform.localScale = new Vector3(dot1NewScale, dot1NewScale, dot1NewScale);
		}


		//part one for dot 2
		if(dot2CanStart == true)
		{
			if(dot2Scaling == true)
			{
				if(dot2NewScale + Time.deltaTime * speed1 < initScale)
				{
					dot2NewScale += Time.deltaTime * speed1;
					dot2Scaling = true;

					if(dot2NewScale >= initScale / 2)
					{
						dot3CanStart = true;
					}
				}
				else
				{
					dot2NewScale = initScale;
					dot2Scaling = false;
				}
				
				dot2.transform.localScale = new Vector3(dot2NewScale, dot2NewScale, dot2NewScale);
			}
			else
			{
				if(dot2NewScale - Time.deltaTime * speed1 > 0)
				{
					dot2NewScale -= Time.deltaTime * speed1;
					dot2Scaling = false;
				}
				else
				{
					dot2NewScale = 0;
					dot2Scaling = true;
				}
				
				dot2.transform.localScale = new Vector3(dot2NewScale, dot2NewScale, dot2NewScale);
			}
		}

		//part one for dot 3
		if(dot3CanStart == true)
		{
			if(dot3Scaling == true)
			{
				if(dot3NewScale + Time.deltaTime * speed1 < initScale)
				{
					dot3NewScale += Time.deltaTime * speed1;
					dot3Scaling = true;
				}
				else
				{
					dot3NewScale = initScale;
					dot3Scaling = false;
				}
				
				dot3.transform.localScale = new Vector3(dot3NewScale, dot3NewScale, dot3NewScale);
			}
			else
			{
				if(dot3NewScale - Time.deltaTime * speed1 > 0)
				{
					dot3NewScale -= Time.deltaTime * speed1;
					dot3Scaling = false;
				}
				else
				{
					dot3NewScale = 0;
					dot3Scaling = true;
				}
				
				dot3.transform.localScale = new Vector3(dot3NewScale, dot3NewScale, dot3NewScale);
			}
		}
	}
}
