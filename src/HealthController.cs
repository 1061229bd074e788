using UnityEngine;

/// <summary>Marks what can take damage; a completed mission disables every one.</summary>
public class HealthController : MonoBehaviour
{
}
