using UnityEngine;

[AddComponentMenu("Sample Studio/Tools/WaterMark Logo")]
[ExecuteInEditMode]
public class WaterMarkLogo : MonoBehaviour 
{
	[HideInInspector]
	public Texture2D logo;
	public LogoPosition position;
	public bool autoShow = true;

	[HideInInspector]
	public Vector2 offset;

	[HideInInspector]
	public Color tintColor = Color.white;

	[HideInInspector]
	public float normalizedLogoScale = 0.05f;
	[Range(0f,5f)]
	public float fadeInTime = 0.5f;
	
	private bool show;
	private float timer;
	private Rect logoRect;
	private bool fadeOut;
	// Use this for initialization
	void Start () 
	{
		show = autoShow;
	}
	
	/// <summary>
	/// Alpha fades from 0 to the tint alpha over fadeInTime; fade-out runs the other way and then
	/// hides the logo.
	/// </summary>
	void OnGUI()
	{
		GUI.depth = 1;
		if(show){
			if(Application.isPlaying){
				if(!fadeOut){
					// While the Lerp factor is at or above 1, alpha stays at the tint alpha.
					GUI.color = Color.Lerp(new Color(tintColor.r,tintColor.g,tintColor.b,0), new Color(tintColor.r,tintColor.g,tintColor.b,tintColor.a), (Time.time-timer)/fadeInTime);
				}else{
					GUI.color = Color.Lerp( new Color(tintColor.r,tintColor.g,tintColor.b,tintColor.a), new Color(tintColor.r,tintColor.g,tintColor.b,0), (Time.time-timer)/fadeInTime);
					if(Time.time - timer >= fadeInTime){
						fadeOut = false;
						show = false;
					}
				}
			}else{
				// In the editor the tint is drawn without fading.
				GUI.color = tintColor;
			}
			
			if(logo != null){
				AdjustLogo();
				GUI.DrawTexture(logoRect, logo);
			}
		}
	}

	/// <summary>
	/// Show the logo with fadeIn
	/// </summary>
	public void ShowWaterMark(){
		// Drops any fade-out and resets the timer so the fade in starts now.
		show = true;
		fadeOut = false;
		timer = Time.time;
	}

	/// <summary>
	/// Hide the logo with fadeOut
	/// </summary>
	public void HideWaterMark(){
		fadeOut = true;
		timer = Time.time;
	}

	/// <summary>
	/// Change Logo position.
	/// </summary>
	public void ChangePosition(LogoPosition newPosition){
		position = newPosition;
	}

	/// <summary>
	/// Change Logo size
	/// </summary>
	/// <param name="newScale">logo height scale normalized to screen width(from 0 to 1)</param>
	public void ChangeScale(float newScale){
		// Clamped to 0 to 1 of screen width.
		normalizedLogoScale = Mathf.Clamp (newScale, 0f, 1f);
		if(logo != null){
			AdjustLogo();
		}
	}

	/// <summary>
	/// Change Logo shown
	/// </summary>
	public void ChangeLogo(Texture2D newLogo){
		logo = newLogo;
	}

	// set logoRect acording to config
	private void AdjustLogo(){
		// Width is a fraction of screen width and height keeps the texture aspect; e.g. 0.05 of
		// 1280 gives 64 wide, and a 200x100 logo gives 32 high.
		float scale = (normalizedLogoScale * Screen.width);
		float logoHeight = logo.height * scale / logo.width;
		switch (position) {
		case LogoPosition.LEFT_BOTTOM:
			// Offsets in both axes are scaled by screen width, not height.
			logoRect = new Rect(offset.x * Screen.width, Screen.height - logoHeight - offset.y * Screen.width, scale, logoHeight);
		break;
		case LogoPosition.LEFT_TOP:
			logoRect = new Rect(offset.x * Screen.width, offset.y * Screen.width, scale, logoHeight);
		break;
		case LogoPosition.RIGHT_BOTTOM:
			logoRect = new Rect(Screen.width - scale - offset.x * Screen.width, Screen.height - logoHeight - offset.y * Screen.width, scale, logoHeight);
		break;
		case LogoPosition.RIGHT_TOP:
			logoRect = new Rect( Screen.width - scale -offset.x * Screen.width, offset.y * Screen.width, scale, logoHeight);
		break;
		case LogoPosition.CENTER:
			// CENTER ignores offset.
			logoRect = new Rect( Screen.width * 0.5f - scale*0.5f, Screen.height * 0.5f - logoHeight*0.5f, scale, logoHeight);
		break;
		default:
			break;
		}
	}
}
