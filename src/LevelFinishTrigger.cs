using UnityEngine;

/// <summary>
/// Marks a level's finish line.
/// </summary>
public class LevelFinishTrigger : MonoBehaviour {
}
