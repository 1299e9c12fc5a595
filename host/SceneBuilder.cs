// Builds in code the scene that Unity would load from the saved game scene (scenes are not written here).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Builds every object as an inactive root, fills the public references its components leave
	/// empty, and parents a few children the menus expect. It then activates all roots at once.
	/// </summary>
	public class SceneBuilder
	{
		// The menu objects, in the order the saved scene holds them.
		static readonly Type[] MenuTypes = new Type[]
		{
			typeof(MenuMain), typeof(MenuMain2), typeof(MenuShop), typeof(MenuDeath), typeof(MenuResurrection),
			typeof(MenuHighScore), typeof(MenuFreeCoinGem), typeof(MenuGetJar), typeof(MenuFacebookPopup),
			typeof(MenuFacebookPopupMainMenu), typeof(MenuPlusOnePopup), typeof(MenuCardCharacterUnlock), typeof(MenuFreeGemsInfoPanel)
		};

		public GameObject Game;
		/// <summary>
		/// Player, Obstacle and Coin are the objects the coin and crash commands use: the player
		/// receives the touch, and the other two supply the collider.
		/// </summary>
		public GameObject Player;
		public GameObject Obstacle;
		public GameObject Coin;
		/// <summary>
		/// Holds every root in creation order. Find and Make search it, and it grows while Create
		/// fills fields that Make answers with a new menu root.
		/// </summary>
		List<GameObject> m_Roots = new List<GameObject>();

		// Builds the scene and runs its first two frames (every Start, then the menus that are not showing hide).
		public static SceneBuilder Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.Create();
			Scene.Frame();
			Scene.Frame();
			return scene;
		}

		GameObject Root(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			// Roots start inactive so that their components first become active at the end of
			// Create, after Fill has set their references.
			go.SetActive(false);
			for (int i = 0; i < components.Length; i++)
			{
				go.AddComponent(components[i]);
			}
			m_Roots.Add(go);
			return go;
		}

		void Create()
		{
			Root("Services", typeof(GoogleAnalytics), typeof(AVRatingsManager), typeof(AVAdColonyManager), typeof(AVAdMobManager), typeof(KC.AVInAppUnity));
			Game = Root("Game", typeof(NMenuManager), typeof(csGranRun), typeof(AudioManager), typeof(GameAudioController), typeof(AnimationSpeedController),
				typeof(AVTileLoader), typeof(AVSegmentLoader), typeof(BMXCharaceBikeManager));
			GameObject camera = Root("Main Camera", typeof(Camera), typeof(AudioSource), typeof(csSmoothFollow));
			camera.tag = "MainCamera";
			camera.GetComponent<AudioSource>().loop = true;
			Player = Root("Player", typeof(GamePlayer), typeof(TriggerCollisions), typeof(BoxCollider));
			Root("UI Root", typeof(UIRoot), typeof(NGUIResolutionManager));
			Obstacle = Root("Obstacle", typeof(ObstacleOverride), typeof(BoxCollider), typeof(SmashObstacle));
			Coin = Root("Coin", typeof(BoxCollider));
			// GamePlayer.OnTriggerEnter treats any collider tagged "Coin" as a coin, so this
			// object needs nothing beyond its collider.
			Coin.tag = "Coin";
			for (int i = 0; i < MenuTypes.Length; i++)
			{
				Root(MenuTypes[i].Name, MenuTypes[i]);
			}
			// The shop's item arrays are set before the general Fill, because Fill leaves empty
			// arrays alone and would not invent entries.
			SetShopItems(Find<MenuShop>());
			MenuDeath death = Find<MenuDeath>();
			// Three null slots, which Fill below fills; an empty array would be skipped.
			death.MissionTabs = new MissionTabObject[3];
			// The count is read on each pass, so roots that Make adds during filling are filled as
			// well.
			for (int i = 0; i < m_Roots.Count; i++)
			{
				Component[] components = m_Roots[i].GetComponents<Component>();
				for (int c = 0; c < components.Length; c++)
				{
					Fill(components[c], components[c].gameObject);
				}
			}
			// the death menu's mission tabs sit in its missions tab
			for (int i = 0; i < death.MissionTabs.Length; i++)
			{
				// These parents can only be set now, after Fill has made the tabs and the missions
				// tab.
				death.MissionTabs[i].transform.parent = death.MissionsTab.transform;
			}
			// the house ad's buttons sit in its holders, hidden until an ad shows
			death.houseAd.Close.transform.parent = death.houseAd.CloseHolder.transform;
			death.houseAd.AdClick.transform.parent = death.houseAd.AdHolder.transform;
			death.houseAd.CloseAd();
			// the resurrection screen's buttons sit in their holders, which its Show shows or hides
			MenuResurrection resurrection = Find<MenuResurrection>();
			resurrection.ButtonSaveMe.transform.parent = resurrection.GemButton.transform;
			resurrection.ButtonTutorial.transform.parent = resurrection.TutorialButton.transform;
			resurrection.ButtonVideo.transform.parent = resurrection.VideoButton.transform;
			// the card unlock screen's starburst is animated
			Find<MenuCardCharacterUnlock>().Starburst.AddComponent<Animation>();
			for (int i = 0; i < m_Roots.Count; i++)
			{
				m_Roots[i].SetActive(true);
			}
		}

		/// <summary>
		/// Returns the T, or a subclass of it, on the first root in creation order that carries
		/// one. Children are not searched, and null means none was found.
		/// </summary>
		public T Find<T>() where T : Component
		{
			for (int i = 0; i < m_Roots.Count; i++)
			{
				T found = m_Roots[i].GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		// The shop's items, one entry per item it sells, as the saved scene sets them.
		void SetShopItems(MenuShop shop)
		{
			// consumables and power-ups sit in the power-up scroll, the packs in the in-app scroll
			shop.PowerupScroll = Child("PowerupScroll", shop.gameObject);
			shop.InAppScroll = Child("InAppScroll", shop.gameObject);
			MenuShop.ItemType[] consumables = new MenuShop.ItemType[] { MenuShop.ItemType.Helmet, MenuShop.ItemType.SuperBoost, MenuShop.ItemType.BonusBlast, MenuShop.ItemType.MysteryCard };
			shop.ConsumableItems = new MenuShop.ShopConsumable[consumables.Length];
			for (int i = 0; i < consumables.Length; i++)
			{
				shop.ConsumableItems[i] = new MenuShop.ShopConsumable();
				shop.ConsumableItems[i].itemType = consumables[i];
				Fill(shop.ConsumableItems[i], shop.PowerupScroll);
			}
			MenuShop.ItemType[] powerups = new MenuShop.ItemType[] { MenuShop.ItemType.Magnet, MenuShop.ItemType.Glider, MenuShop.ItemType.Double_Jump, MenuShop.ItemType.Score_Doubler };
			shop.PowerupItems = new MenuShop.ShopPowerup[powerups.Length];
			for (int i = 0; i < powerups.Length; i++)
			{
				shop.PowerupItems[i] = new MenuShop.ShopPowerup();
				shop.PowerupItems[i].itemType = powerups[i];
				// Each power-up gets one level sprite slot per entry of PlayerData.MagnetPrices,
				// left null for Fill to make.
				shop.PowerupItems[i].FullLevels = new tk2dSprite[PlayerData.MagnetPrices.Length];
				Fill(shop.PowerupItems[i], shop.PowerupScroll);
			}
			List<MenuShop.InAppItem> inApps = new List<MenuShop.InAppItem>();
			for (int i = 0; i < AVAppConstants.InAppPurchases.Length; i++)
			{
				// Every purchase except the resource pack becomes an in-app item pointing at its
				// index; the resource pack is the single ResourceItem below.
				if (i != (int)IAPType.RESOURCE_PACK)
				{
					MenuShop.InAppItem item = new MenuShop.InAppItem();
					item.inAppArrayPos = i;
					Fill(item, shop.InAppScroll);
					inApps.Add(item);
				}
			}
			shop.InAppItems = inApps.ToArray();
			shop.ResourceItems = new MenuShop.ResourceItem[1];
			shop.ResourceItems[0] = new MenuShop.ResourceItem();
			shop.ResourceItems[0].inAppArrayPos = (int)IAPType.RESOURCE_PACK;
			shop.ResourceItems[0].CharacterId = BMXCharacterBikeIds.Characters.DAREDEVIL;
		}

		// Fills every public reference field left empty, as a saved scene fills it: with the scene's object of
		// that type where there is one, else with a new child object named after the field.
		void Fill(object owner, GameObject holder)
		{
			// Only public instance fields are considered, and a reference that is already set and
			// alive is kept.
			FieldInfo[] fields = owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo field = fields[i];
				Type type = field.FieldType;
				object value = field.GetValue(owner);
				if (type.IsArray)
				{
					Array array = value as Array;
					Type element = type.GetElementType();
					// Null or empty arrays are skipped, except AudioClip arrays, which get one
					// clip: an empty AudioClip[] field named hits ends up holding a clip named
					// "hits0".
					if (array == null || array.Length == 0)
					{
						if (element != typeof(AudioClip))
						{
							continue;
						}
						array = Array.CreateInstance(element, 1);
					}
					for (int e = 0; e < array.Length; e++)
					{
						if (array.GetValue(e) == null || IsDestroyed(array.GetValue(e)))
						{
							array.SetValue(Make(element, field.Name + e, holder), e);
						}
						else if (!element.IsSubclassOf(typeof(UnityEngine.Object)) && element.IsClass)
						{
							// Elements of plain classes that are already present are filled in
							// turn; Unity objects are left as they are.
							Fill(array.GetValue(e), holder);
						}
					}
					field.SetValue(owner, array);
				}
				else if (value == null || IsDestroyed(value))
				{
					object made = Make(type, field.Name, holder);
					// Make gives null for types it cannot build, such as strings or interfaces,
					// and the field then stays empty.
					if (made != null)
					{
						field.SetValue(owner, made);
					}
				}
			}
		}

		static bool IsDestroyed(object value)
		{
			UnityEngine.Object unityObject = value as UnityEngine.Object;
			// Unity's == reports a destroyed object as null while the reference itself is not
			// null; this test picks out that case.
			return !ReferenceEquals(unityObject, null) && unityObject == null;
		}

		object Make(Type type, string name, GameObject holder)
		{
			if (type == typeof(GameObject))
			{
				return Child(name, holder);
			}
			if (type == typeof(Transform))
			{
				return Child(name, holder).transform;
			}
			if (type == typeof(AudioClip) || type == typeof(Material))
			{
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
				asset.name = name;
				return asset;
			}
			if (type.IsSubclassOf(typeof(Component)))
			{
				// A field typed exactly IMenu gets a new root of its own, named after the field,
				// instead of a child.
				if (type == typeof(IMenu))
				{
					GameObject panel = Root(name, type);
					return panel.GetComponent(type);
				}
				for (int i = 0; i < m_Roots.Count; i++)
				{
					Component existing = m_Roots[i].GetComponent(type);
					// A root's component is reused only when its type is exactly the field's type,
					// so a subclass never stands in.
					if (existing != null && existing.GetType() == type)
					{
						return existing;
					}
				}
				GameObject child = Child(name, holder);
				Component component = child.AddComponent(type);
				// The new component is filled with its own object as holder, so its references
				// become children of that object.
				Fill(component, child);
				return component;
			}
			// Plain classes marked [Serializable] that have a parameterless constructor are built
			// and filled; any other type gives null.
			if (type.IsClass && type != typeof(string) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null
				&& type.IsDefined(typeof(SerializableAttribute), false))
			{
				object instance = Activator.CreateInstance(type);
				Fill(instance, holder);
				return instance;
			}
			return null;
		}

		static GameObject Child(string name, GameObject holder)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = holder.transform;
			return child;
		}
	}
}
