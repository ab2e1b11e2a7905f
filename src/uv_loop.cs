[global::System.Serializable]
public partial class uv_loop : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.Vector2 scrollSpeed;
    public uv_loop() {
    }
    public virtual void Update() {
        // Offset comes from total elapsed time, not per-frame steps: scrollSpeed (0.5, 0) at 2
        // seconds gives (-1, 0).
        global::UnityEngine.Vector2 offset = -global::UnityEngine.Time.time * scrollSpeed;
        // Requires a Renderer on this object; its own material instance receives the offset.
        this.GetComponent<global::UnityEngine.Renderer>().material.SetTextureOffset("_MainTex", offset);
    }
    public virtual void Main() {
    }
}
