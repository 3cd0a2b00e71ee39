/*
 * Tracks killer-mode progress by counting Enemy_stickman-tagged objects that are not dead. It
 * shows that count and a health number as "X n" text. Each enemy death event triggers a recount
 * and then posts OnPlayerCompleted with true when none remain, or false otherwise. The map
 * controller calls setonStart after spawning a new map.
 */
using UnityEngine;
using UnityEngine.UI;

public class killermode : MonoBehaviour {

    public Text txtHealth;

    public Text txtNumEnemy;

    public int NumEnemy;

    public int numHealth;

    GameObject[] ListEnemy;

    GameController _GameCtrl;

    void Awake()
    {

    }
    void Start() {
        _GameCtrl = GetComponent<GameController>();

        this.RegisterListener(EventID.OnEnemyDie, (param) => OnPostEventEnemyDie());
    }

    void OnPostEventEnemyDie()
    {
        setonStart();

        NumEnemy = CountLivingEnemies();
        if (NumEnemy > 0)
        {
            this.PostEvent(EventID.OnPlayerCompleted, false);
        }
        else
        {
            this.PostEvent(EventID.OnPlayerCompleted, true);
            numHealth = 0;
        }
    }

    public void setonStart() {
        NumEnemy = CountLivingEnemies();
        setupUI();
    }


    public void setupUI() {
        // Either label may be left unassigned, and each one is updated only if present.
        if (txtNumEnemy != null)
        {
            txtNumEnemy.text = "X " + NumEnemy;
        }
        if (txtHealth != null)
        {
            txtHealth.text = "X " + numHealth;
        }
    }

    int CountLivingEnemies() {
        int num = 0;
        ListEnemy = GameObject.FindGameObjectsWithTag("Enemy_stickman");
        foreach (GameObject enemy in ListEnemy)
        {
            // Every Enemy_stickman-tagged object must carry an Enemy_Stickman component.
            if (enemy.GetComponent<Enemy_Stickman>().isdeath == false)
            {
                num++;
            }
        }
        return num;
    }

    public void setnumHealth() {
        // The health label shows this value only on the next setupUI call.
        numHealth = 2;
    }
}
