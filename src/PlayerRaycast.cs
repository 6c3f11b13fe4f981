/*
 * Casts a ray forward each frame into the public hit field; hide is only stored here.
 */
using UnityEngine;

public class PlayerRaycast : MonoBehaviour
{
    public RaycastHit hit;
    public bool hide;
    private void Update()
    {
        Physics.Raycast(transform.position, transform.forward, out hit);
    }
}
