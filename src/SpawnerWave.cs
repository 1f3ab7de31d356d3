/*
 * Enemy type numbers for one wave, spawned in this order by Spawner.CreateEnemies.
 */
using UnityEngine;

public class SpawnerWave : MonoBehaviour
{
    public int[] Enemies;
}
