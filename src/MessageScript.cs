/*
 * Blinks the sprite by fading its alpha from 1 to 0 and back at 2 per second, counting each
 * finished fade. With hasCount set, the object is destroyed once maxCount fades are done;
 * otherwise it blinks forever.
 */
using UnityEngine;

public class MessageScript : MonoBehaviour {

	public Vector3 pos;

	private int count = 0;
	public bool hasCount = false;
	/// <summary>
	/// Counts single fades, not full blinks: 5 means out, in, out, in, out.
	/// </summary>
	public int maxCount = 5;

	private Color newColor;
	private bool fading = false;
	private float speed = 2f;

	// Use this for initialization
	void Start () {
	
		newColor = new Color(1f, 1f, 1f, 1f);
		transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(hasCount == true)
		{
			if( count < maxCount)
			{
				if(fading == false)
				{

					if(newColor.a - Time.deltaTime * speed > 0f)
					{
						newColor.a -= Time.deltaTime * speed;
						transform.GetComponent<SpriteRenderer>().color = newColor;
					}
					else
					{
						// The snapped alpha is not written to the renderer here; the first step of
						// the next fade updates it.
						count += 1;
						fading = true;
						newColor.a = 0f;
					}
				}
				else
				{
					if(newColor.a + Time.deltaTime * speed < 1f)
					{
						newColor.a += Time.deltaTime * speed;
						transform.GetComponent<SpriteRenderer>().color = newColor;
					}
					else
					{
						count += 1;
						fading = false;
						newColor.a = 1f;
					}
				}
			}
			else
			{
				Destroy(transform.gameObject);
			}
		}
		else
		{
			if(fading == false)
			{
				
				if(newColor.a - Time.deltaTime * speed > 0f)
				{
					newColor.a -= Time.deltaTime * speed;
					transform.GetComponent<SpriteRenderer>().color = newColor;
				}
				else
				{
					count += 1;
					fading = true;
					newColor.a = 0f;
				}
			}
			else
			{
				if(newColor.a + Time.deltaTime * speed < 1f)
				{
					newColor.a += Time.deltaTime * speed;
					transform.GetComponent<SpriteRenderer>().color = newColor;
				}
				else
				{
					count += 1;
					fading = false;
					newColor.a = 1f;
				}
			}
		}
	}
}
