/*
 * Plain data for one tile of a segment: spawn range, cell type, coin, powerup and obstacle
 * placements, and a camera effect; StraightEmpty is a shared empty run tile.
 */
using System;
using UnityEngine;

public class AVTile
{
    public float MinSpawn;
    public float MaxSpawn;
    public string Name;
    public string Segment = String.Empty;

    public enCellType Type;

    public Vector3[] CoinLocations;
    public AVCoinCurveDefinition[] CoinCurves;
    public AVPowerupDefinition[] Powerups;
    public AGObstacleDefinition[] Obstacles;
    public string CameraEffect;

    public static AVTile StraightEmpty = new AVTile()
    {
        Name = "Straight empty",
        Type = enCellType.Run
    };
}
