/*
 * xUnit checks of the minimap marker and the opponent AI, driven through the stub engine. Each
 * test first clears the scene with Engine.NewScene, builds its objects, advances one-second
 * Engine.Frame steps and then asserts on transforms.
 */
using UnityEngine;
using Xunit;

// One class: the tests share one scene.
public class Tests
{
	[Fact]
	public void MarkerFollowsThePlayerAndStaysOnTheMapEdge()
	{
		Engine.NewScene();
		GameObject map = new GameObject("Map");
		map.AddComponent<RectTransform>().rect = new Rect(-50, -50, 100, 100);
		map.AddComponent<MiniMap>().zoomLevel = 2;
		GameObject marker = new GameObject("Marker");
		RectTransform markerTransform = marker.AddComponent<RectTransform>();
		markerTransform.parent = map.transform;
		marker.AddComponent<MiniMapMarker>().targetPlayer = true;
		Transform player = new GameObject("Player").transform;
		player.position = new Vector3(10, 0, -5);
		player.Rotate(0, 90, 0);

		Engine.Frame(1);
		// The player's x 10 and z -5 times zoom 2 give (20, -10), and TransformRotation turns yaw
		// 90 into -90 about z.
		Assert.Equal(new Vector3(20, -10, 0), markerTransform.localPosition);
		Assert.Equal(new Vector3(2, 2, 1), markerTransform.localScale);
		Assert.Equal(-90, markerTransform.localEulerAngles.z, 2);

		player.position = new Vector3(100, 0, -1000);
		Engine.Frame(1);
		// After zoom, (200, -2000) falls outside the rect and MarkerOnBorder clamps it to the
		// corner (50, -50).
		Assert.Equal(new Vector3(50, -50, 0), markerTransform.localPosition);
	}

	static RG_AIHelper Car()
	{
		Engine.NewScene();
		Transform waypoint = new GameObject("Waypoint").transform;
		waypoint.position = new Vector3(0, 1, 300);
		// Index 0 is null, so the car needs opponentNumber 1 to find its waypoint. That waypoint
		// sits at y 1, so a respawn with offset 2 lands at y 3.
		new GameObject("Race Scene Manager").AddComponent<RG_SceneManager>().racerInfo = new[] { null, new RacerInfo { currentWaypoint = waypoint } };
		RG_AIHelper car = new GameObject("Car").AddComponent<RG_AIHelper>();
		car.opponentNumber = 1;
		car.avoidTagName = "Wall";
		car.rotationSpeed = 10;
		car.forwardHitLength = 10;
		car.rightAngleDegree = 30;
		car.leftAngleDegree = -30;
		car.resetAfter = 20;
		car.respawnYOffset = 2;
		return car;
	}

	[Theory]
	[InlineData("Wall", 10, new[] { -3f })]
	[InlineData("Wall", 350, new[] { 3f, -3f })]
	[InlineData("Tree", 10, new[] { 3f, -3f })]
	public void SensorsTurnTheCarAwayFromTaggedObstacles(string tag, float heading, float[] obstacleX)
	{
		RG_AIHelper car = Car();
		car.rightHit = true;
		foreach (float x in obstacleX)
		{
			GameObject obstacle = new GameObject("Obstacle");
			// Only the obstacle on the positive-x side takes the given tag; any other is a Wall.
			obstacle.tag = x > 0 ? tag : "Wall";
			obstacle.transform.position = new Vector3(x, 0, 5);
			obstacle.AddComponent<Collider>().radius = 1;
		}
		Engine.Frame(1);
		Assert.Equal(heading, car.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void StuckCarSpinsFromTenSecondsAndRespawnsOnItsWaypoint()
	{
		RG_AIHelper car = Car();
		for (int second = 1; second <= 20; second++)
		{
			Engine.Frame(1);
		}
		Assert.Equal(new Vector3(0, 3, 300), car.transform.position);
		Assert.Equal(0, car.timer);
		Assert.Equal(280, car.transform.eulerAngles.y, 2);
	}
}
