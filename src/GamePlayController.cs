using UnityEngine;

/// <summary>
/// State of the drive that outlives a single car: EnemyCollision counts each enemy killed here.
/// </summary>
public class GamePlayController : MonoBehaviour
{
	public static int EnemyKilled;
}
