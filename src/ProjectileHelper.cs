using UnityEngine;

/// <summary>
/// One ballistic step: gravity (along y) changes the velocity over deltaTime, and the position
/// moves by the mean velocity of the step.
/// </summary>
public static class ProjectileHelper {

	public static void UpdateProjectile(ref Vector3 position, ref Vector3 velocity, float gravity, float deltaTime)
	{
		Vector3 OldVelocity = velocity;
		velocity = velocity + new Vector3(0, gravity * deltaTime, 0);
		position = position + (OldVelocity + velocity) * 0.5f * deltaTime;
	}
}
