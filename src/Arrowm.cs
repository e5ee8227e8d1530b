using UnityEngine;

/// <summary>
/// The guide arrow; it faces the parking spot that LevelsArchitecture gives it.
/// </summary>
public class Arrowm : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        transform.LookAt(target);
    }
}
