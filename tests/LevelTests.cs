using System.Linq;
using UnityEngine;
using Xunit;

// J15–J19: the puzzles, devices, scripted moments and moving objects of a level, wired as its
// scene events would.
public class LevelTests : GameTest
{
	[Fact]
	public void J19_MagnetEasesToItsPose_MoveStepsAlongItsAxis_SetParentKeepsTheWorldPose()
	{
		var holder = new GameObject("Holder").transform;
		holder.position = new Vector3(10, 0, 0);
		var magnet = Add<Transform_Magnet>();
		magnet.transform.SetParent(holder);
		magnet.position = new Vector3(0, 1, 0);
		magnet.rotation = new Vector3(0, 90, 0);
		var mover = Add<Transform_Move>();
		mover.transform.rotation = Quaternion.Euler(0, 90, 0);
		mover.speed = 0.1f;
		mover.myMove = new Vector3(0, 0.5f, 0);
		Frames(1);
		Assert.Equal(0.1f, magnet.transform.localPosition.y, 4);
		Assert.Equal(Vector3.zero, mover.transform.position);

		mover.Activation(true);
		Frames(100);
		Assert.Equal(1, magnet.transform.position.y, 3);
		Assert.Equal(10, magnet.transform.position.x, 3);
		Assert.Equal(90, magnet.transform.eulerAngles.y, 1);
		Assert.Equal(10, mover.transform.position.x, 3);
		Assert.Equal(50, mover.transform.position.y, 3);

		var setter = Add<Transform_SetParent>();
		setter.transform.position = new Vector3(1, 2, 3);
		setter.ParentHierarchy(magnet.transform);
		Assert.Equal(3, setter.transform.position.z, 4);
		holder.position = new Vector3(20, 0, 0);
		Assert.Equal(11, setter.transform.position.x, 3);
		setter.ParentHierarchy(null);
		Assert.Equal(11, setter.transform.position.x, 3);
		Assert.Null(setter.transform.parent);
	}
}
