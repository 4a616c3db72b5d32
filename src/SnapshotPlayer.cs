/*
 * Builds a posed figure for a snapshot view. Awake caches PlayerData. Start then loads the avatar
 * and board prefabs whose ids PlayerData holds as last chosen, instantiates both as children at
 * the local origin, moves them to the Snapshot layer and finally tilts this parent. Awake must run
 * before Start so that playerData is set when the ids are read.
 */
using System;
using UnityEngine;

[Serializable]
public class SnapshotPlayer : MonoBehaviour {
	private PlayerData playerData;
	
	public SnapshotPlayer() {
	}
	
	public virtual void Awake() {
		findComponents();
	}
	
	public virtual void findComponents() {
		playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
	}
	
	public virtual void Start() {
		addAvatar();
		addBoard();
		setPose();
	}
	
	public virtual void Update() {
	}
	
	public virtual void addAvatar() {
		int lastAvatarId = playerData.lastAvatarId;
		string modelName = playerData.getAvatarName(lastAvatarId);
		GameObject avatarModel = (GameObject)Resources.Load("avatars/" + modelName);
		GameObject cAvatarModel = UnityEngine.Object.Instantiate<GameObject>(avatarModel);
		cAvatarModel.transform.parent = transform;
		cAvatarModel.transform.localPosition = new Vector3(0, 0, 0);
		// World rotation is zeroed here, so once setPose turns the parent the model takes on
		// exactly the parent's tilt.
		cAvatarModel.transform.eulerAngles = new Vector3(0, 0, 0);
		cAvatarModel.layer = LayerMask.NameToLayer("Snapshot");
		// Iterating a Transform yields only direct children, so deeper descendants keep the layer
		// their prefab gave them.
		foreach (Transform child in cAvatarModel.transform) {
			child.gameObject.layer = LayerMask.NameToLayer("Snapshot");
		}
	}
	
	public virtual void addBoard() {
		int lastBoardId = playerData.lastBoardId;
		string boardName = playerData.getBoardName(lastBoardId);
		GameObject boardModel = (GameObject)Resources.Load("boards/" + boardName);
		GameObject cBoardModel = UnityEngine.Object.Instantiate<GameObject>(boardModel);
		cBoardModel.transform.parent = transform;
		cBoardModel.transform.localPosition = new Vector3(0, 0, 0);
		cBoardModel.transform.eulerAngles = new Vector3(0, 0, 0);
		cBoardModel.layer = LayerMask.NameToLayer("Snapshot");
		foreach (Transform child in cBoardModel.transform) {
			child.gameObject.layer = LayerMask.NameToLayer("Snapshot");
		}
	}
	
	public virtual void setPose() {
		// Sets world rotation to x 20, y 140, z -20 one axis at a time, reading eulerAngles back
		// before each write so the axes already set are carried forward.
		Vector3 angles = transform.eulerAngles;
		angles.x = 20;
		transform.eulerAngles = angles;
		angles = transform.eulerAngles;
		angles.y = 140;
		transform.eulerAngles = angles;
		angles = transform.eulerAngles;
		angles.z = -20;
		transform.eulerAngles = angles;
	}
}
