/*
 * Sets up each level's starting vehicle and parking spots from the saved "Selected_level" value,
 * then runs the level's sequence. Awake starts CutScene, which hides the gameplay buttons, waits
 * out the cut scene on some levels and calls ActualScene. ActualScene places the truck, army bus
 * or jeep at truckspawn and starts simplestart, which shows the objective and brings the controls
 * back. Each call to Parking_Done then reveals the next entry of ParkingObjects, hands over to
 * another vehicle through ParkVehicleInTruck, or, when flagged last, ends in GameComplete.
 */
using UnityEngine;
using System.Collections;
public class LevelsArchitecture : MonoBehaviour
{
	public float timerval;
	public GameObject Truck;
	public GameObject ArmyBus;
	public GameObject jeep, DummyTruck;
	public GameObject HelicopterSpawnPos;
	public GameObject HeliModal, HelicopterData;
	public GameObject DummyHeli;
	public GameObject Helicopter;
	public GameObject HeliSound;
	public GameObject Helicontrol;
	public GameObject Rcccontrol;
	public GameObject HeliArrow;
	public GameObject GamePlayScript;
	public GameObject[] GpButtons;
	public GameObject RcMainCam;

	public int Total_Parkings;
	public GameObject[] ParkingObjects;
	static public bool destination = true;
	/// <summary>
	/// Index of the next parking spot to reveal; it starts at 1 because ActualScene has already
	/// activated ParkingObjects[0].
	/// </summary>
	public int Counter = 1;
	public string middleparking;
	public Transform truckspawn;
	public GameObject arrow;
	public GameObject startCameraAnim;
	public GameObject resetButton;
	public GameObject SceneStart;
	public GameObject  cutScene;
	public float cutSceneDelay;
	
	void Awake ()
	{
		StartCoroutine(CutScene());
	}

	public  void ActualScene ()
	{
		// Levels 6 and 12 use the truck, and 1, 7, 10 and 14 use the army bus; every other level
		// uses the jeep. A missing preference reads as level 1.
		if (PlayerPrefs.GetInt ("Selected_level", 1) == 6 ||
		PlayerPrefs.GetInt ("Selected_level", 1) == 12) {
			Truck.SetActive (true);
			Truck.transform.position = truckspawn.position;
			Truck.transform.eulerAngles = truckspawn.eulerAngles;
			ParkingObjects [0].SetActive (true);
			RcMainCam.SetActive (true);
			RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar (Truck);
			StartCoroutine ("simplestart");
		}
		else if (PlayerPrefs.GetInt ("Selected_level", 1) == 1 || 
			PlayerPrefs.GetInt ("Selected_level", 1) == 7 || 
				PlayerPrefs.GetInt ("Selected_level", 1) == 14 || 
				PlayerPrefs.GetInt ("Selected_level", 1) == 10) {
			ArmyBus.SetActive (true);
			ArmyBus.transform.position = truckspawn.position;
			ArmyBus.transform.eulerAngles = truckspawn.eulerAngles;
			ParkingObjects [0].SetActive (true);
			RcMainCam.SetActive (true);
			RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar (ArmyBus);
			StartCoroutine ("simplestart");
		}
		else {
			jeep.SetActive (true);
			jeep.transform.position = truckspawn.position;
			jeep.transform.eulerAngles = truckspawn.eulerAngles;
			ParkingObjects [0].SetActive (true);
			// For the jeep the camera is not attached here; CameraAnim attaches it 0.2 s later,
			// after turning off the start camera animation.
			StartCoroutine (CameraAnim ());
			StartCoroutine ("simplestart");
		}
		
	}
	IEnumerator CutScene(){
		ButtonsDeActive ();
		// Only levels 1, 2 and 4 wait cutSceneDelay and swap the cut scene for SceneStart. On
		// other levels nothing yields, so ActualScene runs inside Awake itself.
		if(PlayerPrefs.GetInt("Selected_level",1)== 1 ||
			PlayerPrefs.GetInt("Selected_level",1)== 2 ||
			PlayerPrefs.GetInt("Selected_level",1)== 4)
		{
			yield return new WaitForSeconds(cutSceneDelay);
			cutScene.SetActive(false);
			SceneStart.SetActive(true);

			
		}

		ActualScene();

	}

	IEnumerator simplestart ()
	{
		// The buttons hidden by CutScene come back 3 s after the vehicle is placed: the objective
		// dialog appears at 2 s, and the vehicle controls and buttons at 3 s.
		yield return new WaitForSeconds (2f);

		GamePlayScript.GetComponent<Gameplay_Script_Handler> ().display_objective_dailoug ();

		yield return new WaitForSeconds (1.0f);
		Rcccontrol.SetActive (true);
		ButtonsActive ();

	}

	void Start ()
	{
		// Runs after Awake, so on levels without a cut scene ActualScene has already activated the
		// first spot that the arrow now targets.
		GamePlayScript.GetComponent<TimeScript> ().TimerVal = timerval;
		arrow.GetComponent<Arrowm> ().target = ParkingObjects [0].transform;

	}

	IEnumerator GameComplete ()
	{
		Truck.GetComponent<Rigidbody> ().isKinematic = true;
		ButtonsDeActive ();
		yield return new WaitForSeconds (1.0f);
		GamePlayScript.GetComponent<Gameplay_Script_Handler> ().level_complete_dailoug ();


	}

	public  void Parking_Done (bool last)
	{
		// The final spot skips revealing another one and goes straight to GameComplete, which
		// freezes the truck and shows the completion dialog after 1 s.
		if (last) {
			StartCoroutine ("GameComplete");
			return;
		}
		// The truck is frozen while the next spot is revealed. Counter must stay below
		// ParkingObjects.Length, or the indexing throws.
		Truck.GetComponent<Rigidbody> ().isKinematic = true;
		ParkingObjects [Counter].SetActive (true);
		HeliArrow.GetComponent<LookAtTargetController> ().Target = ParkingObjects [Counter].transform;
		Counter++;

		// These levels just reveal the next spot with no vehicle handover; the truck driven on 6
		// and 12 drives on.
		if(PlayerPrefs.GetInt("Selected_level",1)==2 || PlayerPrefs.GetInt("Selected_level",1)==4 ||
			PlayerPrefs.GetInt("Selected_level",1)==6 || PlayerPrefs.GetInt("Selected_level",1)==8 ||
			PlayerPrefs.GetInt("Selected_level",1)==12 || PlayerPrefs.GetInt("Selected_level",1)==15
			|| PlayerPrefs.GetInt("Selected_level",1)==9)
		{
			Truck.GetComponent<Rigidbody> ().isKinematic = false;
		}
		else
		{
			StartCoroutine (ParkVehicleInTruck ());
		}

	}

	IEnumerator delay ()
	{
		yield return new WaitForSeconds (4.0f);
		GamePlayScript.GetComponent<Gameplay_Script_Handler> ().display_objective_dailoug_InGame (middleparking);

	}

	

	IEnumerator ParkVehicleInTruck ()
	{
		// Bus levels show the middleparking objective after 4 s. Levels 5 and 13 swap the jeep for
		// the real truck at once. Levels 3 and 11 swap it for the helicopter after 1 s, handing
		// control from the RCC rig and camera to Helicontrol.
		if (PlayerPrefs.GetInt ("Selected_level", 1) == 1 || 
			PlayerPrefs.GetInt ("Selected_level", 1) == 7 ||
			PlayerPrefs.GetInt ("Selected_level", 1) == 10 
			|| PlayerPrefs.GetInt ("Selected_level", 1) == 14) {
			StartCoroutine (delay ());
		}
		if (PlayerPrefs.GetInt ("Selected_level", 1) == 5 || PlayerPrefs.GetInt ("Selected_level", 1) == 13) {
			jeep.SetActive (false);
			DummyTruck.SetActive (false);
			Truck.SetActive (true);
			RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar (Truck);
			Truck.GetComponent<Rigidbody> ().isKinematic = false;
		}
		if (PlayerPrefs.GetInt ("Selected_level", 1) == 3 || PlayerPrefs.GetInt ("Selected_level", 1) == 11) {
			yield return new WaitForSeconds (1.0f);

			jeep.SetActive (false);
			DummyHeli.SetActive (false);
			HelicopterData.SetActive (true);
			HeliModal.transform.position = HelicopterSpawnPos.transform.position;
			HeliModal.transform.rotation = HelicopterSpawnPos.transform.rotation;
			Helicontrol.SetActive (true);
			Rcccontrol.SetActive (false);
			RcMainCam.SetActive(false);
			Helicopter.transform.GetChild (0).gameObject.SetActive (true);
		}
	}

	public void ButtonsActive ()
	{
		for (int i = 0; i < GpButtons.Length; i++) {
			GpButtons [i].SetActive (true);
		}
	}

	public void ButtonsDeActive ()
	{
	
		for (int i = 0; i < GpButtons.Length; i++) {
			GpButtons [i].SetActive (false);
		}
	}

	IEnumerator CameraAnim ()
	{
		yield return new WaitForSeconds (0.2f);

		startCameraAnim.SetActive (false);

		RcMainCam.SetActive (true);
		RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar (jeep);
	}

	public void ResetVehicle ()
	{
		 
		// Resets the vehicle being driven: whichever of the three is active.
		foreach (GameObject vehicle in new[] { Truck, ArmyBus, jeep }) {
			if (vehicle.activeSelf) {
				vehicle.GetComponent<RCC_CarControllerV3>().ResetCar();
			}
		}
	}


}
