using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the character: sideways movement, jumping, weight shown through the material's _Amount
/// value, the latrine visit, and the dizzy, puke and end-of-game states. Flags here are read by
/// other scripts through the static fields.
/// </summary>
public class CochiMovement : MonoBehaviour {

	
	public float speed;						//Velocidad de movimiento de coki en el eje x
	public float xDirection;				//Direccion de movimiento de cochi en el eje x
	public Vector2 horizontalRange;			//Rango de posiciones en el eje x en el que puede moverse
	public float speedJump;					//Velocidad de salto
	public float gravity;					//Simula la gravedad
	public float speedToLatrine;			//Velocidad de desplazamiento a la letrina
	public float timeOnLatrine;				//Tiempo que se espera dentro de la letrina
	public ParticleSystem smoke;			//Emisor de particula de humo
	public ParticleSystem puke;				//Emisor de particulas de vomito
	public ParticleSystem catchFood;		//Emisor de particulas de cuando una comida mala lo toca
	public GameObject dizzy;				//Objeto del efecto de mareado
	public Transform latrineSpawnPoint;		//Punto de aparicion de cochi y punto maximo
	public GameObject projector;			//Sombra de cochi
	/// <summary>
	/// Static, so every instance and other scripts share one value; InitGame clears it and only the
	/// dizzy and puke coroutines set it back to true here.
	/// </summary>
	public static bool isPlaying;			//El juego ha sido activado
	public static bool isActive;			//Cochi ha sido activado
	
	private Vector3 startPosition;			//Posición inicial de cochi
	private Vector3 movement;				//Cantidad de cambio en cada paso de modificación en las coordenadas
	private Vector3 auxMovement;			//Detiene el paso de cochi en la rampa
	private bool isJumpingUp;				//Define si pisó el suelo, para saltar
	private bool isJumpingDown;				//Define si cochi desciende del salto
	private float tmpSpeedJump;				//Guarda el valor de salto
	private bool goLatrine;					//Puso el plunger
	private bool usingLatrine;				//Esta usando la letrina
	private Transform latrine;				//Objeto del sanitario
	private Vector3 latrinePosition;		//Posición cercana a la letrina
	public SkinnedMeshRenderer rendererChildBody;//Renderizado del cuerpo de cochi
	public SkinnedMeshRenderer renderTail;	//Rederizado de la cola
	public SkinnedMeshRenderer renderEyes;	//Rederizado de los ojos
	public SkinnedMeshRenderer renderPupils;//Rederizado de los ojos
	public HUD hud;							//Huds de cochi
	public Texture sadTexture;				//Textura triste en al final
	private bool endedGame;					//Para de mostrar las instrucciones
	private float speedCochiAnim;			//Velocidad de la animacion de cochi
	private Vector3 tmpCorrectHeight;		//Contenedor temporal para devolver a cochi a su altura de recorrido
	private bool leftMov;					//Esta pulsando hacia la izquierda
	private bool rightMov;					//Esta pulsando hacia la derecha
	public float maxHeight =3;				//Identifica la altura máxima a la que se eleva cochi
	public float dizzyTime = 1;				//Tiempo inicial de mareo
	private float weightAmount;				//Cantidad de peso de cochi
	private int sadState;					//Estado identificador de triste
	private int pukeState;					//Estado identificador de la animacion de vomito
	private int jumpDownState;				//Estado identificador de la animacion de salto descendiendo
	private int jumpUpState;				//Estado identificador de la animacion de salto subiendo
	private int danceState;					//Estado identificador de baile en el final
	private int jumpDownIdle;				//Estado identificador de la animacion de quedarse en reposo
	private int latrineState;				//Estado identificador de la animacion de entrar en la letrina
	private int runState;					//Estado identificador de la animacion de caminar
	private int idleState;					//Estado identificador de la animacion de idle
	private Animator animator;				//Acceso a los estados de la maquina de estados
	private AnimatorStateInfo currentBaseStateInfo; // Reference to the current state of the animator, used for transition
	private Material materialCochi;				//Material de la textura de cochi
	private Shader cochiShader;					//Shader de cochi
	private Vector3 tmpPositionLatrine;			//Posición de cochi cuando desciende de saltar
	private Texture originalTexture;			//Textura original de cochi
	public static bool puking;					//La animación es de vomito
	public static bool dizzyState;				//Cochi esta mareado
	
	/// <summary>
	/// InitGame runs before the animator and the state hashes are set, so it must not touch the
	/// animator or currentBaseStateInfo.
	/// </summary>
	void Start () {
		materialCochi = rendererChildBody.material;//Obtiene el material
		originalTexture = materialCochi.mainTexture;//Guarda la textura original
		cochiShader = materialCochi.shader;			//Obtiene el shader
		startPosition = transform.position;			//Obtenemos el inicio de las posiciones
		// Throws if no object tagged WC exists, because the result is dereferenced right away.
		latrine = GameObject.FindGameObjectWithTag("WC").transform;//Obtenemos el objeto de la letrina por la etiqueta
		latrinePosition = startPosition;			//Asignamos la posición de comienzo
		// The walk target keeps the start height and depth and takes only the latrine's x, so the
		// Lerp in Update moves along the ground line.
		latrinePosition.x = latrine.position.x;		//Definimos que se alinee en el eje x con el sanitario
		InitGame();									//Inicializamos las configuraciones de cochi
		animator = GetComponent<Animator>();		//Obtenemos acceso a los control de estados de la maquina de estados
		pukeState = Animator.StringToHash("Base Layer.Puke");					//Identificamos cada estado
		jumpDownState = Animator.StringToHash("Base Layer.JumpDown");
		jumpUpState = Animator.StringToHash("Base Layer.JumpUp");
		danceState = Animator.StringToHash("Base Layer.Dance");
		jumpDownIdle = Animator.StringToHash("Base Layer.JumpDownIdle");
		latrineState = Animator.StringToHash("Base Layer.Latrine");
		idleState = Animator.StringToHash("Base Layer.Idle");
		runState = Animator.StringToHash("Base Layer.Run");
		sadState = Animator.StringToHash("Base Layer.sad");
		projector.SetActive(true);						//Muestra la sombra de cochi
		puking = false;									//Dicidimos que cochi no esta vomitando
		dizzyState = false;								//Dicidimos que cochi no esta mareado
	}
	
	//Inicializa los estados, variables y post configuraciones de cochi
	public void InitGame(){
		isJumpingUp = false;					//Define si pisó el suelo, para saltar
		isJumpingDown = false;					//Define si cochi desciende del salto
		goLatrine = false;						//Puso el plunger
		usingLatrine = false;					//Esta usando la letrina
		isPlaying = false;						//El juego ha sido desactivado
		isActive = true;						//Cochi ha sido activado
		rightMov = false;						//Dicidimos que no esta pulsando lateral derecho
		leftMov = false;						//Dicidimos que no esta pulsando lateral izquierdo
		tmpSpeedJump = 0;						//Reinicia el valor del salto
		weightAmount=0;							//Reinicia la cantidad de peso de cochi
		endedGame = false;						//El juego ha sido completado
		puking = false;							//Cochi no está vomitando
		dizzyState = false;						//Cochi no está mareado
		latrine.SendMessage("InitWC");			//Llama las inicializaciones del sanitario
		weightAmount = 0;											//Reinicia el peso de Cochi
		// The visible weight is clamped to 0..0.06 here, while AddWeight and LessWeight clamp to
		// 0..0.04, so the shader never sees a negative amount.
		materialCochi.SetFloat("_Amount", Mathf.Clamp(weightAmount,0,0.06f));	//Asigna el peso al material de cochi
		CochiFrontView();										//Rota a Cochi de Front
	}
	
	//Revisa los estados que poseen sendos identificadores, y los actualiza, toma las entradas
	//del usuario y las manda a revisar, mueve a Cochi segun los limites establecidos
	void Update () {
		// Cached for the whole frame; ChangeDirection and UseKeyboard read this cached value when
		// deciding if a jump is allowed.
		currentBaseStateInfo = animator.GetCurrentAnimatorStateInfo(0);//Obtiene el estado actual de la maquina de estados
		// Each trigger bool is cleared once its state is entered, so a transition fires one time
		// and does not loop back.
		if (currentBaseStateInfo.nameHash == pukeState)				//Si es la animacion de vomito
		{
			animator.SetBool("Puke",false);							//Termina la animacion
			isActive = true;										//Activa a cochi para poder mover	
		}
		if (currentBaseStateInfo.nameHash == jumpDownState)			//Si es la animacion de salto descendente
		{
			animator.SetBool("JumpDown",false);						//Termina la animacion
		}
		if (currentBaseStateInfo.nameHash == jumpUpState)			//Si la animacion es la de salto ascendente 
		{															
			animator.SetBool("JumpUp",false);						//Termina la animacion
		}
		// After the game ends, keeps pushing the idle-after-jump state down to the ground.
		if (currentBaseStateInfo.nameHash == jumpDownIdle && endedGame)//Si cochi finalizo y es la animacion de quedarse idle 
		{
			animator.SetBool("JumpDown",true);						//Tiene que pararse en el suelo
		}
		if (currentBaseStateInfo.nameHash == latrineState && !isPlaying)//Si esta dentro de la letrina y no está jugando
		{
			animator.SetBool("Latrine",false);						//Deja de usar la letrina
		}
		
		// The animator flags above are still cleared while the game is not running, so end and
		// latrine animations can finish.
		if (isPlaying==false)										//Si no estamos jugando 
			return;													//No hagas nada
		
		if(GlobalSettings.gamePadActivated){						//Si esta activado el control de gamepad
			UseGamePad();											//Usa las especificaciones de gamepad
		}
		animator.SetFloat("Speed", Mathf.Abs(xDirection));			//Asigna la velocidad de la animacion
		movement = Vector3.zero;									//Define una inicializacion de movimientos nulos
		// No sideways move and no turning while the puke or sad state plays. Vertical jump
		// movement is still applied.
		if (currentBaseStateInfo.nameHash != pukeState && currentBaseStateInfo.nameHash!= sadState) //Si no estamos vomitando y no estamos triste 
		{
			movement.x = speed*xDirection*Time.deltaTime;			//Definimos el desplazamiento en el eje x 
			if(xDirection>0){										//Si la direccion es positiva 
				transform.rotation = Quaternion.Euler(0,90,0);		//Vira a Cochi hacia la derecha
			}else if(xDirection<0){									//Si la direccion es negativa
				transform.rotation = Quaternion.Euler(0,-90,0);		//Vira a cochi hacia la izquierda
			}
			if(xDirection!=0){										//Si se desplaza a cualquiera de los lados
				if(!smoke.isPlaying){								//Si el humo no se esta reproduciendo
					smoke.Play();									//Reproduce el sistema de particulas de humo
				}
			}else{
				smoke.Stop();										//Detiene el humo
			}
		}
		
		if(isJumpingUp == true)										//Si cochi esta saltando 
		{
			if(!usingLatrine){										//Si no esta en la letrina hace efecto de la gravedad
				// Simple Euler integration: the height step uses the speed before gravity is taken
				// off. For example, speedJump 10, gravity 20 and a frame time of 0.02 give a first
				// step of 0.2 and a next speed of 9.6.
				movement.y += tmpSpeedJump * Time.deltaTime;		//Dezplaza la posicion en el eje y
				tmpSpeedJump -= gravity * Time.deltaTime;			//Aplica el efecto de la gravedad
			}
			// Only the y step of this frame is tested, so descent starts on the first frame the
			// jump speed goes negative.
			if(movement.y < 0){										//Si su posicion en el eje y es negativa
				isJumpingDown = true;								//Define que esta descendiendo
			}
			
			// Landing is detected once the character drops below the start height. The small
			// overshoot is snapped back further down.
			if(transform.position.y <startPosition.y &&isJumpingDown == true)//Si cochi se esta cayendo pero aun no toca el piso
			{
				isJumpingDown = false;								//Deja de decir que esta cayendo
				isJumpingUp = false;								//Deja de decir que esta saltando
				animator.SetBool("JumpUp",false);					//Acaba la animacion de salto ascendente
				animator.SetBool("JumpDown",true);					//Acaba la animacion de salto descendente
			}
		}
		
		if(transform.position.y!=startPosition.y){					//Si cochi no esta en la posicion en el eje y inicial
			smoke.Stop();											//Deja de emitir el humo
		}
		
		
		
		if(goLatrine && !usingLatrine){								//Si cochi quiere usar la letrina y no esta en ella
			// Lerp by deltaTime*speedToLatrine covers a share of the remaining distance each
			// frame, so the walk slows as it closes in. The trigger callbacks end it, not reaching
			// the exact point.
			transform.position = Vector3.Lerp (transform.position, latrinePosition,Time.deltaTime*speedToLatrine);//Caminara hacia ella
			animator.SetFloat("Speed", Mathf.Abs(0.2f) );			//Asigna la velocidad de la animacion de desplazamiento
		}
		
		if(usingLatrine){											//Si cochi esta en el sanitario
			goLatrine = false;										//Deja de querer ir
			// While on the latrine the position is pinned every frame, so jump motion and
			// Translate below cannot move it away.
			transform.position = latrineSpawnPoint.position;		//Asigna la posición de la letrina
		}
		
		// Translate runs only when the position is already inside the range. The clamp after it
		// pulls back any step that crosses an edge, so the character cannot get stuck outside.
		if (transform.position.x >= horizontalRange.x){				//Si cochi esta dentro del rango de posiciones en el eje x
			if (transform.position.x <= horizontalRange.y){			//Si cochi esta dentro del rango de posiciones en el eje x
				transform.Translate(movement,Space.World);			//Mueve a Cochi 
			}
		}

		auxMovement = transform.position;													//Queda centrado en la posicion y
		auxMovement.x = Mathf.Clamp(auxMovement.x, horizontalRange.x, horizontalRange.y);	//Queda centrado en la posicion x
		transform.position = auxMovement;													//Modifica la posicion final
		// Snaps back to ground height only when not jumping, so a landing never leaves it sunk
		// below the start height.
		if(isJumpingDown == false && isJumpingUp==false){									//Si cochi no esta saltando
			if(transform.position.y < startPosition.y){										//Si esta debajo de la posicion inicial
				tmpCorrectHeight = transform.position;										//Guarda la posicion y
				tmpCorrectHeight.y = startPosition.y;										//Simula los tiempos de caida
				transform.position = tmpCorrectHeight;										//Lo asigna nuevamente a la posicion y
			}
	  	}
		// Swipe input holds direction until its release gesture clears the matching flag; with
		// both released the move stops.
		if(leftMov==false && rightMov==false){//Si no esta pulsando nada  
			xDirection=0;					//Desactiva el movimiento lateral
		}
	}
	
	/*
	Se encarga de mover a cochi a las posiciones asignadas.
		type: identifica un gesto realizado con el sistema de swiping 
	*/
	public void ChangeDirection(GestureType type){
		if(goLatrine || usingLatrine || !isPlaying){		//Si cochi esta en la letrina no se puede mover
			return;
		}
		if(!isActive && (type == GestureType.LEFT_SWIPE || type == GestureType.RIGHT_SWIPE)){	//Si cochi esta mareado o vomitando no se desplaza
			return;
		}
		switch(type){
		case GestureType.LEFT_SWIPE:						//Si se desplaza hacia la izquierda
			xDirection = -1;								//Dice que cochi se desplaza hacia la izquierda
			// The flag keeps the move going after the finger lifts, until NON_LEFT arrives.
			leftMov = true;									//Dice que cochi se desplaza hacia la izquierda inclusive si se levante la pulsacion
			break;
		case GestureType.RIGHT_SWIPE:						//Si se desplaza hacia la derecha
			xDirection = 1;									//Dice que cochi se desplaza hacia la derecha
			rightMov = true;								//Dice que cochi se desplaza hacia la derecha inclusive si se levante la pulsacion
			break;
		case GestureType.UP_SWIPE://Si se desea saltar
			if (!isJumpingUp && !isJumpingDown && currentBaseStateInfo.nameHash!=pukeState && currentBaseStateInfo.nameHash!= sadState)//Verifica que no este saltando ni vomitando ni triste
			{
				tmpSpeedJump = speedJump;				//Asigna la velocidad del salto
				isJumpingUp = true;						//Define que salta
				animator.SetBool("JumpUp",true);		//Define que esta realizando la anination de salto ascendente
				if(GlobalSettings.sound){				//Si la opcion de sonido está activa
					SendMessage("PlayJump");			//Reproduce el sonido del salto
				}	
			}
			break;
		case GestureType.NON://Deja de pulsar
			xDirection = 0;								//No se mueve
			break;
		case GestureType.NON_LEFT:						//Deja de pulsar para la izquierda
			leftMov = false;							//Ya no seguira moviendo hacia la izquierda
			break;
		case GestureType.NON_RIGHT:						//Deja de pulsar para la derecha
			rightMov = false;							//Ya no seguira moviendo hacia la derecha
			break;
		}

	}
	
	/*
	Toma el objeto de cochi o comida que hizo colision, si es alguna comida mala lo aumenta de peso
	sino lo deja de aumentar y lo suma en los puntos, completa la secuencia del juego por medio de los mensajes
	que manda a los ayudantes de hud
	*/
	void OnCollisionEnter(Collision cochiCollision) {
		if (cochiCollision.transform.CompareTag("Good")) {												//Si impacta con comida buena
			if(usingLatrine==false && !goLatrine && isActive){											//Si no esta en la letrina ni quiere usarla y esta distinto de desactivacion
				if(PlayerProfile.showedInstructionHealthyFood==false&&!endedGame){//Si es la primera vez
					hud.PauseForInstruction(InstructionType.LIGHT_FOOD);//Muestra el tip de comida sana
					PlayerProfile.showedInstructionHealthyFood=true;	//Guarda que ya se ha mostrado
				}
				hud.LightFoodEffect();									//Muestra las particulas que se producen por adelgazar
				HUD.RestPoint();										//Disminuye la barra de estomago
				LessWeight();											//Le baja el peso a Cochi
			}
			Destroy(cochiCollision.gameObject);//destruye el objeto de comida
		}

		else if (cochiCollision.transform.CompareTag("Bad")) {											//Si es que impacta con comida mala
			// Like good food, bad food counts only off the latrine and not on the way to it, even
			// when a stun or puke recovery has set isActive again.
			if(usingLatrine==false && goLatrine==false){												//Si no esta en la letrina
				if(isActive){																			//Si cochi esta activo
					HUD.AddPoint(cochiCollision.transform.GetComponent<FoodMovement>().points);			//Contabiliza los puntos de la comida
					// The fat-food tip and the stomach tip are shown on separate hits, one per
					// collision, in that order.
					if(PlayerProfile.showedInstructionFatFood==false&&!endedGame){						//Si es la primera vez que entra en contacto con una mala
						hud.PauseForInstruction(InstructionType.WEIGHT_FOOD);							//Muestra el tip de comida mala
						PlayerProfile.showedInstructionFatFood=true;									//Guarda que ya se ha mostrado
					}else if(PlayerProfile.showedInstructionFatFood==true&&PlayerProfile.showedInstructionStomach==false&&!endedGame){//Si ya ha visto la anterior y no ha visto esta
						hud.PauseForInstruction(InstructionType.STOMACH_1);								//Muestra el tip del estomago
						PlayerProfile.showedInstructionStomach=true;									//Guarda que ya se ha mostrado
					}		
					// The tip is tied to foodID 2 in level 1 and appears once per profile.
					if (GlobalSettings.levelSelected == 1&& cochiCollision.transform.GetComponent<FoodMovement>().foodID == 2
						 &&PlayerProfile.showedInstructionBalance==false) {										//Si arroz en el nivel 1 y no se ha mostrado
						hud.PauseForInstruction(InstructionType.DIFERENT_WEIGHT);					//Muestra el tip del estomago
						PlayerProfile.showedInstructionBalance=true;								//Guarda que ya se ha mostrado
					}		
					hud.FoodEffect();																//Dispara los efectos de las particulas de comida
					AddWeight();																	//Incrementa el peso de Cochi
				}	
			}
			Destroy(cochiCollision.gameObject);														//Destruye el objeto de comida
		}
		
		else if (cochiCollision.transform.CompareTag("Plunger")) {										//Si entra en contacto con un plunger
			if(usingLatrine==false && goLatrine==false){												//Si no esta en la letrina 
				if(isActive){
					hud.GotPlunger();																	//Funciones que tiene un plunger
				}	
			}
			Destroy(cochiCollision.gameObject);															//Destruye el objeto plunger
		}
	}
	
	/*
	Confirma si cochi llegó a la letrina, la cual activa sus destellos y desactiva la capacidad de movimiento de cochi,
	le reasigna el humo y hace sonar sonidos particulares de la letrina
	*/
	void OnTriggerEnter(Collider colliderCochi) {
		if(!goLatrine){						//Si no esta usando la letrina
			return;							//Salgase
		}
		if (colliderCochi.CompareTag("WC"))	//Si entro por letrina
		{
			goLatrine = false;				//Deja de ir a la letrina
			usingLatrine = true;			//Esta usando la letrina
			tmpPositionLatrine = transform.position;//Guarda la posición donde esta
			CochiFrontView();				//Lo rota en Front
			transform.position = latrineSpawnPoint.position;//Mueve a cochi a la posicion donde debe estar
			animator.SetBool("Latrine",true);				//Comienza la animacion de quedarse quieto
			animator.SetFloat("Speed", Mathf.Abs(0) );		//Asigna la velocidad se queda quieto
			// Both coroutines are started by name so EndGame can stop them with StopCoroutine by
			// string; starting them another way would break that.
			StartCoroutine ( "WaitUsingLatrine" );			//Comienza la rutina de usar la letrina
			StartCoroutine( "WaitToCloseLatrine");			//Espera para cerrar la letrina
		}
	}

	/*
	Confirma si cochi llegó a la letrina, la cual activa sus destellos y desactiva la capacidad de movimiento de cochi,
	le reasigna el humo y hace sonar sonidos particulares de la letrina, para cuando cochi se queda pegado
	en la letrina
*/
	void OnTriggerStay(Collider colliderCochi) {
	if(!goLatrine){							//Si no esta usando la letrina
		return;								//Salgase
	}
	// The usingLatrine check keeps repeated Stay calls from starting the coroutines twice.
	if (colliderCochi.CompareTag("WC") && !usingLatrine)//Si entro por letrina
	{
		goLatrine = false;					//Deja de ir a la letrina
		usingLatrine = true;				//Esta usando la letrina
		tmpPositionLatrine = transform.position;//Guarda la posición donde esta
		CochiFrontView();					//Lo rota en Front
		transform.position = latrineSpawnPoint.position;//Mueve a cochi a la posicion donde debe estar
		animator.SetBool("Latrine",true);	//Comienza la animacion de quedarse quieto
		animator.SetFloat("Speed", Mathf.Abs(0) );//Asigna la velocidad se queda quieto
		StartCoroutine ( "WaitUsingLatrine" );//Comienza la rutina de usar la letrina
		StartCoroutine( "WaitToCloseLatrine");//Espera para cerrar la letrina
	}
}


/*
	Espera un tiempo para cerrar la letrina
*/
	private IEnumerator WaitToCloseLatrine()
	{
		// Uses the first camera in the list; nothing is raised if it has no receiver.
		Camera.allCameras[0].SendMessage("startFlatulanceRoutine",SendMessageOptions.DontRequireReceiver);//Le envia mensaje de activacion a la camara para hacer el efecto de flatulencia
		projector.SetActive(false);														//Apaga la sombra
		yield return new WaitForSeconds(1.3f);											//Espera 1.3 segundos	
		latrine.SendMessage("CloseLatrine");											//Manda cerrar la letrina
	}

	//Avisa a los objetos etiquetados como Obstacle y hace caminar a cochi hacia la letrina
	public void UseLatrine(){
		goLatrine = true;							//Apaga el desplazamiento manual
		transform.rotation = Quaternion.Euler(0,90,0);//Rota a Cochi lateralmente
		isActive = false;							//Desactiva los controles de cochi
		foreach( GameObject obstacle in GameObject.FindGameObjectsWithTag("Obstacle") )//Busca todos los objetos con ese tag
		{
			obstacle.SendMessage("EnterLatrine",SendMessageOptions.DontRequireReceiver);//Avisa a cada obstaculo que cochi entra a la letrina
		}
	}
	
	
	/*
	Retorna el peso de Cochi a su estado natural, la aparición de sus partes del cuerpo que se habian 
	hecho invisibles, asigna los post materiales de Cochi, toma los objetos de la colisiones que se usan
	para que Cochi gane beneficios y evalua, con el mensaje de run ExitLatrine, cada objeto de colisión marcado como Obstaculo
	*/
	public IEnumerator WaitUsingLatrine(){
		yield return new WaitForSeconds(timeOnLatrine);
		if(!endedGame){
			latrine.SendMessage("StartOutOfService");//Desactiva ciertas configuraciones de letrina
			HUD.GetFat();
		}
		projector.SetActive(true);					//Activa la sombra
		isActive = true;							//Activa los controles de Cochi
		usingLatrine = false;						//Deja de usar la letrina
		rendererChildBody.enabled = true;			//Hace visibles las partes del cuerpo de cochi
		renderEyes.enabled = true;					//Hace visibles las partes del cuerpo de los ojos de cochi
		renderTail.enabled = true;					//Hace visibles las partes del cuerpo de la cola de cochi
		renderPupils.enabled = true;				//Hace visibles las partes del cuerpo de las pupilas de cochi
		animator.SetBool("Latrine",false);			//Termina la animacion de latrina
		if(!endedGame){												//Si no se ha terminado el juego
			tmpCorrectHeight = tmpPositionLatrine;					//Asigna la posición de la cual parte
			tmpCorrectHeight.y = startPosition.y;					//Le rectifica la posición para que caiga sobre el suelo
			transform.position = tmpCorrectHeight;					//Le asigna su posición correcta
		}
		
		weightAmount=0;																//Reinicia la cantidad de Peso
		// The weight resets to 0 after every visit. The 0.04 bound matches AddWeight.
		materialCochi.SetFloat("_Amount", Mathf.Clamp(weightAmount,0,0.04f) );		//Le asigna el peso reiniciado
		
		foreach( GameObject obstacle in GameObject.FindGameObjectsWithTag("Obstacle") )//Busca todos los objetos con ese tag	
		{
			obstacle.SendMessage("ExitLatrine",SendMessageOptions.DontRequireReceiver);	//Avisa a cada obstaculo que cochi sale de la letrina
		}
	}
	
	//Toma las entradas del teclado para mover y hacer saltar a cochi
	private void UseKeyboard(){
		if(goLatrine || usingLatrine){				//Si cochi esta en la letrina no se puede mover
			return;
		}
		xDirection = Input.GetAxis("Horizontal");	//Obtenemos si el eje es hacia la derecha o izquierda
		if(Input.GetKeyDown(KeyCode.Space) && !isJumpingUp && !isJumpingDown && currentBaseStateInfo.nameHash!=pukeState && currentBaseStateInfo.nameHash!= sadState){//Si se desea saltar
			tmpSpeedJump = speedJump;				//Asigna la velocidad del salto
			isJumpingUp = true;						//Define que salta
			if(GlobalSettings.sound){SendMessage("PlayJump");}	//Reproduce el sonido del salto
			animator.SetBool("JumpUp",true);		//Define que esta realizando la animacion de salto ascendente
		}
	}
	
	//Toma las entradas del gamepad
	private void UseGamePad(){
		if(goLatrine || usingLatrine){				//Si cochi esta en la letrina no se puede mover
			return;
		}
	}
	
	/*
	Envia mensaje a la letrina de utilizar el plunger
	*/
	public void StopWaitingLatrine(){
		latrine.SendMessage("UsePluger");
	}

	
	/*
	Sube el peso de cochi por medio del shader, reproduce sonidos y aumenta el contador de memoria
	*/
	void AddWeight(){
		catchFood.Play();												//Emisor de particulas de cuando una comida mala lo toca
		// Every bad food adds 0.01, but the shader value stops at 0.04, so after four hits more
		// food changes weightAmount and not the look.
		weightAmount += 0.01f;											//Incrementa el peso
		if(GlobalSettings.sound){SendMessage("PlayBadFood");}			//Reproduce sonido de comida mala
		materialCochi.SetFloat("_Amount", Mathf.Clamp(weightAmount,0,0.04f));//Asigna el incremento al shader	
	}

	/*
	Baja el peso de cochi por medio del shader y reproduce sonidos
	*/
	void LessWeight(){
		// weightAmount can go below zero and needs the same number of bad hits to climb back; only
		// the shader value is clamped.
		weightAmount -= 0.01f;										//Decrementa el peso
		if(GlobalSettings.sound){SendMessage("PlayGoodFood");}			//Reproduce sonido de comida buena
		materialCochi.SetFloat("_Amount", Mathf.Clamp(weightAmount,0,0.04f));//Asigna el decremento al shader	
	}
	
	/*
	Manda a activar el efecto de mareo de cochi, asigna el efecto de mareado, dice que cochi esta mareado, desactiva el desplazamiento
	y reproduce el sonido de cuando cochi esta mareado o danado
	*/
	public void Dizzy(float pointsToSubstract){
		animator.SetBool("Sad",true);											//Dice que cochi esta triste
		animator.SetBool("JumpUp",false);										//Le quita el salto a cochi
		dizzyState = true;														//Dice que esta Cochi mareado
		weightAmount=Mathf.Clamp(weightAmount-pointsToSubstract,0,GlobalSettings.currentLevelData.limitStomach);//Le resta el peso
		materialCochi.SetFloat("_Amount", Mathf.Clamp(weightAmount,0,0.04f));	//Asigna el peso restado al material de cochi
		// It is optional; a null dizzy object just skips the effect.
		if(dizzy != null){														//Si no es mariado nulo
			dizzy.renderer.enabled = true;										//Hace visible el objeto del mareo
		}
		xDirection = 0;															//CochI esta inmovil
		isActive = false;														//CochI no puede moverse
		if(GlobalSettings.sound){SendMessage("PlayDamage");}					//Reproduce efecto de sonido de dañado
		StartCoroutine(DizzyWaiting());											//Inicializa la rutina
	}
	
	//Espera a que Cochi se recupere y lo desmarea, le manda el pedido de espera a Cochi para que siga mareado por un tiempo adicional
	private IEnumerator DizzyWaiting(){
		yield return new WaitForSeconds(dizzyTime);
		animator.SetBool("Sad",false);
		StartCoroutine(DizziFinish());
	}

	//Espera a que se complete el tiempo adicional del mareo y lo termina
	private IEnumerator DizziFinish(){
		yield return new WaitForSeconds(1);
		isActive = true;										//CochI puede moverse
		if(!endedGame){											//Si CochI no ha terminado el juego
			// Setting isPlaying back to true here also restarts a game that other code paused
			// during the stun, unless the game has ended.
			isPlaying = true;									//CochI puede moverse
		}
		dizzyState = false;										//CochI no esta mareado
		if(dizzy != null){										//Si el objeto del mareo no es nulo
			dizzy.renderer.enabled = false;						//Esconde el objeto del mareo
		}
	}
	
	/*
	Asigna la animacion de vomitar a Cochi, reinicia su peso, reproduce partículas de vomito, desactiva
	el desplazamiento de Cochi y espera un tiempo para terminar
	
	*/
	public void Puke(){
		puking = true;												//Cochi vomita
		hud.pukeSecuence();											//Explota la barra de estomago
		animator.SetBool("Puke",true);								//Comienza la animación de vomito
		animator.SetBool("JumpUp",false);							//Detiene la animación de salto
		weightAmount=0;																//Acaba con el peso de Cochi
		// A clamp bound of 0.05 here has no effect, because weightAmount has just been set to 0.
		materialCochi.SetFloat("_Amount", Mathf.Clamp(weightAmount,0,0.05f));		//Le asigna el efecto a su material
		puke.Play();													//Reproduce las particulas de vomito
		xDirection = 0;													//No se mueve
		isActive = false;												//No lo deja mover
		StartCoroutine(PukeWaiting());									//Inicializa rutina	
	}
	
	//Espera para acabar la secuencia de vomito y reactiva el desplazamiento y los saltos de cochi
	private IEnumerator PukeWaiting(){
		// The wait is fixed and does not follow the length of the animation clip.
		yield return new WaitForSeconds(2.2f);			//Espera
		isActive = true;								//Deja moverse
		puking = false;									//Ya no vomita
		if(!endedGame){									//Si el juego no ha terminado
			isPlaying = true;							//Deja moverse
		}
	}
	
	//Muestra las secuencias de final de juego, detiene efectos de animaciones de cochi, lo vira a ver de Front,
	//manda a la letrina a hacer su secuencia de final de juego, expulsa a Cochi de la letrina, para por completo
	//con el vomito, la sombra, y el humo, y lo auto centra respecto a su posición en X.
	public void EndGame(int dancing){
		xDirection = 0;										//CochI no se mueve
		animator.SetBool("Puke",false);						//CochI deja de vomitar
		animator.SetFloat("Speed", 0);						//Detiene toda animacion
		animator.SetBool("JumpDown",true);					//Muestra la animacion de quedarse quieto
		animator.SetBool("Latrine",false);					//CochI sale de la letrina
		// These must be stopped before the position is reset, or WaitUsingLatrine would later move
		// the character back to where it was on the latrine.
		StopCoroutine("WaitUsingLatrine");					//Detiene la rutina que estaba corriendo
		StopCoroutine("WaitToCloseLatrine");				//Detiene la rutina que estaba corriendo
		projector.SetActive(true); 							//hace visible la sombra de CochI
		switch(dancing){									//Segun el tipo de juego
			case 1:											//Si completó el juego normal
				animator.SetBool("Dance",true);				//CochI baila
				break;
			case 2:											//Si perdió
				animator.SetBool("Sading",true);			//CochI se pone triste
				materialCochi.mainTexture = sadTexture;	 	//Le cambia la textura de Ojos							
				break;
		}
		puke.Stop();										//Detiene el vomito
		smoke.Stop();										//Detiene la expulsión de humo
		transform.position = startPosition;					//Asigna la posición de inicio sobre el pasto
		latrine.SendMessage("EndGame");						//Manda apagar los objetos de la letrina que quedan y acaba con el juego
		goLatrine = false;									//Ya no quiere ir a la letrina
		endedGame = true;									//Ya no se muestran las instrucciones
		usingLatrine = false;								//No está usando la letrina
		rendererChildBody.enabled = true;					//Muestra el cuerpo de CochI
		renderEyes.enabled = true;							//Muestra los ojos de CochI
		renderTail.enabled = true;							//Muestra la cola de CochI
		renderPupils.enabled = true;						//Muestra las pupilas de CochI
		puking = false;										//Por completo, ya no esta vomitando
		// Uses the state cached in the last Update.
		if(currentBaseStateInfo.nameHash==jumpDownIdle){	//Si se estaba repoponiendo del tope del estomago
			animator.SetBool("JumpDown",true);				//Se reponga por completo
		}
		if(currentBaseStateInfo.nameHash==latrineState){	//Si estaba en la letrina y salio por tiempo máximo de estomago interrumpido
			animator.SetBool("Latrine",false);				//Retirelo de la letrina
		}
		CochiFrontView();									//Vira a CochI de Front
	}
	
	//Rota a Cochi de Front
	public void CochiFrontView(){
		transform.rotation = Quaternion.Euler(0,180,0);
	}
	
	//Rota a Cochi lateralmente
	public void CochiSideView(){
		transform.rotation = Quaternion.Euler(0,-90,0);
	}

	//Deja de bailar
	public void StopDance(){
		animator.SetBool("Dance", false);
	}

	//Deja de estar triste y le devuelve la textura original
	public void StopSad(){
		animator.SetBool("Sading", false);
		materialCochi.mainTexture = originalTexture;
	}
}
