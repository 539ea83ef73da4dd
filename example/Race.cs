/*
 * Sets up an opponent at the origin whose racer entry points it at a waypoint 300 ahead, a tagged
 * rock of radius 1 just right of that path, and a half-zoom minimap with one marker for the player
 * and one for the opponent. Each second it prints the opponent's position and heading and both
 * markers' map positions.
 */
#:project ../src/Scripts.csproj
// Plays Unity's part: builds a small scene and runs 25 one-second frames.
using UnityEngine;

GameObject Place(string name, float x, float z)
{
	GameObject placed = new GameObject(name);
	placed.transform.position = new Vector3(x, 0, z);
	return placed;
}

Place("Player", 20, 30);
// The array has a single entry at index 0, and the car below sets no opponentNumber.
new GameObject("Race Scene Manager").AddComponent<RG_SceneManager>().racerInfo =
	new[] { new RacerInfo { currentWaypoint = Place("Waypoint", 0, 300).transform } };
GameObject rock = Place("Rock", 3, 5);
rock.tag = "Obstacle";
rock.AddComponent<Collider>().radius = 1;
RG_AIHelper car = Place("Opponent", 0, 0).AddComponent<RG_AIHelper>();
car.avoidTagName = "Obstacle";
car.rotationSpeed = 30;
car.forwardHitLength = 10;
car.rightAngleDegree = 30;
car.leftAngleDegree = -30;
car.resetAfter = 20;
car.respawnYOffset = 1;

GameObject map = new GameObject("MiniMap");
// The map spans -50 to 50 on both axes, so at zoom 0.5 the player at x 20, z 30 maps to (10, 15),
// inside the edge.
map.AddComponent<RectTransform>().rect = new Rect(-50, -50, 100, 100);
map.AddComponent<MiniMap>().zoomLevel = 0.5f;
MiniMapMarker Marker()
{
	GameObject marker = new GameObject("Marker");
	marker.AddComponent<RectTransform>().parent = map.transform;
	return marker.AddComponent<MiniMapMarker>();
}
MiniMapMarker playerMarker = Marker(), carMarker = Marker();
playerMarker.targetPlayer = true;
carMarker.target = car.transform;

string At(Vector3 v) => $"({v.x:F0}, {v.y:F0}, {v.z:F0})";
for (int second = 1; second <= 25; second++)
{
	Engine.Frame(1);
	Console.WriteLine($"{second,2}s opponent {At(car.transform.position)} heading {car.transform.eulerAngles.y:F0}, markers {At(playerMarker.transform.localPosition)} {At(carMarker.transform.localPosition)}");
}
