/*
 * Shows one of four praise sprites picked at random, first at finishScale. Once canAnimate is set,
 * it waits about a second, then shrinks toward startScale and destroys its object.
 */
using UnityEngine;

public class AwesomeMessage : MonoBehaviour {
	
	private Sprite awesomeSprite;
	private int randomSpriteNr;
	public Vector3 pos;
	public float finishScale;
	public float startScale;
	public bool canAnimate;
	private float count;
	private float speed = 5f;
	
	// Use this for initialization
	void Start () {
		
		// The integer overload of Random.Range excludes its upper bound, so this gives 1 to 4, one
		// value per case.
		randomSpriteNr = Mathf.RoundToInt(Random.Range(1,5));
		
		switch (randomSpriteNr)
		{
		//awesome
		case 1:
			awesomeSprite = Instantiate(Resources.Load<Sprite>("InGame/awesome")) as Sprite;
			break;
		//good job
		case 2:
			awesomeSprite = Instantiate(Resources.Load<Sprite>("InGame/goodJob")) as Sprite;
			break;
		//superb
		case 3:
			awesomeSprite = Instantiate(Resources.Load<Sprite>("InGame/superb")) as Sprite;
			break;
		//excelent
		case 4:
			awesomeSprite = Instantiate(Resources.Load<Sprite>("InGame/excelent")) as Sprite;
			break;
		}
		
		transform.GetComponent<SpriteRenderer>().sprite = awesomeSprite;
		

		

		transform.localScale = new Vector3(finishScale,finishScale,finishScale);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(canAnimate)
		{
			if(count<=1f)
			{
				count+=Time.deltaTime;
			}
			
			if(count>1)
			{
				// Shrinks by speed units per second and overwrites finishScale as it goes; for
				// example, from 2 down to 0.5 at speed 5 takes about 0.3 seconds.
				if(finishScale - Time.deltaTime*speed > startScale)
				{
					finishScale -= Time.deltaTime*speed;
					transform.localScale = new Vector3(finishScale,finishScale,finishScale);
				}
				else
				{
					
					Destroy(transform.gameObject);
					
					
					transform.renderer.enabled=false;
				}
			}
		}
	}
}
