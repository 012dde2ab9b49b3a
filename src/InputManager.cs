/*
 * On each left click, casts a ray from the main camera through the mouse position. The ray tests
 * only the game-area-objects layer and picks the GameAreaObject it hits, if there is one.
 */
using UnityEngine;

public class InputManager : OakMonoBehaviour
{
	protected override void Awake()
	{
		base.Awake();
	}
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		if(Input.GetMouseButtonDown(0))
        {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			Debug.DrawRay(ray.origin, ray.direction * 30, Color.yellow);
	
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer(GlobalConstants.GameAreaObjectsLayerName)))
			{
				GameAreaObject gameAreaObject = hit.collider.gameObject.GetComponent<GameAreaObject>();
				if (gameAreaObject != null)
					gameAreaObject.GetPicked();
			}
		}	
	}
}
