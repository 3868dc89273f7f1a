/*
 * Runs timed enemy rounds. After a 10-second start delay, Update spawns enemies every 2 seconds at
 * one of five random points until curEnemyMax is reached. It then waits until no objects tagged
 * "fan" remain, pauses 5 seconds, raises the quota by one and sends NewRound to roundCounter.
 * Start spawns one of three player prefabs at random. The steps share flags and counters and
 * depend on their order within Update.
 */
using UnityEngine;
 [System.Serializable]
public class RoundController : MonoBehaviour {
	public UnityScript.Lang.Array array;
	public GameObject roundCounter;
public int curRound;
public int curEnemy;
public int curEnemyMax;
public int spawnNumber;
public int charNumber;
public int fanNumber;
public float roundTimer = 5;
public float startTimer = 10;
public float spawnTimer = 2;
public bool gameStart;
public bool reachMax;
public bool reachEnd;
public bool canSpawn;
public bool enemyDead;
public GameObject enemyFan;
public GameObject enemyFan2;
public GameObject enemyFan3;
public GameObject enemyFan4;
public GameObject enemyFan5;
public GameObject enemyFan6;
public GameObject enemyFan7;
public GameObject enemyFan8;
public GameObject enemyFan9;
public GameObject enemyFan10;
public float fanChance;
public GameObject enemyFanToSpawn;
public GameObject enemyControl;
public GameObject playerSpawn;
public GameObject spawnPoint1;
public GameObject spawnPoint2;
public GameObject spawnPoint3;
public GameObject spawnPoint4;
public GameObject spawnPoint5;
public GameObject jack;
public GameObject mark;
public GameObject felix;
public virtual void Start(){
	curRound = 0;
	curEnemyMax = 3;
	gameStart = true;
	reachMax = false;
	reachEnd = false;
	canSpawn = false;
	enemyDead = true;
	// Int Random.Range excludes its upper bound, so charNumber is 0, 1 or 2 and exactly one of the
	// three prefabs below is spawned.
	charNumber = Random.Range(0,3);
	if (charNumber == 0) Instantiate(jack, playerSpawn.transform.position, playerSpawn.transform.rotation);
	if (charNumber == 1) Instantiate(mark, playerSpawn.transform.position, playerSpawn.transform.rotation);
	if (charNumber == 2) Instantiate(felix, playerSpawn.transform.position, playerSpawn.transform.rotation);
}
 public virtual void Update() {
	if (gameStart == true) startTimer -= Time.deltaTime;
	if (startTimer <= 0 && gameStart == true) {
		gameStart = false;
		curRound++;
		canSpawn = true;
	}
	// Uses the fanNumber and fanChance drawn on the previous frame, since the new draws below come
	// after this selection; a fanNumber of 0 to 8 always matches one of these nine lines.
	if (fanNumber == 0) enemyFanToSpawn = enemyFan;
	if (fanNumber == 1) enemyFanToSpawn = enemyFan2;
	if (fanNumber == 2) enemyFanToSpawn = enemyFan3;
	if (fanNumber == 3) enemyFanToSpawn = enemyFan4;
	if (fanNumber == 4) enemyFanToSpawn = enemyFan5;
	if (fanNumber == 5) enemyFanToSpawn = enemyFan6;
	if (fanNumber == 6) enemyFanToSpawn = enemyFan7;
	if (fanNumber == 7) enemyFanToSpawn = enemyFan8;
	if (fanNumber == 8) enemyFanToSpawn = enemyFan9;
	if (fanChance > 95) enemyFanToSpawn = enemyFan10;
	// Runs every frame until the quota is hit, redrawing spawn point and prefab each frame so the
	// values current when spawnTimer expires are the ones used; resetting roundTimer here keeps
	// the between-round pause at 5 seconds.
	if (curRound >= 1 && reachMax == false && curEnemy <= curEnemyMax && canSpawn == true) {
		spawnTimer -= Time.deltaTime;
		enemyDead = false;
		spawnNumber = Random.Range(0,5);
		fanNumber = Random.Range(0,9);
		// An int from 0 to 99; values above 95 give each fan 4 chances in 100 of enemyFan10.
		fanChance = Random.Range(0,100);
		roundTimer = 5;
}
if (spawnTimer <= 0) SpawnEnemy();
 // Example: with curEnemyMax 3, the third SpawnEnemy call sets curEnemy to 3, which stops spawning
 // until the round ends.
 if (curEnemy == curEnemyMax) {
	reachMax = true;
	canSpawn = false;
}
// curEnemy only drops to 0 through the enemyDead reset below, so this fires on the frame after
// that reset.
if (reachMax == true && curEnemy <= 0) {
	reachEnd = true;
	reachMax = false;
}
if (reachEnd == true) roundTimer -= Time.deltaTime;
if (enemyDead == true) {
	curEnemy = 0;
	enemyDead = false;
}
// On the next frame the spawning block resets roundTimer to 5, so this advance runs once per
// round.
if (roundTimer <= 0) {
	reachEnd = false;
	curEnemyMax ++;
	curRound++;
	roundCounter.gameObject.SendMessage("NewRound", SendMessageOptions.DontRequireReceiver);
	canSpawn = true;
}
// Rebuilt every frame after the spawn; a round can only end once no objects tagged "fan" remain.
array = new UnityScript.Lang.Array(GameObject.FindGameObjectsWithTag("fan"));
if (curEnemy >= 3 && array.length <= 0) enemyDead = true;
}
public virtual void SpawnEnemy() {
	curEnemy ++;
	spawnTimer = 2;
	if (spawnNumber == 0){
		Instantiate (enemyFanToSpawn, spawnPoint1.transform.position, spawnPoint1.transform.rotation);
		enemyFanToSpawn = enemyControl;
	}
	if (spawnNumber == 1){
		Instantiate (enemyFanToSpawn, spawnPoint2.transform.position, spawnPoint2.transform.rotation);
		enemyFanToSpawn = enemyControl;
	}
	if (spawnNumber == 2){
		Instantiate (enemyFanToSpawn, spawnPoint3.transform.position, spawnPoint3.transform.rotation);
		enemyFanToSpawn = enemyControl;
	}
	if (spawnNumber == 3){
		Instantiate (enemyFanToSpawn, spawnPoint4.transform.position, spawnPoint4.transform.rotation);
		enemyFanToSpawn = enemyControl;
	}
	if (spawnNumber == 4){
		Instantiate (enemyFanToSpawn, spawnPoint5.transform.position, spawnPoint5.transform.rotation);
		enemyFanToSpawn = enemyControl;
	}
}
}
