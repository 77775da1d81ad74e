using UnityEngine;

/// <summary>
/// Marks the rider; GameManager and entityTypes find it by this type.
/// </summary>
public class Player : MonoBehaviour {
}
