using UnityEngine;

public class DragAndDrop : MonoBehaviour {

	public Rect rectBounder = new Rect();					//Toma la configuracion de las rectas de incialización del instructivo
	public Rect rectTarget = new Rect();					//Toma la configuracion de las rectas de incialización del target del instructivo
	public TypeDrag type;									//Los nombres de los localizadores del instructivo
	public UISprite bounder;
	public UISprite bounderBG;
	public Camera activeCamera;								//Toma la camera activa
	public WCInteraction wc;								//Toma el acceso a la letrina

	private Touch finger;									//Toma el input de todos los dedos para arrastrar
	private Vector3 fingerPosition;							//El dedo que arrastra
	private bool following;									//Esta arrastrando
	private Vector2 bounceStartPosition;					//Toma la posición inicial del target
	private Vector3 followPosition;							//Sigue el input del toque en pantalla
	private Vector3 bounderSpriteStartPosition;				//Toma la posición inicial del gráfico bounder de arrastre
	private Vector3 bounderBGSpriteStartPosition;			//Toma la posición inicial del gráfico fondo de bounder de arrastre
	
	//Recorre las configuraciones de los gráficos y posiciones del target para el instructivo
	void Start () {
		// Stored in GUI coordinates with the origin at the top-left, which matches the flipped
		// touch y below.
		bounceStartPosition = new Vector2(Screen.width *0.77f, Screen.height * 0.03f);//Queda alineado al botón de disparar
		rectBounder = new Rect(bounceStartPosition.x,bounceStartPosition.y,Screen.width *0.1f,Screen.height *0.2f);//Localiza el bote
		rectTarget = new Rect(Screen.width *0.85f, Screen.height * 0.6f,Screen.width *0.15f,Screen.height *0.32f);//Configura las correspondencias del target con la letrina real
		bounderSpriteStartPosition = bounder.transform.localPosition;//Toma la configuración de la posición inicial
		bounderBGSpriteStartPosition = bounderBG.transform.localPosition;//Toma la configuración de la posición inicial
	}
	
	//Revisa que este tomando una sola entrada del teléfono, evalua el comportamiento de los arrastres
	void Update () {
		// Only a single touch is handled; a second finger freezes the drag until one finger is
		// left.
		if(Input.touchCount == 1){								//Si toma una entrada
			finger = Input.GetTouch(0);							//Define una sola entrada de teléfono
			switch(finger.phase){								//Por cada uno de los toques
				case TouchPhase.Began:							//Si es nuevo contador de toque	
					fingerPosition = finger.position;			//Toma la posición del toque
					// Touch y starts at the bottom of the screen, so it is flipped before testing
					// the GUI-space rects.
					fingerPosition.y = Screen.height - fingerPosition.y;//Invierte sus coordenadas en x e y segun la cámara gui del instructivo
					if(rectBounder.Contains(fingerPosition))	//Si el toque esta en el rectangulo buffer 
					{
						following = true;						//Entonces empieza a arrastrar
					}
					break;
				case TouchPhase.Moved:							//Si ya se ha contado el toque inicial y sigue en movimiento
				case TouchPhase.Stationary:						//Si deja de moverse el dedo
					if(following){								//Y esta arrastrando
						fingerPosition = finger.position;		//Toma los toques en pantalla del dedo
						fingerPosition.y = Screen.height - fingerPosition.y;//Mantiene alineado el eje y
						rectBounder = new Rect(fingerPosition.x, fingerPosition.y, Screen.width *0.1f, Screen.height *0.2f);//Cambia la posición de la rectangulo de arrastre
						// Uses the raw, unflipped touch, because ScreenToWorldPoint expects a
						// bottom-left origin. The depth is 9 units from the camera.
						followPosition = activeCamera.ScreenToWorldPoint(new Vector3(finger.position.x,finger.position.y,9));//Toma la posición del toque 
						bounder.transform.position = followPosition;//La registra
						bounderBG.transform.position = followPosition;//La registra
					}
					break;
				case TouchPhase.Canceled:						//Si el sistema cancela el toque, termina como si se levantara
				case TouchPhase.Ended:							//Si se termina el toque
					if(following){								//y es el arrastre de última tecla presionada
						rectBounder = new Rect(bounceStartPosition.x,bounceStartPosition.y,Screen.width *0.1f,Screen.height *0.2f);//Retorna el arrastre a su posición original
						bounder.transform.localPosition = bounderSpriteStartPosition;//Retorna la imagen del bounder a su posición origina
						bounderBG.transform.localPosition = bounderBGSpriteStartPosition;//Retorna la imagen del fondo del bounder a su posición original
						// Tests the last flipped position taken during Moved or Stationary, not
						// the position at the moment the finger lifts.
						if(rectTarget.Contains(fingerPosition)){//Si la última pulsación fue en el target
							wc.UseLatrine();					//Usa la letrina
						}
					}
					following = false;							//Deja de tomar como último toque el de arrastre
					break;
				}
		}else if(Input.touchCount == 0 && following){			//Si los dedos se levantaron juntos sin terminar el arrastre
			rectBounder = new Rect(bounceStartPosition.x,bounceStartPosition.y,Screen.width *0.1f,Screen.height *0.2f);//Retorna el arrastre a su posición original
			bounder.transform.localPosition = bounderSpriteStartPosition;//Retorna la imagen del bounder a su posición original
			bounderBG.transform.localPosition = bounderBGSpriteStartPosition;//Retorna la imagen del fondo del bounder a su posición original
			following = false;									//Deja de arrastrar
		}
	}

	//Si el uso de instructivo para gamepad esta preparado, se usar el codigo de funcionalidad para gamepad
	//y lo envía hacia el controlador de letrina
	public void UseLatrineFromGamePad(){
		wc.UseLatrine();
	}
}
