/*
 * Blinks the sprite alpha between 1 and 0 at 2 per second, playing a warning sound at full volume
 * each time a fade-out finishes, then destroys itself.
 */
using UnityEngine;

public class NewTargetMessage : MonoBehaviour {

	public Vector3 pos;

	private int count = 0;
	private Color newColor;
	private bool fading = false;
	private float speed = 2f;

	private GameObject newSound;

	// Use this for initialization
	void Start () {
	
		newColor = new Color(1f, 1f, 1f, 1f);
		transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Five fades run out, in, out, in, out, so the warning sounds three times before the
		// object is destroyed.
		if( count < 5)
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

					string cuvant = "Audio/warningSound";
					newSound =  Instantiate(Resources.Load(cuvant)) as GameObject;
					// Volume is raised to 1 before PlaySound is called.
					newSound.GetComponent<InGameSounds>().volumeValue = 1f;
					newSound.GetComponent<InGameSounds>().PlaySound();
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
}
