/*
 * Pools GameObjects under string keys. Get reactivates and initializes the first inactive object
 * under a key; otherwise it creates one, either with the create callback or as an empty
 * GameObject, initializes it and stores it under that key. Return only deactivates an object,
 * which is what lets Get reuse it. Clear forgets every entry, and the single shared instance comes
 * from Singleton through the protected constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectCache
{
	public delegate GameObject Create();
	public delegate void Initialize(GameObject obj);
	
	Dictionary<string, List<GameObject>> _gameObjects = new Dictionary<string, List<GameObject>>();
	
	protected GameObjectCache()
	{ }
	
	public static GameObjectCache Instance
	{
		get { return Singleton<GameObjectCache>.Instance; }
	}
	
	public GameObject Get(string key, Initialize init = null, Create create = null)
	{
		foreach(KeyValuePair<string, List<GameObject>> entry in _gameObjects)
		{
			if (entry.Key == key)
			{
				foreach(GameObject go in entry.Value)
				{
					if(!go.activeInHierarchy)
					{
						go.SetActive(true);
						if (init != null) {
							init(go);
						}
						return go;
					}
				}
			}
		}
		
		GameObject obj;
		if (create != null)
			 obj = create();
		else
			obj = new GameObject();
		
		if (init != null) {
			init(obj);
		}
		if (!_gameObjects.ContainsKey(key))
        {
			List<GameObject> list = new List<GameObject>();
			list.Add(obj);
			_gameObjects.Add(key, list);
		}
		else {
			_gameObjects[key].Add(obj);
		}
		
		return obj;
	}
	
	public void Return(GameObject obj) {
		obj.SetActive(false);
	}
	
	public void Remove(GameObject obj) {
		if (_gameObjects.ContainsKey(obj.name)) {
			_gameObjects[obj.name].Remove(obj);
		}
	}
	
	public void Clear()
	{
		_gameObjects.Clear();
	}
}
