using UnityEngine;

/// <summary>
/// Thin wrapper that forwards leader and ownership flags to the GangWarCharacter on the same
/// object, found on first use.
/// </summary>
public class GangWarMove : MonoBehaviour {

	GangWarCharacter character ;
	GangWarCharacter Character {
		get {
			if (character == null) {
				character = GetComponent<GangWarCharacter>();
			}
			return character ;
		}
	}

	public void SetLoc (int from ,int loc) {
		
	}

	public void SetIsLeader (bool isLeader) {
		Character.SetIsLeader (isLeader);
	}

	public void SetIsMine (bool isMine) {
		Character.SetIsMine (isMine);
	}
}
