/*
 * Spawns EnemyPref at a random ListPostion point under MapParrent every timeInSec seconds and
 * destroys each copy 10 seconds later.
 */
using UnityEngine;

public class UIInstanEnemyManager : MonoBehaviour
{
    public GameObject EnemyPref;
    public Transform[] ListPostion;
    public Transform MapParrent;
    public float countime = 0f, timeInSec = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
    }
    private void FixedUpdate()
    {
        if (countime >= timeInSec)
        {
            var enemy = Instantiate(EnemyPref);
            // The integer Random.Range excludes the upper bound, so the index stays within the
            // array; ListPostion must not be empty.
            var indexpos = Random.Range(0, ListPostion.Length);
            enemy.transform.position = ListPostion[indexpos].position;
            enemy.transform.SetParent(MapParrent);
            Destroy(enemy, 10);
            countime = 0;
        }
        else
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer advances
            // once per physics step rather than per frame.
            countime += Time.deltaTime;
        }
    }
}
