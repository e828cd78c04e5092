/*
 * Controls a top-down player whose state flags are shared through static fields. Each physics step
 * it reads the flags that the SatanusPapa, SlimeScript and Jablko triggers set. On a death or a
 * space press it restarts the scene, and on a win or a return press it loads the next build index.
 * Otherwise it pushes the body along the input axes. OnGUI draws a ten-second countdown and
 * reloads the scene when it runs out, and AudioScript plays its music only while smiercpr is still
 * zero.
 */
using UnityEngine;

public class Player123 : MonoBehaviour {
	/// <summary>
	/// This is the build index the next win loads; it is static, so it keeps counting across scene
	/// loads.
	/// </summary>
	public static int level = 1;
	public static int smiercpr = 0;
	public Transform target ;	
	private Rigidbody2D rb2d;
	private Animator anim;
	private static bool czyspowol = false;
	public int spowolnienie = 30;
	/// <summary>
	/// This is an instance field, so a reloaded scene starts a fresh ten-second countdown.
	/// </summary>
	private float timeRemaining     = 10f;
	private static bool smierc = false;
	private static bool wygraning = false;
	public float speed = 50f;
	public float jumpPower = 150f;
	public float maxSpeed = 300f;
	public float tilt;
	public int maxHelth = 5;
	public int curHelth;
	private GUIStyle guiStyle = new GUIStyle();
	void Start () {rb2d = gameObject.GetComponent<Rigidbody2D>();
		anim = gameObject.GetComponent<Animator>();
		curHelth = maxHelth;
	}
	void Update () {timeRemaining -= Time.deltaTime;
		anim.SetFloat("Speed", Mathf.Abs (rb2d.velocity.x));
		anim.SetFloat("Gravi", Mathf.Abs (rb2d.velocity.y));
		// Negative horizontal input keeps the default scale and positive input mirrors it on x;
		// releasing space or pressing down restores the default.
		if (Input.GetAxis ("Horizontal") < -0.1f) { // flip         scaled
			transform.localScale = new Vector3 (1f, 1f, 1f);

		} else if (Input.GetAxis ("Horizontal") > 0.1f) {
			transform.localScale = new Vector3 (-1f, 1f, 1f);

		} else if (Input.GetKeyUp ("space")) {
			transform.localScale = new Vector3 (1f, 1f, 1f);

		} else if (Input.GetAxis ("Vertical") < -0.1f) {
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}


	}

	void FixedUpdate () {
		// Sets global 2D gravity to zero on every step, so the body moves only through the forces
		// added below.
		Physics2D.gravity = Vector2.zero;
		czyspowol = SlimeScript.spowolnienie;
		smierc =SatanusPapa.kurwaripinpis;
		wygraning = Jablko.jabluszko;
		// The shared flags are cleared afterwards, so the restarted scene does not begin already
		// dead or slowed.
		if (smierc || Input.GetKeyDown ("space")) {
			smiercpr += 1;
			smierc = Reload ();
			smierc = false;
			SatanusPapa.kurwaripinpis = false;
			SlimeScript.spowolnienie = false;
			czyspowol = false;

		}		if (wygraning || Input.GetKeyDown ("return") || Input.GetKeyDown(KeyCode.JoystickButton16)) {
			// Wygrana loads scene level and then increments it, so with level 1 the first win
			// loads build index 1 and the next win loads index 2.
			wygraning = Wygrana ();
			wygraning = false;
			smierc = false;
			Jablko.jabluszko = false;
			SatanusPapa.kurwaripinpis = false;
			SlimeScript.spowolnienie = false;
			czyspowol = false;

		}
		float h = Input.GetAxis ("Horizontal");  //pozioma
		float v = Input.GetAxis ("Vertical");  //pionowa

		rb2d.velocity = new Vector3 (0, 0, 0);

		if (h!=0 && v==0)
		{
			if (czyspowol) {
				// With speed 50 and full input h = 1 the force is 500, or 500 / 30 ≈ 16.7 while a
				// slime slows the player.
				rb2d.AddForce (Vector2.right * speed * h * 10 / spowolnienie); }
			else { rb2d.AddForce (Vector2.right * speed * h * 10 ); }
			// Faces 90 degrees for rightward input and 270 degrees for leftward input; with speed
			// 50, any h above 0.002 counts as rightward.
			if (speed * h > 0.1f) {
				transform.rotation = Quaternion.AngleAxis (90f, Vector3.forward);
			} else {
				transform.rotation = Quaternion.AngleAxis (270f, Vector3.forward);
			}
		}
		else if (v!=0 && h==0)
		{   if (czyspowol) {
				rb2d.AddForce (Vector2.up * speed * v * 10 / spowolnienie); }
			else { rb2d.AddForce (Vector2.up * speed * v * 10 ); }
		
			if (speed * v > 0.1f) {
				transform.rotation = Quaternion.AngleAxis (180f, Vector3.forward);
			} else {
				transform.rotation = Quaternion.AngleAxis (0f, Vector3.forward);
			}
		}
		else if (h>0.1 && v<-0.1 )  //dol prawo
		{ 	if (czyspowol) {
				// The diagonal branches need both axes beyond 0.1 in size, so input such as h =
				// 0.05, v = 0.5 matches none of them and falls through to the rotation freeze.
				rb2d.AddForce (Vector2.up * speed * v * 10 / spowolnienie);}
			else { rb2d.AddForce (Vector2.up * speed * v * 10 ); }
			if (czyspowol) {
				rb2d.AddForce (Vector2.right * speed * h * 10 / spowolnienie); }
			else { rb2d.AddForce (Vector2.right * speed * h * 10); }
			transform.rotation = Quaternion.AngleAxis (45f, Vector3.forward);
		}
		else if (h>0.1 && v>0.1 )  //gora prawo
		{ 	if (czyspowol) {
				rb2d.AddForce (Vector2.up * speed * v * 10 / spowolnienie);}
			else { rb2d.AddForce (Vector2.up * speed * v * 10 ); }
			if (czyspowol) {
				rb2d.AddForce (Vector2.right * speed * h * 10 / spowolnienie);  }
			else { rb2d.AddForce (Vector2.right * speed * h * 10) ; }
			transform.rotation = Quaternion.AngleAxis (130f, Vector3.forward);
		}

		else if (h<-0.1 && v<-0.1 )  //dol lewo
		{ 	if (czyspowol) {
				rb2d.AddForce (Vector2.up * speed * v * 10 / spowolnienie); }
			else { rb2d.AddForce (Vector2.up * speed * v * 10) ; }
			if (czyspowol) {
				rb2d.AddForce (Vector2.right * speed * h * 10 / spowolnienie) ; }
			else { rb2d.AddForce (Vector2.right * speed * h * 10) ; }
			transform.rotation = Quaternion.AngleAxis (-45f, Vector3.forward);
		}
		else if (h<-0.1 && v>0.1 )  //gora lewo
		{ 	if (czyspowol) {
				rb2d.AddForce (Vector2.up * speed * v * 10 / spowolnienie); }
			else { rb2d.AddForce (Vector2.up * speed * v * 10) ; }
			if (czyspowol) {
				rb2d.AddForce (Vector2.right * speed * h * 10 / spowolnienie); }
			else { rb2d.AddForce (Vector2.right * speed * h * 10) ; }
			transform.rotation = Quaternion.AngleAxis (-135f, Vector3.forward);
		} else { rb2d.freezeRotation = true; }
		rb2d.velocity = new Vector3 (0, 0, 0);
		if (rb2d.velocity.x > maxSpeed) {
			rb2d.velocity = new Vector2 (maxSpeed, rb2d.velocity.y);
		} else if (rb2d.velocity.x < -maxSpeed) {
			rb2d.velocity = new Vector2 (-maxSpeed, rb2d.velocity.y);
		} else if (rb2d.velocity.y > maxSpeed) {
			rb2d.velocity = new Vector2 (maxSpeed, rb2d.velocity.x);
		} else if (rb2d.velocity.y < -maxSpeed) {
			rb2d.velocity = new Vector2 (-maxSpeed, rb2d.velocity.x);
		}
		rb2d.velocity = new Vector3 (0, 0, 0);

	}

	/// <summary>
	/// Returns false so the caller can clear its win flag; smiercpr is increased here on top of the
	/// caller's increase.
	/// </summary>
	bool Wygrana() {
		smiercpr += 1;
		Application.LoadLevel (level);
		level += 1;
		return false;
	}
	bool Reload()
	{smiercpr += 1;
		// Reloads the active scene by its build index in Single mode, which replaces every loaded
		// scene.
		int scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene, UnityEngine.SceneManagement.LoadSceneMode.Single);
		return false;

	}
	void OnGUI () {
		guiStyle.fontSize = 50; 
		if (timeRemaining > 0) {
			GUI.Label(new Rect(900, -10, 300, 200), "" + timeRemaining,guiStyle);
		} else {
			GUI.Label(new Rect(100, 100, 100, 100), "Koniec!");
			// Once the timer reaches zero, the scene restarts and the death and slow flags are
			// cleared, just as after a death.
			Reload ();
			smierc = false;
			SatanusPapa.kurwaripinpis = false;
			SlimeScript.spowolnienie = false;
			czyspowol = false;

		} 
	}
}
