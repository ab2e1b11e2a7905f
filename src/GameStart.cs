using UnityEngine;

public class GameStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
    // Unity calls Start once, before this object's first Update.
    GameMgr.Instance.GameStart();
  }
}
