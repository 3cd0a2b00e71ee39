/*
 * Spawns one enemy at each marker, picking a random prefab for each, and parents the new enemies
 * under this map object. Enemies already in the list are deactivated first, but they stay in the
 * list, so each call adds a fresh set.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapControlInstantEnemy : MonoBehaviour
{
    public GameObject[] EnemyPref;
    public Transform[] ListTransformEnemy;
    public List<GameObject> _ListEnemy;
    public GameObject Boss;
    public Transform TranBoss;

    public bool active = true;

    // Start is called before the first frame update
    void Start()
    {
        // When active is false, nothing spawns until setonStart is called from outside.
        if (active)
        {
            setonStart();
        }
    }

    public void setonStart() {
        foreach (var i in _ListEnemy)
        {
            i.SetActive(false);
        }

        foreach (var marker in ListTransformEnemy)
        {
            int rand = 0;
            // Random.Range with ints excludes the upper bound, so with three prefabs rand is 0, 1
            // or 2.
            rand = Random.Range(0, EnemyPref.Length);
            GameObject enemy = Instantiate(EnemyPref[rand], marker.transform.position, marker.transform.rotation);
            if (enemy != null)
            {
                enemy.transform.SetParent(transform);
                // The spawned enemy copies the marker's scale as well as its position and
                // rotation.
                enemy.transform.localScale = marker.transform.localScale;
                _ListEnemy.Add(enemy);
            }
        }
    }
}
