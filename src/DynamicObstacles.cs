/*
 * Fires obstacles from two generator points on either side of this object at random intervals with
 * a set chance. When the player is hit, it draws decal textures over the GUI that then fade out.
 * StartObstacleManager loads the level's timing, chance and penalty from config and enables
 * emission. Update rolls the shot timer and calls fire, and hitCochi fills the decal arrays that
 * OnGUI draws until their fade ends. The latrine and stop methods only toggle the emission flag
 * that fire checks.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DynamicObstacles : MonoBehaviour {

	#region variables

	#region hide in inspector variables
	public bool enableEmision;
	/// <summary>
	/// StartObstacleManager indexes this by GlobalSettings.levelSelected, so that value must stay
	/// within 0 to 5.
	/// </summary>
	[HideInInspector] public ObstacleManagerConfiguration[] config = new ObstacleManagerConfiguration [6]; 
	[HideInInspector] public float minShootTime;
	[HideInInspector] public float maxShootTime = 10.0f;
	[HideInInspector] public float pointsToSubstract;
	[HideInInspector] public float probabilty = 0.8f;
	#endregion

	#region public variables
	public GameObject[] obstacles;
	public Vector3 obstacleOrientation;
	public bool drawGizmos = true;
	public float distanceBetweenGenerators;
	public float heightGenerators;
	[Range(0.0f , 10.0f)] public float obstacleScale = 1.0f;
	[Range(10.0f,15.0f)] public float minForce = 10.0f;
	[Range(15.0f,20.0f)] public float maxForce = 12.0f;
	public Texture2D[] decalsInCamera;
	[Range(0.0f,1.0f)] public float decalDelayGradient = 0.5f;
	[Range(0 , 10)] public int minDecalsInScreen;
	[Range(0 , 30)] public int maxDecalsInScreen;
	[Range(0 , 300.0f)] public float minDecalsSize;
	[Range(0 , 500.0f)] public float maxDecalsSize;
	[Range(0 , 5.0f)] public float decalDuration;
	[Range(0 , 5.0f)] public float cochiDizzyDuration = 1.0f;
	#endregion

	#region private variables
	private GameObject obstaclePrefab;
	private Color decalColor;
	private float decalTimer;
	private Transform cochi;
	private Vector2 screenSize;
	private bool enableDecals;
	private Rect [] decals;
	private Texture2D[] decalTex;
	private float shootTimer;
	private float shootTime;
	#endregion

	#endregion

	#region monobehaviour
	void Start()
	{
		cochi = GameObject.FindGameObjectWithTag("Player").transform;
		// Picks the virtual resolution that OnGUI scales from and hitCochi places decals in. A
		// width that is a whole multiple of the height maps to 720x720, a height of exactly 720
		// maps to 1280x720, and anything else, e.g. 1920x1080, maps to 1280x768.
		if (Screen.width % Screen.height == 0)
		{
			screenSize = new Vector2 (720, 720);
		}
		else if (Screen.height == 720)
		{
			screenSize = new Vector2 (1280, 720);
		}
		else
		{
			screenSize = new Vector2 (1280, 768);
		}
		shootTime = Random.Range(minShootTime , maxShootTime);
	}

	void Update()
	{
		if (drawGizmos)
		{
			drawGizmosInEditor ();
		}

		// Every interval rolls a new one and restarts the timer whether or not a shot fires. Shots
		// that fall due while emission is off are still used up, because fire then returns without
		// spawning.
		if (Time.time - shootTimer >= shootTime )
		{
			shootTime = Random.Range(minShootTime , maxShootTime);

			if( Random.Range(0.0f , 1.0f ) <= probabilty )
			{
				fire ();
			}
			shootTimer = Time.time;
		}
	}

	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / screenSize.x, Screen.height / screenSize.y, 1));
		if (enableDecals)
		{

			// Color.Lerp clamps its factor, so alpha stays full until the factor passes 0 and
			// reaches zero at 1. With decalDuration 2.5 and decalDelayGradient 0.5, the factor is
			// elapsed/2 - 0.5: full until 1 s and gone at 3 s, which is when the check below stops
			// drawing.
			GUI.color = Color.Lerp (new Color(decalColor.r , decalColor.g , decalColor.b , 1.0f) , new Color (decalColor.r , decalColor.g, decalColor.b , 0.0f) , (((Time.time - decalTimer) / (decalDuration - decalDelayGradient)) - decalDelayGradient));
			for (int i = 0; i < decals.Length ; i++) 
			{
				GUI.DrawTexture (decals [i] , decalTex [i]);
			}

			if (Time.time - decalTimer > decalDuration + decalDelayGradient)
			{
				enableDecals = false;
			}
		}
	}
	#endregion

	#region Auxiliar method
	private void drawGizmosInEditor()
	{
		drawAxis(this.transform.position + (Vector3.right * distanceBetweenGenerators * 0.5f) + (Vector3.up * heightGenerators));
		drawAxis(this.transform.position - (Vector3.right * distanceBetweenGenerators * 0.5f) + (Vector3.up * heightGenerators));
	}

	private void drawAxis(Vector3 point)
	{
		Debug.DrawLine (point + (Vector3.up * 0.5f), point - (Vector3.up * 0.5f), Color.green);
		Debug.DrawLine (point + (Vector3.right * 0.5f), point - (Vector3.right * 0.5f), Color.red);
		Debug.DrawLine (point + (Vector3.forward * 0.5f), point - (Vector3.forward * 0.5f), Color.blue);
	}
	#endregion

	private void fire()
	{
		if (enableEmision)
		{
			float generatorRandomizer = Random.Range(0.0f , 1.0f);

			//getting the prefab to shoot
			obstaclePrefab = obstacles[Random.Range(0 , obstacles.Length)];

			Vector3 startPoint;

			// Below 0.5 the right-hand generator is used, and the same value sets the velocity
			// below, so each obstacle travels toward the other side.
			if (generatorRandomizer < 0.5f)
			{
				startPoint = this.transform.position +  (Vector3.right * distanceBetweenGenerators * 0.5f) + (Vector3.up * heightGenerators);
			}
			else
			{
				startPoint = this.transform.position -  (Vector3.right * distanceBetweenGenerators * 0.5f) + (Vector3.up * heightGenerators);
			}

			GameObject obstacle = Instantiate(obstaclePrefab , startPoint , Quaternion.Euler(obstacleOrientation)) as GameObject;

			obstacle.transform.localScale = Vector3.one * obstacleScale;

			DynamicObstacle dynamicObstacle = obstacle.GetComponent<DynamicObstacle>();
			dynamicObstacle.manager = this.gameObject;
			// Half the generator spacing plus one unit; with spacing 20 this is 11.
			dynamicObstacle.distanceBetweenManagerAndGenerators = (distanceBetweenGenerators * 0.5f) + 1;

			if (generatorRandomizer < 0.5f)
			{
				obstacle.rigidbody.velocity = (-Vector3.right) * Random.Range(minForce , maxForce);
				obstacle.rigidbody.AddTorque(Vector3.forward * 30);

			}
			else
			{
				obstacle.rigidbody.velocity = (Vector3.right) * Random.Range(minForce , maxForce);
				obstacle.rigidbody.AddTorque(-Vector3.forward * 30);
			}
		}
	}

	public void hitCochi(Color col)
	{

		decalColor = col;

		// The int form of Random.Range excludes its upper bound, so the count runs from
		// minDecalsInScreen to maxDecalsInScreen - 1. When the two are equal, the count is
		// minDecalsInScreen.
		decals = new Rect[Random.Range(minDecalsInScreen , maxDecalsInScreen)];
		decalTex = new Texture2D[decals.Length];

		for (int i = 0; i < decals.Length; i++) 
		{
			float decalSize = Random.Range(minDecalsSize , maxDecalsSize);
			// Rects are placed in the virtual screenSize space that OnGUI scales to the screen.
			decals [i] = new Rect (Random.Range(0.0f , screenSize.x - decalSize) , Random.Range(0.0f , screenSize.y - decalSize) , decalSize , decalSize);

			decalTex[i] = decalsInCamera[Random.Range(0 , decalsInCamera.Length)];
		}

		// Resetting decalTimer restarts the fade, so a new hit while decals are showing replaces
		// them with the new set.
		cochi.SendMessage ("Dizzy" , (pointsToSubstract) , SendMessageOptions.DontRequireReceiver);
		decalTimer = Time.time;
		enableDecals = true;
	}

	public void EnterLatrine()
	{
		enableEmision = false;
	}

	public void ExitLatrine()
	{
		enableEmision = true;
	}

	#region methods accesed by managers

	/// <summary>
	/// shootTime is not re-rolled here, so the first shot waits for the interval already drawn in
	/// Start or after the last shot. Resetting shootTimer makes that interval count from now.
	/// </summary>
	public void StartObstacleManager()
	{
		minShootTime 			= config[GlobalSettings.levelSelected].minShootTime;
		maxShootTime 			= config[GlobalSettings.levelSelected].maxShootTime;
		probabilty				= config[GlobalSettings.levelSelected].probability;
		pointsToSubstract 		= config[GlobalSettings.levelSelected].pointsToSubstract;
		enableEmision = true;
		
		shootTimer = Time.time;
	}

	public void StopObstacleManager()
	{
		enableEmision = false;
	}

	#endregion
}
