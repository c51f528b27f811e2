using UnityEngine;

/// <summary>
/// Thin wrapper that forwards leader and ownership flags to the GangWarCharacter on the same
/// object, found on first use; it walks another player's figure from the point he left to the one he went to, as the
/// player's own figure walks (GangWarCharacterMove), and takes it off there, where the point's count shows him.
/// </summary>
public class GangWarMove : MonoBehaviour {

	GangWarMap map;
	int target = -1;
	GangWarCharacter character ;
	GangWarCharacter Character {
		get {
			if (character == null) {
				character = GetComponent<GangWarCharacter>();
			}
			return character ;
		}
	}

	/// <summary>Stands the figure at the server's point from and walks it to loc (server point n is map point n + 3).</summary>
	public void SetLoc (int from ,int loc) {
		map = GetComponentInParent<GangWarMap> ();
		GangWarMapInfo.Point start = map.mapInfo.points [from + 3];
		transform.localPosition = new Vector3 (start.x, start.y, 0);
		target = loc + 3;
		gameObject.SetActive (true);
		Character.Play ();
	}

	void Update () {
		if (target < 0 || !GangWarCharacterMove.Walk (transform, map, target))
			return;
		Character.curLoc = target;
		target = -1;
		Destroy (gameObject);
	}

	public void SetIsLeader (bool isLeader) {
		Character.SetIsLeader (isLeader);
	}

	public void SetIsMine (bool isMine) {
		Character.SetIsMine (isMine);
	}
}
