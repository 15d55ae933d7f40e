using System;

public class SparksScript : UnityEngine.MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Removes the sparks object once its emitter stops emitting.
        if (transform.GetComponent<UnityEngine.ParticleEmitter>().emit == false)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
	}
}
