public class GameConstants {
    public static bool CompileForAmazonAppStore = false;
    public static enCellType[] TutorialCells = new enCellType[] {
        enCellType.Run,
    };
    public static string VersionNumber {
        get {
            if (CompileForAmazonAppStore) {
                return "1.0.0.amzn";
            }
            return _BaseVersionNumber;
        }
    }
    public const float MinTimeBetweenPowerups = 9f;
    public const float TimeBetweenHelmets = 5f;
    public const float HelmetLength = 30;
    public const float TimeBeforePowerupSpawn = 25f;
    public const int PricePerMissionStar = 2500;
    public const string VideoStringRessurection = "ressurection";
    public const int CoinsForFriendsRun = 250;
    /// <summary>
    /// SPAWNING
    /// </summary>
    public const float GlobalPowerupChance = 15.0f;
    public const float GlobalPowerupChanceHighSpeed = 35.0f;
    public const float GlobalLetterChance = 100.0f;
    public const float GlobalMysteryBoxChance = 40.0f;
    /// <summary>
    /// PLAYER
    /// </summary>
    public const float StartPosZ = -5.8f;
    public const float MaxGliderTap = 16f;
    public const float MaxGliderLevel = 1f;
    public const float GliderTapDropSpeed = 0.1f;
    public const string FacebookAppID = "YOUR_FACEBOOK_APP_ID";
    private const string _BaseVersionNumber = "1.0.0";
    /// <summary>
    /// MOUNT
    /// </summary>
    public const float MountTimeBetweenSpawns = 1.0f;
    public const int MountSpawnChance = 100;
    /// <summary>
    /// Manhole
    /// </summary>
    public const float ManholePopupSpeed = 2f;
    /// <summary>
    /// Action controller
    /// </summary>
    public const float ActionMaxTimeAllowed = 0.4f;

    /// <summary>
    /// Inventory
    /// </summary>
    public const int GemPack1Amount = 25;
    public const int GemPack2Amount = 110;
    public const int GemPack3Amount = 300;
    public const int GemPack4Amount = 700;
    /// <summary>
    /// Coin Packs
    /// </summary>
    public const int CoinPack1Amount = 7000;
    public const int CoinPack2Amount = 40000;
    public const int CoinPack3Amount = 180000;
    public const int CoinPack4Amount = 495000;
    public const int CoinPack5Amount = 1100000;
    
    /// <summary>
    /// Specifies how high the camera must be before we perform the start up smoothing.
    /// </summary>
    public const float    SMOOTH_START_HEIGHT        =   0.89f;  

    /// <summary>
    /// Camera
    /// </summary>
    public const float    CameraStartDamping         =   2f;
    public const float    CameraEndDamping           =   5f; 
    public const float    CameraNormalDistance       =   4f;
    public const float    CameraChaseDistance        =   4f;
    public const float    CameraDistanceStartDamping =   100f; 
    public const float    CameraDistanceEndDamping   =   6f; 
    public const float    CameraTargetOffsetForward  =   0.4f;
    public const float    CameraTargetOffsetUp       =   1.0f;
    public const float    CameraSlideDuck            =   -1f;
    public const float    CameraPipeDuck             =   -1.315f;
    public const float    CameraBridgeDuck           =   -0.8f;
    public const float    CameraHeightLevelSeperator =   0.28f;
    public const float    CameraHeightLevelUpDamping=   4.4f;
    public const float    CameraSlideDamping         =   5f;
    public const float    CameraPipeDamping          =   8f;
    public const float    CameraBridgeDamping        =   3f;
    public const float    CameraHeightLevelDownDamping  = 2.4f;
    public const float    CameraXLevelDamping        = 8;
    
    /// <summary>
    /// BMXParentControl
    /// </summary>
    public const bool      CanStumble           = false;
    public const float     STUMBLE_DISTANCE     = 0.20f;

    /// <summary>
    /// Speed
    /// </summary>
    public const float     SprintSpeed     = 4.0f;
    public const float     MinSpeed        = 0.4f;
    public const float     MaxSpeed        = 0.8f;
    public const float     TimeTillMaxSpeed = 60f;
    public const float     SensitivityLowest = 0.1f;

    /// <summary>
    /// Random Boxes
    /// </summary>
    public const float MinMysteryBoxChance  = 0f;
    public const float MaxMysteryBoxChance  = 30.0f;
    public const float TimeTillMaxMysteryBox = 600f;


    /// <summary>
    /// CELLS
    /// </summary>
    public const float              CellSpacing                = 39.99f;
    public const float              ScenerySpawnRate           = 0.9f;
    public const float              TileBaseHeightRuin         = -0.1f;
    public const float              TileBaseHeightBridge       = 0.65f;
    public const float              CoinCurveHeightJump        = 1.25f;
    public const float              CoinCurveLengthJump        = 1.0f;
    public const float              CoinCurveHeightRamp        = 1.95f;
    public const float              CoinCurveOffsetStartRamp   = 0.1f;
    public const float             CoinCurveOffsetEndRamp     = 0.1f;
    public const float              CoinCurveLengthRamp        = 1.6f;
    public const float              CoinCurveHeightSpring      = 5.3f;
    public const float              CoinCurveOffsetStartSpring = 0.2f;
    public const float              CoinCurveOffsetEndSpring   = 0.2f;
    public const float              CoinCurveLengthSpring      = 2.5f;

    /// <summary>
    /// Coins and powerups
    /// </summary>
    public const float              CoinHeight                      =   0.5f;
    public const float              CoinLength                      =   0.44f;
    public const float              ChavAttackDistance              =   0.75f;
    public const float              CoinPickupDistance              =   1.0f;
    public const float              PowerupPickupDistance           =   1.0f;
    public const float              RingCheckDistance               =   0.45f;
    public const float              RingCheckDistanceZ              =   1.8f;
    public const float              RingCheckDistanceY              =   0.65f;
    public const float              CoinPickupDistanceY             =   1f;
    public const float              MagnetDistance                  =   10.0f;
    public const float              CoinWidth                       =   0.24f;

    public const float              PlayerBaseHeight                =   0f;
    public const float              PlayerFlyingHeight              =   0.25f;
    public const float              TiltRange                       =   1.5f;
    public const float              TiltSpeed                       =   6.0f;
    public const float              TiltSpeedIncrease               =   0.1f;

    public const float              TiltLerpSpeed                   =   1.5f;

    public const float              JumpSpeedMod                    =   1.3f;
    public const float              PlayerJumpGravity               =   -7.3799996f;
    public const float              PlayerFallGravity               =   -5.3999996f;
    public const float              PlayerJumpForce                 =   3.8400002f;
    public const float              MinCeilingDistance              =   0.01f;
    public const float              SlideMultiplier                 =   1.63f;

    public const int                DistancePerTile                 =   25;
    public const int                DistanceToDisplayCounter        =   250;
    public const int                MaxCells                        =   6;
    public const int                DistanceUntilSlideCells         =   250;
    public const int                DistanceUntilCornerCells        =   500;        
    public const int                DistanceUntilSlideJumpCells     =   750;
    public const int                DistanceUntilJunctionCells      =   1000;
    public const int                DistanceUntilLeftRightCells     =   1000;
    public const int                DistanceUntilDinosaurCells      =   1250;

    public const int                DistanceUntilHardLeftRightCells =   1500;
    public const float              ChanceOfHardLeftRightCell        =   0.2f;


    
    /// <summary>
    /// Special Characters and Animations
    /// </summary>
    public const float              AnimationSpeedJump              =   1f;
    public const float              AnimationSpeedRun               =   3.5f;
    public const float              AnimationSpeedSlide             =   0.7f;
    public const float              AnimationSpeedAttack            =   1.5f;

    /// <summary>
    /// Power Ups
    /// </summary>
    public const float              PowerupMinSpeed                 =   0.4f;
    public const float              PowerupSpeedAdjustRateSlow      =   0.8f;
    public const float              PowerupSpeedAdjustRateFast      =   0.3f;
    public const float              PowerupMaxSpeed                 =   2.0f;

    public const float              PowerupHeight                   =   0.3f;

    public const float              ResurrectionTime                =   29;
    public const float              ResurrectionTimeout             =   4;
    /// <summary>
    /// Obstacles
    /// </summary>
    public const float              ObstacleBrokenTileMinTimer      =   0.425f;
    public const float              ObstacleBrokenTileMaxTimer      =   0.575f;
    public const float              ObstacleJumpMinTimer            =   0.49f;
    public const float              ObstacleJumpMaxTimer            =   0.51f;
    public const float              ObstacleSpawnDistance           =   200f;
    public const float              ObstacleRemoveAfterDropDistance =   60;

    /// <summary>
    /// Coin Trails
    /// </summary>
    public const float              CoinHeightRange                 =   0.075f;
    public const float              CoinHeightCurve                 =   10.0f;
    public const float              CoinHeightOffset                =   0.0f;
    public const float              CoinHeightMultiplier            =   0.4f;
    public const float              CoinSinMultiplier               =   2.53f;

    public const float              CoinNumberPerSpawn              =   4.0f;
    public const float              CoinSpawnChance                 =   0.25f;
    public const int                DoubleCoinChance                =   15;
    public const int                TripleCoinChance                =   15;
    public const float              CoinDualLaneChance              =   0.35f;
    public const int                CoinNumberPerLaneSpawn          =   10;
    public const int                CoinsSpawnedUntilDualLanes      =   500;
    public const float              CoinDiagonalChance              =   0.8f;
    public const int                CoinNumberPerDiagonalSpawn      =   10;
    public const int                CoinsSpawnedUntilDiagonal       =   300;




    /// <summary>
    /// Chasers
    /// </summary>
    public const int                ChaserAmount                    =   3;
    public const bool               RenderChasers                   =   false;
    public const float              ChaserTime                      =   7.5f;

    /// <summary>
    /// Particle Effects
    /// </summary>
    public const int                ParticleSmokeAmount     =   20;

    /// <summary>
    /// Chav Controller
    /// </summary>
    public const float              ChavTileChance          =   0.2f;
    public const int                ChavNumTilesToSpawn     =   5;
    public const float              ChavMaxWidth            =   0.27f;
    public const float              ChavBashFlightWidth     =   0.5f;

    /// <summary>
    /// Hill Parents
    /// </summary>
    public const float              Hill_Down_Offset        =   -10;

    public static bool UsingGems() {
        #if UNITY_IPHONE
        return true;
        #else
        return true;
        #endif
    }
}
