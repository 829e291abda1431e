/*
 * Checks three components after one frame: AspectMoveController against the main camera's aspect,
 * CollidersGenerator adding a box only to objects with no collider, and DetachedPart's response to
 * a sleeping or paused Rigidbody.
 */
using UnityEngine;
using Xunit;

public class PlacementAndPartsTests : SceneTest
{
	/// <summary>
	/// Expected moves: 1.7 with the iPhone flag and 1.4 with the iPad flag move up by 1, while 1.6
	/// with the iPhone flag stays put.
	/// </summary>
	[Theory]
	[InlineData(1.7f, true, 1f)]
	[InlineData(1.6f, true, 0f)]
	[InlineData(1.4f, false, 1f)]
	public void AspectMoveControllerMovesByOffsetOnlyForItsWideAspect(float aspect, bool iphoneWide, float y)
	{
		new GameObject("Main Camera").AddComponent<Camera>().aspect = aspect;
		AspectMoveController sign = new GameObject("Sign").AddComponent<AspectMoveController>();
		sign.iphoneWide = iphoneWide;
		sign.ipadWide = !iphoneWide;
		sign.offset = new Vector3(0f, 1f, 0f);
		Run(1);
		Assert.Equal(y, sign.transform.position.y);
	}

	[Fact]
	public void CollidersGeneratorAddsABoxColliderOnlyWhereNoColliderIs()
	{
		CollidersGenerator bare = new GameObject("Crate").AddComponent<CollidersGenerator>();
		Collider wall = new GameObject("Wall").AddComponent<Collider>();
		wall.gameObject.AddComponent<CollidersGenerator>();
		Run(1);
		Assert.NotNull(bare.GetComponent<BoxCollider>());
		Assert.Null(wall.GetComponent<BoxCollider>());
	}

	[Fact]
	public void DetachedPartStopsCollidingOnceAsleepAndPausesItsBody()
	{
		Rigidbody body = new GameObject("Bumper").AddComponent<Rigidbody>();
		Collider collider = body.gameObject.AddComponent<BoxCollider>();
		DetachedPart part = body.gameObject.AddComponent<DetachedPart>();
		Run(1);
		part.Pause(true);
		Assert.True(body.isKinematic && body.IsSleeping());
		Run(1);
		part.Pause(false);
		Assert.False(body.isKinematic || body.IsSleeping());
		Assert.True(body.detectCollisions && collider.enabled && body.useGravity);
		// Sleep only sets a flag here; the following frame is when the part is expected to turn
		// off collisions, its collider and gravity.
		body.Sleep();
		Run(1);
		Assert.False(body.detectCollisions || collider.enabled || body.useGravity);
	}
}
