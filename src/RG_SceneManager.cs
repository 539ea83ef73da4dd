using UnityEngine;

public class RG_SceneManager : MonoBehaviour
{
	// One entry per racer, indexed by opponentNumber; the scene fills them.
	public RacerInfo[] racerInfo;
}

[System.Serializable]
public class RacerInfo
{
	public Transform currentWaypoint;
}
