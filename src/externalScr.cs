/*
 * Sets up the main camera after each scene load and, every frame, drives tap attacks and an idle
 * camera animation. Awake adds dataScr and subscribes sceneChange to SceneManager.sceneLoaded, and
 * OnDestroy unsubscribes it. sceneChange rebuilds the camera rig, which Update then uses. Update
 * finds the hero object by name before any tap or camera logic runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;

public class externalScr : MonoBehaviour {
	private const float unitSize = 1.1f;
	private const float unitSize2 = 0.8f;
	public string db; //db
	public string IdentityPoolId; //identity pool id
	public string appId; //mobile analytics id
	public string url; //google 일반 url
	public string urlDB; //google 점검 용 url
	
	public string urlTest; //google 일반 url
	public string urlDBTest; //google 점검 용 url
	
	public string topic;
	public string topicKr;

	public string gid;
	public string gArn;
	public string aArn;

	public GameObject MainCamera;
	public GameObject MainCameraParent;
	
	public bool onTouch;
	private GameObject character;
	private GameObject allParent;
	private bool onSize = false;
	
	private float delaySec = 0;
	
	public double scaleTap = 1;
	private float tapCount = 1;
	
	public bool touchAuto = false;
	
	public Coroutine autoCoroutine;
	
	
	bool alreadyCamera = false;
	
	void Awake(){
		gameObject.AddComponent<dataScr> ();
		// Makes each tapAttack cycle wait 1/10 = 0.1 seconds.
		tapCount = 10;
		SceneManager.sceneLoaded += sceneChange;
	}

	void OnDestroy(){
		SceneManager.sceneLoaded -= sceneChange;
	}
	
	/// <summary>
	/// Each run waits 1/tapCount seconds and attacks only if a character exists, the UIIngamePanel
	/// allows taps and touchAuto is on. It then starts a new copy of itself through the externalScr
	/// on MonoSingleton&lt;dataScr&gt;.Instance's object and stores the handle in autoCoroutine, so
	/// the loop keeps going until that handle is stopped.
	/// </summary>
	public IEnumerator tapAttack(){
		yield return new WaitForSeconds(1/tapCount);
		
		if (character != null) {
			// Relies on the second child of this object carrying UIIngamePanel.
			if(transform.GetChild(1).gameObject.GetComponent<UIIngamePanel>().tapAvailable ){
				if(touchAuto){
					character.GetComponent<UserCharacter>().TapAttack();
				}
			}
		}
		
		MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().autoCoroutine = MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().StartCoroutine(tapAttack());
	}


	
	void sceneChange(Scene scene, LoadSceneMode mode){
		debugFunc ("onLevel=" + Application.loadedLevelName);

		// Clearing the cached references makes Update look up the hero again in the new scene and
		// resets the idle camera state.
		MainCamera = null;
		MainCameraParent = null;
		character = null;
		allParent = null;
		onSize = false;
		
		if (MainCamera == null) {
			MainCamera = GameObject.Find ("Main Camera");
			
			if(MainCamera == null){
				// With no camera found, MainCameraParent stays null, so Update skips the camera
				// animation block.
				return;
			}

			MainCamera.GetComponent<Camera> ().cullingMask = (1 << LayerMask.NameToLayer ("Default")) |
				(1 << LayerMask.NameToLayer ("Water")) |
					(1 << LayerMask.NameToLayer ("Field")) |
					(1 << LayerMask.NameToLayer ("Player")) |
					(1 << LayerMask.NameToLayer ("Enemy")) |
					(1 << LayerMask.NameToLayer ("TouchObject"));

			MainCamera.GetComponent<Camera> ().fieldOfView = 43;

			// A new parent with CameraShake2 is made for every scene and the camera is moved under
			// it.
			MainCameraParent = new GameObject ();
			MainCameraParent.name = "Main Camera Parent";
			MainCameraParent.AddComponent<CameraShake2> ();
			
			MainCamera.transform.parent = MainCameraParent.transform;

			MainCamera.transform.parent.GetComponent<CameraShake2> ().shakeAmount = 0.2f;
			MainCamera.AddComponent<Animator> ();
			
			MainCamera.GetComponent<Animator> ().enabled = true;
			MainCamera.GetComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animations/cameraAni/Main Camera");
		}
	}

	void debugFunc(String args){
		Debug.Log ("#### " + args);
	}
	
	void Update(){
		if (character == null) {
			character = GameObject.Find("p_Hero_1004_0_0");
		}

		if (character == null) {
			return;
		}

		if (MonoSingleton<mainManager>.Instance.test == TEST.DEBUG) {
			if (Input.GetKeyDown (KeyCode.A) == true) {
				if (onTouch) {
					onTouch = false;
				} else {
					onTouch = true;
				}
			}
		}
		

		
		if (character != null) {
			if(onTouch || (MonoSingleton<mainManager>.Instance.test == TEST.DEBUG && Input.GetKeyDown (KeyCode.Q) == true)){
				if(transform.GetChild(1).gameObject.GetComponent<UIIngamePanel>().tapAvailable ){
					MonoSingleton<UISkillManager>.Instance.ClickUserTap ();
				}
			}
		}
		
		
		if (MainCameraParent != null) {
			// Waits until the Animator that sceneChange added has initialized.
			if(!MainCamera.GetComponent<Animator>().isInitialized){
				return;
			}
			

			// Idle time builds up only outside battle, and any battle frame resets it. For
			// example, 5.2 seconds idle sets status to 1, and entering battle sets it back to 0.
			if (character != null && !character.GetComponent<UserCharacter> ().IsBattle ()) {
				delaySec += Time.deltaTime;
			} else {
				delaySec = 0;
			}
			
			if (delaySec > 5) {
				MainCamera.GetComponent<Animator> ().SetInteger ("status", 1);
				alreadyCamera = true;
			} else {
				MainCamera.GetComponent<Animator> ().SetInteger ("status", 0);
				alreadyCamera = false;
			}
		}
		
	}
}
