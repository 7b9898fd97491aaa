using UnityEngine;

/// <summary>
/// HR wheels container.
/// </summary>
[System.Serializable]
public class HR_Wheels : ScriptableObject {

	public static HR_Wheels instance;

	public Wheels[] wheels;

	/// <summary>
	/// Wheels class.
	/// </summary>
	[System.Serializable]
	public class Wheels{
		public GameObject wheel;
		/// <summary>
		/// Locked with no price unless set in the asset.
		/// </summary>
		public bool unlocked = false;
		public int price = 0;
	}

	/// <summary>
	/// Instance getter.
	/// </summary>
    public static HR_Wheels Instance {
		get {
			if (instance == null){
				// Loaded only on first access, and null if the asset is missing.
				instance = Resources.Load("HR_Assets/HR_Wheels") as HR_Wheels;
			}

			return instance;
		}
	}
}
