using UnityEngine;

public class HUDFPS : MonoBehaviour {
	public float updateInterval=0.5f;
	private float accum;
	private int frames;
	private float timeleft;
	public static float fps=0;
	public static float averageFPS;
	public static string displayFPS;
	// Use this for initialization
	void Start () {
		timeleft=updateInterval;
	}
	
	// Update is called once per frame
	void Update () {
		timeleft-=Time.deltaTime;
		// deltaTime is scaled, so timeScale/deltaTime gives real frames per second. For example,
		// timeScale 1 and deltaTime 0.02 gives 50. A paused frame (timeScale 0) has no time to measure.
		if(Time.deltaTime>0){
			accum+=Time.timeScale/Time.deltaTime;
			frames++;
		}
		if(timeleft<=0.0){
			fps=accum/frames;
			displayFPS=string.Format("{0:F2} FPS",fps);
			// Each new sample counts for half, so older samples fade out by halves.
			averageFPS=(averageFPS+fps)/2;
			timeleft=updateInterval;
			accum=0;
			frames=0;
		}
	}
}
