using UnityEngine;

public class WallControl : OakMonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        // Objects without a GameAreaObject component pass through the wall untouched.
        GameAreaObject gaO = other.gameObject.GetComponent<GameAreaObject>();
        if (gaO != null)
        {
            gaO.gameObject.SetActive(false);
        }
    }
}
