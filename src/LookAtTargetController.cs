using UnityEngine;

/// <summary>
/// The helicopter's arrow; it faces its Target once LevelsArchitecture has given one.
/// </summary>
public class LookAtTargetController : MonoBehaviour
{
    public Transform Target;

    void Update()
    {
        if (Target != null)
        {
            transform.LookAt(Target);
        }
    }
}
