using UnityEngine;

/// <summary>
/// The 3D show behind the menus, on the "Models" object: the equipment being looked at stands
/// before the TurnCamera, which slides in and spins round it each time the model changes. The
/// object lives on through the levels, hidden while one is played.
/// </summary>
public class ShowModelManager : MonoBehaviour {

	private static ShowModelManager instance;
	private TurnCamera turnCamera;
	private GameObject model;

	private void Awake() {
		instance = this;
		DontDestroyOnLoad(this);
		turnCamera = GameTools.GetComponent<TurnCamera>(gameObject, "TurnCamera");
	}

	public static void ChangeTurnCamera(Equipment equipment) {
		if (instance.model != null) {
			Destroy(instance.model);
		}
		instance.model = GameTools.Create("Models/" + EquipmentManager.GetModelName(equipment), instance.gameObject);
		instance.turnCamera.ResetCamera();
	}

	/// <summary>
	/// A new main weapon was chosen: it is the one shown.
	/// </summary>
	public static void UpdateWeapon() {
		ChangeTurnCamera(EquipmentManager.GetMainWeapon());
	}

	public static void ShowModels(bool isShow) {
		instance.gameObject.SetActive(isShow);
	}
}
