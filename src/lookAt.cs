using UnityEngine;

/// <summary>
/// A soldier at a parking spot; once the spot is done he faces his target and walks to it.
/// </summary>
public class lookAt : MonoBehaviour
{
    public Transform target;
    public float speed = 1f;
    bool walking;

    public void StartWalking()
    {
        walking = true;
    }

    void Update()
    {
        if (walking)
        {
            transform.LookAt(target);
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }
}
