/*
 * Spawns pickable objects inside a box collider's area at random intervals. Each time the interval
 * is exceeded, Update takes a random prefab from the pool, places it at a random point, rotates it
 * and gives it a random lifetime. Every spawned object is tracked so that ShutDown can hide all of
 * them along with the generator.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameAreaObjectsGenerator : SceneSingleton<GameAreaObjectsGenerator>
{
	public BoxCollider2D SpawnBox;
	
	public List<GameAreaObject> gameAreaPrefabs;
	
	public float spawnIntervalRandomMin;
	public float spawnIntervalRandomMax;
	
	public float lifeTimeRandomMin;
	public float lifeTimeRandomMax;
	
	float _timeSinceLastSpawn;
	float _nextSpawnIn;
	Vector2 _spawnBoxLeftBottom;
	Vector2 _spawnBoxRightTop;
	
	List<GameObject> _gameAreaObjects = new List<GameObject>();
	
	public void Start ()
	{
		// The first interval; each spawn draws the next.
		_nextSpawnIn = Random.Range(spawnIntervalRandomMin, spawnIntervalRandomMax);
		// The corners are the center plus or minus half the size; for example, center (0,0) and
		// size (4,2) give (-2,-1) and (2,1).
		_spawnBoxLeftBottom = new Vector2( SpawnBox.center.x - (SpawnBox.size.x / 2), SpawnBox.center.y - (SpawnBox.size.y / 2)   );
		_spawnBoxRightTop = new Vector2( SpawnBox.center.x + (SpawnBox.size.x / 2), SpawnBox.center.y + (SpawnBox.size.y / 2)   );
	}
    public void OnDrawGizmos()
    {
		
		Debug.DrawLine(_spawnBoxRightTop, _spawnBoxLeftBottom );
	}
	public void Update ()
	{
		_timeSinceLastSpawn += Time.deltaTime;
		
		if (_timeSinceLastSpawn > _nextSpawnIn)
        {
			int spawnIdx = Random.Range(0, gameAreaPrefabs.Count);
			float spawnPosX = Random.Range(_spawnBoxLeftBottom.x, _spawnBoxRightTop.x);
			float spawnPosY = Random.Range(_spawnBoxLeftBottom.y, _spawnBoxRightTop.y);
			// This is the integer overload of Random.Range, so the rotation is a whole number of
			// degrees from 0 to 359.
			float rotation =  Random.Range(0, 360);
			float lifeTime = Random.Range (lifeTimeRandomMin, lifeTimeRandomMax);
			GameObject gameArea = GameObjectCache.Instance.Get(gameAreaPrefabs[spawnIdx].name, (go) => {
				go.transform.position = new Vector3(spawnPosX, spawnPosY, 0);				
				GameAreaObject gameAreaComponent = go.GetComponent<GameAreaObject>();
				gameAreaComponent.Initialize();
				// Raises the lifetime to at least fadeInTime + fadeOutTime, so the fade-out window
				// never opens before the fade-in has finished.
				if (lifeTime < gameAreaComponent.fadeInTime + gameAreaComponent.fadeOutTime)
					lifeTime = gameAreaComponent.fadeInTime + gameAreaComponent.fadeOutTime;
				gameAreaComponent.lifeTime = lifeTime;
				go.transform.Rotate(0, 0, rotation);
			}, () => Instantiate(gameAreaPrefabs[spawnIdx].gameObject) as GameObject);
			// The cache hands back pooled objects, so this Contains check keeps each object in the
			// list only once.
			if (_gameAreaObjects.Contains(gameArea) == false)
				_gameAreaObjects.Add(gameArea);

			_timeSinceLastSpawn = 0;
			_nextSpawnIn = Random.Range(spawnIntervalRandomMin, spawnIntervalRandomMax);
		}
	}
	
	public void ShutDown()
    {
		foreach (GameObject go in _gameAreaObjects)
        {
			go.SetActive(false);
        }
		gameObject.SetActive(false);
	}
}
