using UnityEngine;

/// <summary>
/// The snow on Snowfalltriger's field. Nothing calls it, so it has no members.
/// </summary>
public class SnowFalling : MonoBehaviour
{
}
