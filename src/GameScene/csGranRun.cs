using UnityEngine;

// The game scene's controller: loads the level data, builds the player's character, bike and glider, places the menu camera.
public class csGranRun : MonoBehaviour
{
	public static csGranRun Instance;

	private const string TILES_FILE = "Tiles";
	private const string SEGMENTS_FILE = "Segments";

	// Camera presets, one per CutsceneCameraTransform value: positions and euler angles.
	public Vector3[] CameraPositions = new Vector3[]
	{
		new Vector3(0f, 1.1f, -8.3f),
		new Vector3(1.2f, 1.4f, -3.2f)
	};
	public Vector3[] CameraRotations = new Vector3[]
	{
		new Vector3(6f, 0f, 0f),
		new Vector3(12f, -20f, 0f)
	};

	public GameObject Character { get; private set; }
	public GameObject Bike { get; private set; }
	public GameObject Glider { get; private set; }

	void Awake()
	{
		// The instance is set in Awake, so other components can use it from their Start on.
		Instance = this;
	}

	void Start()
	{
		// Segments look their tiles up by name, so the tiles load first.
		AVTileLoader.Load(TILES_FILE);
		AVSegmentLoader.Load(SEGMENTS_FILE);
	}

	// Builds the selected character, bike and glider on the player, replacing those built before.
	// keepExisting: leave them as they are if already built; hideGlider: the glider starts hidden.
	public void CreateCharacter(bool keepExisting, bool hideGlider)
	{
		// Only Character is checked. If it exists, Bike and Glider are left untouched too.
		if (keepExisting && Character != null)
		{
			return;
		}

		if (Character != null)
		{
			Destroy(Character);
		}
		if (Bike != null)
		{
			Destroy(Bike);
		}
		if (Glider != null)
		{
			Destroy(Glider);
		}

		GamePlayer player = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;
		BMXCharaceBikeManager manager = BMXCharaceBikeManager.Instance;

		Character = CreatePart(manager.GetCharacter(PlayerData.CharacterSelected, PlayerData.CharacterCostumeSelected), player.transform);
		Bike = CreatePart(manager.GetBike(PlayerData.BikeSelected, GameData.CurrentBikeCostume), player.transform);
		Glider = CreatePart(manager.GetGlider(PlayerData.GliderSelected, GameData.CurrentGliderCostume), player.transform);
		Glider.SetActive(!hideGlider);
	}

	// Starts a run on the player: the selected character, bike and glider built on it, the camera following it.
	public void StartRun()
	{
		// A run always rebuilds the parts with the glider hidden, so the selection made in the
		// menus takes effect.
		CreateCharacter(false, true);
		GamePlayer player = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;
		player.StartRun();
		Camera.main.GetComponent<csSmoothFollow>().SetNewTarget(player.transform);
	}

	// The run is over: the camera stops following the player.
	public void EndRun()
	{
		Camera.main.GetComponent<csSmoothFollow>().target = null;
	}

	private GameObject CreatePart(BMXCharacterAssetData data, Transform parent)
	{
		if (!data.IsLoaded())
		{
			data.Load();
		}
		GameObject part = (GameObject)Instantiate(data.ObjectData);
		part.transform.parent = parent;
		// The part is zeroed under the player, so it sits exactly on it.
		part.transform.localPosition = Vector3.zero;
		part.transform.localRotation = Quaternion.identity;
		return part;
	}

	// Puts the main camera at the preset. Only instant placement is used by the menus.
	public void ApplyInstantCameraTransform(CutsceneCameraTransform preset, bool instant)
	{
		Camera cam = Camera.main;
		if (cam == null)
		{
			return;
		}
		// The preset is cast to an index, so it must be below the length of both arrays, 2 here.
		cam.transform.position = CameraPositions[(int)preset];
		cam.transform.eulerAngles = CameraRotations[(int)preset];
	}
}
