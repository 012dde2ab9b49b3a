/*
 * Deactivates any object that triggers against this wall if it carries a GameAreaObject component;
 * other objects stay untouched.
 */
using UnityEngine;

public class WallControl : OakMonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        GameAreaObject gameAreaObject = other.gameObject.GetComponent<GameAreaObject>();
        if (gameAreaObject != null)
        {
            gameAreaObject.gameObject.SetActive(false);
        }
    }
}
