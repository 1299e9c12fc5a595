/*
 * Builds a name-keyed dictionary of tile definitions from a JSON level file, reading a fixed local
 * file in testing mode and a Resources text asset otherwise. Awake stores the component as the
 * static instance, and the static Load and tileList calls do nothing or return null until it has
 * run. LoadNonStatic walks the "Tiles" array and fills each AVTile's coin locations, coin curves,
 * powerups and obstacles. Unknown enum names throw from Enum.Parse, and every position string goes
 * through GetVectorFromString.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AVExtensions;
using TorriRo.IO;
using SimpleJSON;

public class AVTileLoader : MonoBehaviour
{
     /// <summary>
     /// Set only in Awake; the last instance to wake replaces any earlier one, so the static calls
     /// always reach the newest loader.
     /// </summary>
     static AVTileLoader m_Instance;

    /// <summary>
    /// Keyed by each tile's "Name"; Dictionary.Add throws on a repeated name, so loading the same
    /// tiles twice into one instance fails.
    /// </summary>
    public Dictionary<string, AVTile> dict = new Dictionary<string, AVTile>();

	void Awake () {
		m_Instance = this;
	}

    public static void Load(string filename)
    {
        if (m_Instance != null)
        {
            m_Instance.LoadNonStatic(filename);
        }
    }

    public static Dictionary<string, AVTile> tileList()
    {
        if (m_Instance != null)
        {
            return m_Instance.dict;
        }
        return null;
    }

    /// <summary>
    /// The filename is ignored in testing mode. Otherwise it is appended to "JSON/LevelData/" and
    /// loaded as a TextAsset, so it carries no extension.
    /// </summary>
    public void LoadNonStatic(string filename)
    {
        string jsonText = String.Empty;

        if (REMain.IsInTestingMode)
        {
            jsonText = AVFile.ReadAllText("tempeditorfile_tiles.json");
        }

        else
        {
            TextAsset asset = Resources.Load("JSON/LevelData/" + filename) as TextAsset;
            jsonText = asset.text;
        }

        JSONNode rootNode = JSONNode.Parse(jsonText);

        // Each array below is sized from its JSON Count and filled in JSON order, so index j in a
        // tile's arrays matches index j in the file.
        for (int i = 0; i < rootNode["Tiles"].Count; i++)
        {
            AVTile newTile = new AVTile();

            JSONNode tile = rootNode["Tiles"][i];

            string name = tile["Name"].Value;

            newTile.Name = name;

            string type = tile["Type"].Value;

            // Enum.Parse is case-sensitive and throws on an empty or unknown name, so every tile
            // needs a valid "Type".
            newTile.Type = GetTileTypeFromName(type);

            newTile.CoinLocations = new Vector3[tile["CoinLocations"].Count];

            for (int j = 0; j < tile["CoinLocations"].Count; j++)
            {
                string vect = tile["CoinLocations"][j].Value;
                newTile.CoinLocations[j] = GetVectorFromString(vect);
            }

            newTile.CoinCurves = new AVCoinCurveDefinition[tile["CoinCurveData"].Count];

            for (int j = 0; j < newTile.CoinCurves.Length; j++)
            {
                JSONNode coinCurveData = tile["CoinCurveData"][j];

                string position = coinCurveData["Position"].Value;
                Vector3 positionVect = Vector3.zero;

                // An empty field keeps the default set just above. Here the curve starts at the
                // origin, and the coin range defaults to 6 to 10.
                if (position != string.Empty)
                {
                    positionVect = GetVectorFromString(position);
                }

                string minCoins = coinCurveData["MinCoins"].Value;
                int minCoinsValue = 6;

                if (minCoins != string.Empty)
                {
                    minCoinsValue = int.Parse(minCoins);
                }

                string maxCoins = coinCurveData["MaxCoins"].Value;
                int maxCoinsValue = 10;

                if (maxCoins != string.Empty)
                {
                    maxCoinsValue = int.Parse(maxCoins);
                }

                string fromCenter = coinCurveData["FromCenter"].Value;
                bool fromCenterValue = false;

                if (fromCenter != string.Empty)
                {
                    fromCenterValue = bool.Parse(fromCenter);
                }

                // No empty check is made here, so the jump type name goes to Enum.Parse as
                // written.
                CoinCurveGenerator.JumpType jumpType = GetJumpTypeFromName(coinCurveData["JumpType"].Value);

                AVCoinCurveDefinition def = new AVCoinCurveDefinition();

                def.Position = positionVect;
                def.MinCoins = minCoinsValue;
                def.MaxCoins = maxCoinsValue;
                def.JumpType = jumpType;
                def.FromCenter = fromCenterValue;

                newTile.CoinCurves[j] = def;
            }

            newTile.Powerups = new AVPowerupDefinition[tile["Powerups"].Count];

            for (int j = 0; j < tile["Powerups"].Count; j++)
            {
                JSONNode powerup = tile["Powerups"][j];

                PowerUpType powerType = GetPowerupTypeFromName(powerup["type"].Value);

                string chance = powerup["chance"].Value;
                // A powerup with no chance gets 100, uses the global chance (true) and sits at the
                // origin.
                float chanceValue = 100f;

                if (chance != string.Empty)
                {
                    chanceValue = FloatExtensions.FloatForeignCharacterParse(chance);
                }

                string globalChance = powerup["UseGlobalChance"].Value;
                bool globalChanceValue = true;

                if (globalChance != string.Empty)
                {
                    globalChanceValue = bool.Parse(globalChance);
                }

                string location = powerup["location"].Value;
                Vector3 locationValue = Vector3.zero;

                if (location != string.Empty)
                {
                    locationValue = GetVectorFromString(location);
                }

                AVPowerupDefinition def = new AVPowerupDefinition();
                def.Type = powerType;
                def.Position = locationValue;
                def.Chance = chanceValue;
                def.UseGlobalChance = globalChanceValue;

                newTile.Powerups[j] = def;
            }

            newTile.Obstacles = new AGObstacleDefinition[tile["Obstacles"].Count];

            for (int j = 0; j < tile["Obstacles"].Count; j++)
            {
                JSONNode obstacle = tile["Obstacles"][j];

                AGObstacleType obstacleType = GetObstacleTypeFromName(obstacle["type"].Value);
                string obstacleAnimation = obstacle["animation"].Value;

                AGObstacleDefinition.AnimationType obstacleAnimationType = AGObstacleDefinition.AnimationType.DEFAULT;
                // The parsed animation and sounds are written to the definition further down only
                // when their strings are non-empty. Otherwise the definition keeps whatever its
                // own fields already hold, and these DEFAULT locals go unused.
                if (obstacleAnimation != string.Empty)
                {
                    obstacleAnimationType = GetObstacleAnimationTypeFromName(obstacleAnimation);
                }

                string obstacleHitSound = obstacle["hitSound"].Value;
                AGObstacleDefinition.HitSound obstacleHitSoundType = AGObstacleDefinition.HitSound.DEFAULT;
                if (obstacleHitSound != string.Empty)
                {
                    obstacleHitSoundType = GetObstacleHitSoundFromName(obstacleHitSound);
                }

                string obstacleIdleSound = obstacle["idleSound"].Value;
                AGObstacleDefinition.IdleSound obstacleIdleSoundType = AGObstacleDefinition.IdleSound.DEFAULT;
                if (obstacleIdleSound != string.Empty)
                {
                    obstacleIdleSoundType = GetObstacleIdleSoundFromName(obstacleIdleSound);
                }

                Vector3[] positionNodes = new Vector3[obstacle["locationNodes"].Count];

                // locationNodes and rotationNodes are read independently, so their counts need not
                // match.
                for (int k = 0; k < positionNodes.Length; k++) 
                {
                    string vect = obstacle["locationNodes"][k].Value;
                    positionNodes[k] = GetVectorFromString(vect);
                }

                Vector3[] rotationNodes = new Vector3[obstacle["rotationNodes"].Count];

                for (int k = 0; k < rotationNodes.Length; k++) 
                {
                    string vect = obstacle["rotationNodes"][k].Value;
                    rotationNodes[k] = GetVectorFromString(vect);
                }

                // These three values have no empty-string fallback, unlike the powerup chance, and
                // are parsed directly.
                float positionActivationDistance = FloatExtensions.FloatForeignCharacterParse(obstacle["activationDistance"].Value);
                float rotationActivationDistance = FloatExtensions.FloatForeignCharacterParse(obstacle["rotationActivationDistance"].Value);

                // An empty wrapMode becomes ClampForever, as handled in GetWrapModeFromName.
                WrapMode wrapMode = GetWrapModeFromName(obstacle["wrapMode"].Value);

                float moveSpeed = FloatExtensions.FloatForeignCharacterParse(obstacle["speed"].Value);

                float rotationSpeed = 1f;

                // 1 is used only when the lookup yields null. When present, the value is read
                // through AsFloat rather than FloatForeignCharacterParse.
                if (obstacle["rotationSpeed"] != null)
                {
                    rotationSpeed = obstacle["rotationSpeed"].AsFloat;
                }

                // These coin positions belong to the obstacle itself and are separate from the
                // tile-level CoinLocations read earlier.
                Vector3[] coinLocations = new Vector3[obstacle["CoinLocations"].Count];

                for (int k = 0; k < coinLocations.Length; k++)
                {
                    string vect = obstacle["CoinLocations"][k].Value;
                    coinLocations[k] = GetVectorFromString(vect);
                }

                AGObstacleDefinition def = new AGObstacleDefinition();

                def.Type = obstacleType;
                def.NodeWrapMode = wrapMode;

                def.PositionNodes = positionNodes;
                def.RotationNodes = rotationNodes;
                def.MovementSpeed = moveSpeed;
                def.RotationSpeed = rotationSpeed;

                def.MovementActivationDistance = positionActivationDistance;
                def.RotationActivationDistance = rotationActivationDistance;

                def.CoinLocations = coinLocations;

                if (obstacleAnimation != string.Empty)
                {
                    def.animationToPlay = obstacleAnimationType;
                }

                if (obstacleHitSound != string.Empty)
                {
                    def.hitSoundToPlay = obstacleHitSoundType;
                }

                if (obstacleIdleSound != string.Empty)
                {
                    def.idleSoundToPlay = obstacleIdleSoundType;
                }

                newTile.Obstacles[j] = def;
            }

            // The tile is added only after all of its sections parse, so an exception partway
            // through leaves that tile out. Tiles added earlier stay in the dictionary.
            dict.Add(newTile.Name, newTile);
        }
    }

    /// <summary>
    /// Each of the name-to-enum helpers that follow casts the result of Enum.Parse. Input must
    /// match a member name exactly, for example "Straight" but not "straight", or an exception is
    /// thrown.
    /// </summary>
    public enCellType GetTileTypeFromName(string type)
    {
        return (enCellType)Enum.Parse(typeof(enCellType), type);
    }

    public AGObstacleType GetObstacleTypeFromName(string type)
    {
        return (AGObstacleType)Enum.Parse(typeof(AGObstacleType), type);
    }

    public PowerUpType GetPowerupTypeFromName(string type)
    {
        return (PowerUpType)Enum.Parse(typeof(PowerUpType), type);
    }

    public CoinCurveGenerator.JumpType GetJumpTypeFromName(string type)
    {
        return (CoinCurveGenerator.JumpType)Enum.Parse(typeof(CoinCurveGenerator.JumpType), type);
    }

    public AGObstacleDefinition.AnimationType GetObstacleAnimationTypeFromName(string animation)
    {
        return (AGObstacleDefinition.AnimationType)Enum.Parse(typeof(AGObstacleDefinition.AnimationType), animation);
    }

    public AGObstacleDefinition.HitSound GetObstacleHitSoundFromName(string sound)
    {
        return (AGObstacleDefinition.HitSound)Enum.Parse(typeof(AGObstacleDefinition.HitSound), sound);
    }

    public AGObstacleDefinition.IdleSound GetObstacleIdleSoundFromName(string sound)
    {
        return (AGObstacleDefinition.IdleSound)Enum.Parse(typeof(AGObstacleDefinition.IdleSound), sound);
    }

    /// <summary>
    /// Unlike the other helpers, this one accepts an empty string and falls back instead of
    /// throwing.
    /// </summary>
    public WrapMode GetWrapModeFromName(string type)
    {
        if (type != string.Empty)
        {
            return (WrapMode)Enum.Parse(typeof(WrapMode), type);
        }

        return WrapMode.ClampForever;
    }

    /// <summary>
    /// Expects "x,y,z" with comma separators. For example, "1.5,0,-2" gives (1.5, 0, -2). Parts
    /// after the third are ignored, and fewer than three parts throws IndexOutOfRangeException.
    /// </summary>
    public Vector3 GetVectorFromString(string vect)
    {
        string[] split = vect.Split(',');

        float x = FloatExtensions.FloatForeignCharacterParse(split[0]);
        float y = FloatExtensions.FloatForeignCharacterParse(split[1]);
        float z = FloatExtensions.FloatForeignCharacterParse(split[2]);

        return new Vector3(x, y, z);
    }
}
