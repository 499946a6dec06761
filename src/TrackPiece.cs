using UnityEngine;

/// <summary>
/// One piece of track. The player resumes a run at StartNode, facing EndNode.
/// </summary>
public class TrackPiece : MonoBehaviour {
	public GameObject StartNode;
	public GameObject EndNode;
}
