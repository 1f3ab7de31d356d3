/*
 * Reads a spawn point's numbered waves and route destinations from its children in Awake, then
 * creates the enemies of a requested wave. Each enemy has its HP and damage multiplied. It is then
 * initialized with this spawner's position, the shared destination list, the next destination
 * index in rotation, and a death callback that lowers EnemyManager's count.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawner : MonoBehaviour
{

    private int destinationIndex = 0;
    private List<Destination> destinations = new List<Destination>();
    private List<SpawnerWave> waves = new List<SpawnerWave>();

    void Awake()
    {
        destinations = InitDestinations();
        waves = InitWaves();
    }

    private void Start()
    {
        // Expects a child named Temp, which is hidden once the scene starts.
        transform.FindChild("Temp").gameObject.SetActive(false);
    }

    /// <summary>
    /// 所有波次数据
    /// </summary>
    /// <returns></returns>
    private List<SpawnerWave> InitWaves()
    {
        List<SpawnerWave> w = new List<SpawnerWave>();
        // Children Waves/Wave0, Waves/Wave1 and so on are read until the first missing number, up
        // to 999 of them.
        for (int i = 0; i < 999; i++)
        {
            Transform child = transform.FindChild("Waves/Wave" + i);
            if (child == null)
            {
                break;
            }
            w.Add(child.GetComponent<SpawnerWave>());
        }
        return w;
    }

    /// <summary>
    /// 所有移动点数据
    /// </summary>
    /// <returns></returns>
    private List<Destination> InitDestinations()
    {
        List<Destination> d = new List<Destination>();
        for (int i = 0; i < 999; i++)
        {
            Transform child = transform.FindChild("Destinations/Destination" + i);
            if (child == null)
            {
                break;
            }
            d.Add(child.GetComponent<Destination>());
        }
        return d;
    }

    public void CreateEnemies(int waveIndex, int hpMultiple, int damageMultiple)
    {
        int[] enemiesType = waves[waveIndex].Enemies;
        for (int i = 0; i < enemiesType.Length; i++)
        {
            int enemyType;
            // In endless mode, during the first three endless waves (endlessWaveCount 0 to 2),
            // elite privates are replaced by ordinary privates.
            if (GameConst.mapType == MapType.Endless && EnemyManager.GetInstance().endlessWaveCount < 3 && enemiesType[i] == GameConst.ENEMY_TYPE_PRIVATE_ELITE)
            {//endless不能使用僵尸
                enemyType = GameConst.ENEMY_TYPE_PRIVATE;
            }
            else
            {
                enemyType = enemiesType[i];
            }
            InitEnemy(enemyType, hpMultiple, damageMultiple);
            EnemyManager.GetInstance().AddEnemyCount();
        }
    }

    private void InitEnemy(int enemyType, int hpMultiple, int damageMultiple)
    {
        GameObject go = EnemyManager.GetInstance().LoadEnemy(enemyType, null);
        Enemy enemy = go.GetComponent<Enemy>();
        enemy.enemyType = enemyType;
        //hp  damage加强
        enemy.HP *= hpMultiple;
        enemy.Damage *= damageMultiple;
        enemy.Init(transform.position, destinations, GetNextDestinationIndex(), OnEnemyDied);
    }

    private int GetNextDestinationIndex()
    {
        // Round robin: with three destinations, successive enemies get 0, 1, 2, 0, 1 and so on.
        if (destinationIndex >= destinations.Count)
        {
            destinationIndex = 0;
        }
        return destinationIndex++;
    }

    private void OnEnemyDied(Enemy enemy)
    {
        EnemyManager.SetLastDiedEnemy(enemy);
        EnemyManager.GetInstance().MinusEnemyCount();
    }

    public List<Destination> GetDestinations()
    {
        return destinations;
    }
}
