/*
 * Static helpers that the Lua scripts call to move, scale, rotate, parent, show and animate scene
 * objects and UI nodes, and to query the camera, physics raycasts and the device. Most methods
 * come in pairs: a GameObject form that does the work and a Component form that forwards its
 * gameObject, so a change belongs in the GameObject overload. The shared state is two static
 * fields. One is the duration used by the DOUIMoveX/Y tweens. The other is the plane that
 * CreateScenePlane stores and ScreenPointToPlane reads, so CreateScenePlane has to run first. Most
 * helpers fetch a component with GetComponent and use it without a null check, so the object must
 * carry that component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Profiling;
using DG.Tweening;

/// <summary>
/// Scene-object helpers for the Lua scripts (bound by ObjUtilWrap). The Component forms act on the
/// component's GameObject.
/// </summary>
public class ObjUtil
{
    /// <summary>
    /// Seconds, as DOTween durations are; nothing in this class assigns it, so every UI slide lasts
    /// this long.
    /// </summary>
    static float m_fUIMoveTime = 0.3f;     // DOUIMoveX/Y 的移动时间
    /// <summary>
    /// Plane is a struct, so each CreateScenePlane call replaces the stored value and later reads
    /// see only the latest one.
    /// </summary>
    static Plane m_ScenePlane;              // CreateScenePlane 创建的场景平面

    //---------------------------------------------------------
    // 位置

    public static void SetPos(GameObject go, float x, float y)
    {
        // Keeps the current world z, so only x and y change; an object at (1,2,5) given (3,4) ends
        // at (3,4,5).
        go.transform.position = new Vector3(x, y, go.transform.position.z);
    }

    public static void SetPos(Component obj, float x, float y)
    {
        // The component and its GameObject share one transform, so forwarding gives the same
        // result.
        SetPos(obj.gameObject, x, y);
    }

    public static void SetPos(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
    }

    public static void SetPos(Component obj, float x, float y, float z)
    {
        SetPos(obj.gameObject, x, y, z);
    }

    /// <summary>
    /// Places a UI node over the world position vPos: the main camera's screen point of vPos,
    /// times fPers (canvas units per screen pixel), becomes its anchored position.
    /// </summary>
    public static void SetPos(RectTransform rectT, Vector3 vPos, float fPers)
    {
        // WorldToScreenPoint gives pixels from the screen's bottom-left corner, and its z
        // (distance from the camera) is dropped. A screen point of (640,360) with fPers 0.5
        // becomes anchored position (320,180). It lines up with the world point when the node's
        // anchors sit at the bottom-left of a canvas covering the screen.
        Vector3 vScreen = Camera.main.WorldToScreenPoint(vPos);
        rectT.anchoredPosition = new Vector2(vScreen.x * fPers, vScreen.y * fPers);
    }

    public static void SetPos(RectTransform rectT, float x, float y, float z)
    {
        // fPers 1 means one canvas unit per screen pixel.
        SetPos(rectT, new Vector3(x, y, z), 1.0f);
    }

    public static void SetPos(RectTransform rectT, float x, float y, float z, float fPers)
    {
        SetPos(rectT, new Vector3(x, y, z), fPers);
    }

    public static void SetPos(GameObject go, float x, float y, float z, float fPers)
    {
        // Requires a RectTransform on the object, since the overload above reads anchoredPosition
        // from it.
        SetPos(go.GetComponent<RectTransform>(), new Vector3(x, y, z), fPers);
    }

    public static void SetPos(Component obj, float x, float y, float z, float fPers)
    {
        SetPos(obj.gameObject, x, y, z, fPers);
    }

    public static Vector3 GetPos(GameObject go)
    {
        return go.transform.position;
    }

    public static Vector3 GetPos(Component obj)
    {
        return GetPos(obj.gameObject);
    }

    public static void SetPosition(GameObject go, float x, float y, float z)
    {
        // Same effect as the three-coordinate SetPos: the world position is set outright, z
        // included.
        go.transform.position = new Vector3(x, y, z);
    }

    public static void SetPosition(Component tr, float x, float y, float z)
    {
        SetPosition(tr.gameObject, x, y, z);
    }

    public static void SetLocalPosition(GameObject go, float x, float y)
    {
        // Relative to the parent and keeping the local z; with no parent this equals the world
        // position.
        go.transform.localPosition = new Vector3(x, y, go.transform.localPosition.z);
    }

    public static void SetLocalPosition(Component tr, float x, float y)
    {
        SetLocalPosition(tr.gameObject, x, y);
    }

    /// <summary>
    /// Moves forward by fMovSpeed and turns about the up axis by fRotSpeed, both per second.
    /// </summary>
    public static void SetTranslate(GameObject go, float fMovSpeed, float fRotSpeed)
    {
        // Translate and Rotate default to the object's own space, so it moves along its own
        // forward axis and turns about its own up axis. Multiplying by deltaTime makes the speeds
        // per second, so this must run every frame; at 30 fps a speed of 2 moves about 0.067 units
        // per frame.
        go.transform.Translate(Vector3.forward * fMovSpeed * Time.deltaTime);
        go.transform.Rotate(Vector3.up * fRotSpeed * Time.deltaTime);
    }

    public static void SetTranslate(Component obj, float fMovSpeed, float fRotSpeed)
    {
        SetTranslate(obj.gameObject, fMovSpeed, fRotSpeed);
    }

    //---------------------------------------------------------
    // 缩放和旋转

    public static void SetScale(GameObject go, float x, float y)
    {
        // Keeps the local z scale: (1,1,3) set to (2,2) becomes (2,2,3).
        go.transform.localScale = new Vector3(x, y, go.transform.localScale.z);
    }

    public static void SetScale(Component obj, float x, float y)
    {
        SetScale(obj.gameObject, x, y);
    }

    public static Vector3 GetScale(GameObject go)
    {
        return go.transform.localScale;
    }

    public static Vector3 GetScale(Component obj)
    {
        return GetScale(obj.gameObject);
    }

    public static void SetEulerAngles(GameObject go, float x, float y, float z)
    {
        // World rotation in degrees; reading eulerAngles back may give an equal rotation in other
        // numbers, for example -90 reads as 270.
        go.transform.eulerAngles = new Vector3(x, y, z);
    }

    public static void SetEulerAngles(Component obj, float x, float y, float z)
    {
        SetEulerAngles(obj.gameObject, x, y, z);
    }

    public static void SetRotation(GameObject go, float x, float y, float z)
    {
        // Quaternion.Euler applies z, then x, then y, in degrees, which is the same rotation the
        // eulerAngles setter above gives.
        go.transform.rotation = Quaternion.Euler(x, y, z);
    }

    public static void SetRotation(Component obj, float x, float y, float z)
    {
        SetRotation(obj.gameObject, x, y, z);
    }

    /// <summary>
    /// The Euler angles that turn an object's forward axis from vStart towards vEnd (as LookAt
    /// does); Effect.SetDir takes them.
    /// </summary>
    public static Vector3 GetDir(Vector3 vStart, Vector3 vEnd)
    {
        // LookRotation uses the world up axis; from (0,0,0) towards (1,0,0) it gives (0,90,0).
        return Quaternion.LookRotation(vEnd - vStart).eulerAngles;
    }

    //---------------------------------------------------------
    // 精灵和排序

    public static void SetSprite(GameObject go, Sprite sprite)
    {
        // The SpriteRenderer forms expect a 2D sprite renderer; the Image forms further down set
        // UI images instead.
        go.GetComponent<SpriteRenderer>().sprite = sprite;
    }

    public static void SetSprite(Component obj, Sprite sprite)
    {
        SetSprite(obj.gameObject, sprite);
    }

    public static Sprite GetSprite(GameObject go)
    {
        return go.GetComponent<SpriteRenderer>().sprite;
    }

    public static Sprite GetSprite(Component obj)
    {
        return GetSprite(obj.gameObject);
    }

    public static SpriteRenderer GetSpriteRender(GameObject go)
    {
        return go.GetComponent<SpriteRenderer>();
    }

    public static SpriteRenderer GetSpriteRender(Component obj)
    {
        return GetSpriteRender(obj.gameObject);
    }

    public static void SetFlip(GameObject go, bool bFlipX, bool bFlipY)
    {
        // Flipping mirrors only the drawing; the transform's scale and any colliders stay as they
        // were.
        SpriteRenderer render = go.GetComponent<SpriteRenderer>();
        render.flipX = bFlipX;
        render.flipY = bFlipY;
    }

    public static void SetFlip(Component obj, bool bFlipX, bool bFlipY)
    {
        SetFlip(obj.gameObject, bFlipX, bFlipY);
    }

    public static void SetOrder(GameObject go, int nOrder)
    {
        // Renderer is the base class, so sprite, mesh and particle renderers all work; within one
        // sorting layer a higher order draws on top.
        go.GetComponent<Renderer>().sortingOrder = nOrder;
    }

    public static void SetOrder(Component obj, int nOrder)
    {
        SetOrder(obj.gameObject, nOrder);
    }

    public static void SetSortingLayer(GameObject go, string strLayerName)
    {
        // The sorting layer outranks sortingOrder, which only orders renderers inside one layer.
        go.GetComponent<Renderer>().sortingLayerName = strLayerName;
    }

    public static void SetSortingLayer(Component obj, string strLayerName)
    {
        SetSortingLayer(obj.gameObject, strLayerName);
    }

    /// <summary>
    /// The node's Canvas sorts by its own order instead of its parent canvas's.
    /// </summary>
    public static void SetUIOrder(GameObject go, int nOrder)
    {
        // Needs a Canvas component on the node itself, such as a nested canvas; sortingOrder
        // counts only once overrideSorting is on.
        Canvas canvas = go.GetComponent<Canvas>();
        canvas.overrideSorting = true;
        canvas.sortingOrder = nOrder;
    }

    //---------------------------------------------------------
    // 层级、激活、名字

    public static GameObject GetChild(GameObject go, int nIndex)
    {
        // Indices follow sibling order, and an index outside 0..childCount-1 throws.
        return go.transform.GetChild(nIndex).gameObject;
    }

    public static GameObject GetChild(Component obj, int nIndex)
    {
        return GetChild(obj.gameObject, nIndex);
    }

    /// <summary>
    /// strName may be a path ("a/b"); null when there is no such child.
    /// </summary>
    public static GameObject GetChild(GameObject go, string strName)
    {
        // Find searches only below go and also finds inactive children.
        Transform t = go.transform.Find(strName);
        if (t == null)
        {
            return null;
        }
        return t.gameObject;
    }

    public static GameObject GetChild(Component obj, string strName)
    {
        return GetChild(obj.gameObject, strName);
    }

    /// <summary>
    /// Keeps the child's local position, rotation and scale under the new parent.
    /// </summary>
    public static void SetParent(GameObject go, GameObject parent)
    {
        // Because world position is not kept, the world position follows the new parent: local
        // (1,0,0) under an unrotated, unscaled parent at (10,0,0) lands at world (11,0,0).
        go.transform.SetParent(parent.transform, false);
    }

    public static void SetParent(GameObject go, Component parent)
    {
        SetParent(go, parent.gameObject);
    }

    public static void SetParent(Component obj, GameObject parent)
    {
        SetParent(obj.gameObject, parent);
    }

    public static void SetParent(Component obj, Component parent)
    {
        SetParent(obj.gameObject, parent.gameObject);
    }

    public static void RemoveParent(GameObject go)
    {
        // Unlike SetParent above, this one-argument call keeps the world position, so the object
        // stays where it is and becomes a scene root.
        go.transform.SetParent(null);
    }

    public static void RemoveParent(Component go)
    {
        RemoveParent(go.gameObject);
    }

    public static void SetActive(GameObject go, bool bAct)
    {
        // Deactivating also hides the children. IsActive reads activeSelf, so a child under an
        // inactive parent still reports true.
        go.SetActive(bAct);
    }

    public static void SetActive(Component obj, bool bAct)
    {
        SetActive(obj.gameObject, bAct);
    }

    public static bool IsActive(GameObject go)
    {
        return go.activeSelf;
    }

    public static bool IsActive(Component obj)
    {
        return IsActive(obj.gameObject);
    }

    public static void DestroyObj(GameObject pObj)
    {
        // Destroy takes effect at the end of the frame, so the object can still be reached until
        // then. The Component form removes the whole GameObject, not just the component.
        Object.Destroy(pObj);
    }

    public static void DestroyObj(Component pObj)
    {
        DestroyObj(pObj.gameObject);
    }

    public static string GetName(GameObject go)
    {
        return go.name;
    }

    public static string GetName(Component obj)
    {
        return GetName(obj.gameObject);
    }

    public static void SetName(GameObject go, string strName)
    {
        go.name = strName;
    }

    public static void SetName(Component obj, string strName)
    {
        SetName(obj.gameObject, strName);
    }

    public static GameObject GetObjByComponet(Component obj)
    {
        return obj.gameObject;
    }

    public static GameObject ObjectToGameObject(Object obj)
    {
        // The as cast gives null instead of throwing when obj is a component or some other asset.
        return obj as GameObject;
    }

    //---------------------------------------------------------
    // UI

    public static void SetImageSprite(GameObject go, string strPath)
    {
        // The sprite is loaded by path through Resource, then set through the Sprite overload
        // below.
        SetImageSprite(go, Resource.Instance.LoadSprite(strPath));
    }

    public static void SetImageSprite(Component obj, string strPath)
    {
        SetImageSprite(obj.gameObject, strPath);
    }

    public static void SetImageSprite(GameObject go, Sprite sprite)
    {
        // Needs a UI Image, not the SpriteRenderer the SetSprite forms use.
        go.GetComponent<Image>().sprite = sprite;
    }

    public static void SetImageSprite(Component obj, Sprite sprite)
    {
        SetImageSprite(obj.gameObject, sprite);
    }

    public static void SetImageColor(GameObject go, Color color)
    {
        go.GetComponent<Image>().color = color;
    }

    public static void SetImageColor(Component obj, Color color)
    {
        SetImageColor(obj.gameObject, color);
    }

    public static void SetImageAlpha(GameObject go, float a)
    {
        // Color is a struct, so the copy is changed and assigned back; image.color.a cannot be set
        // in place.
        Image image = go.GetComponent<Image>();
        Color color = image.color;
        color.a = a;
        image.color = color;
    }

    public static void SetImageAlpha(Component obj, float a)
    {
        SetImageAlpha(obj.gameObject, a);
    }

    public static void SetText(GameObject go, string strText)
    {
        go.GetComponent<Text>().text = strText;
    }

    public static void SetText(Component obj, string strText)
    {
        SetText(obj.gameObject, strText);
    }

    public static void SetTextColor(GameObject go, Color color)
    {
        go.GetComponent<Text>().color = color;
    }

    public static void SetTextColor(Component obj, Color color)
    {
        SetTextColor(obj.gameObject, color);
    }

    public static void SetTextAlpha(GameObject go, float a)
    {
        // The same copy-and-assign step as for the Image alpha, since Color is a struct.
        Text text = go.GetComponent<Text>();
        Color color = text.color;
        color.a = a;
        text.color = color;
    }

    public static void SetTextAlpha(Component obj, float a)
    {
        SetTextAlpha(obj.gameObject, a);
    }

    public static void SetTextAlignment(GameObject go, TextAnchor eAnchor)
    {
        go.GetComponent<Text>().alignment = eAnchor;
    }

    public static void SetTextAlignment(Component obj, TextAnchor eAnchor)
    {
        SetTextAlignment(obj.gameObject, eAnchor);
    }

    /// <summary>
    /// Selects the button in the event system, or clears the selection.
    /// </summary>
    public static void SetBtnSelected(Component ui, bool bSel)
    {
        // Needs an EventSystem in the scene. Changing the selection sends deselect and select
        // events, for example to an EventTriggerListener's onSelect.
        EventSystem.current.SetSelectedGameObject(bSel ? ui.gameObject : null);
    }

    public static Vector2 GetsizeDelta(GameObject go)
    {
        // sizeDelta is the size relative to the anchors; it equals the real size only when the
        // anchors meet. With stretched anchors, a parent 800 wide and sizeDelta.x -20 give a width
        // of 780.
        return go.GetComponent<RectTransform>().sizeDelta;
    }

    public static Vector2 GetsizeDelta(Component obj)
    {
        return GetsizeDelta(obj.gameObject);
    }

    public static void SetsizeDelta(GameObject go, float x, float y)
    {
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);
    }

    public static void SetsizeDelta(Component obj, float x, float y)
    {
        SetsizeDelta(obj.gameObject, x, y);
    }

    public static float GetRectWidth(GameObject go)
    {
        // rect.width is the laid-out width, so unlike sizeDelta it holds for stretched anchors
        // too.
        return go.GetComponent<RectTransform>().rect.width;
    }

    public static float GetRectWidth(Component obj)
    {
        return GetRectWidth(obj.gameObject);
    }

    public static float GetRectHeight(GameObject go)
    {
        return go.GetComponent<RectTransform>().rect.height;
    }

    public static float GetRectHeight(Component obj)
    {
        return GetRectHeight(obj.gameObject);
    }

    public static void SetRectTransformPos(GameObject gameObj, float fXPos, float fYPos)
    {
        RectTransform rt = gameObj.GetComponent<RectTransform>();
        // A world-space position with z kept, not the anchored position; on a Screen Space Overlay
        // canvas these are screen pixels.
        rt.position = new Vector3(fXPos, fYPos, rt.position.z);
    }

    public static void SetRectTransformPos(Component gameObj, float fXPos, float fYPos)
    {
        SetRectTransformPos(gameObj.gameObject, fXPos, fYPos);
    }

    public static void SetAnchoredPosition(GameObject go, float x, float y)
    {
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
    }

    public static void SetAnchoredPosition(Component obj, float x, float y)
    {
        SetAnchoredPosition(obj.gameObject, x, y);
    }

    public static void SetAnchoredPositionX(GameObject go, float x)
    {
        RectTransform rt = go.GetComponent<RectTransform>();
        // Vector2 is a struct, so the position is rebuilt keeping the other axis.
        rt.anchoredPosition = new Vector2(x, rt.anchoredPosition.y);
    }

    public static void SetAnchoredPositionX(Component obj, float x)
    {
        SetAnchoredPositionX(obj.gameObject, x);
    }

    public static float GetAnchoredPositionX(GameObject go)
    {
        return go.GetComponent<RectTransform>().anchoredPosition.x;
    }

    public static float GetAnchoredPositionX(Component obj)
    {
        return GetAnchoredPositionX(obj.gameObject);
    }

    public static void SetAnchoredPositionY(GameObject go, float y)
    {
        RectTransform rt = go.GetComponent<RectTransform>();
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, y);
    }

    public static void SetAnchoredPositionY(Component obj, float y)
    {
        SetAnchoredPositionY(obj.gameObject, y);
    }

    public static float GetAnchoredPositionY(GameObject go)
    {
        return go.GetComponent<RectTransform>().anchoredPosition.y;
    }

    public static float GetAnchoredPositionY(Component obj)
    {
        return GetAnchoredPositionY(obj.gameObject);
    }

    /// <summary>
    /// Puts the node at fStartX, then moves its anchored x to fToX over m_fUIMoveTime seconds.
    /// </summary>
    public static Tweener DOUIMoveX(RectTransform rt, float fStartX, float fToX, bool bAutoKill)
    {
        // The node is put at the start first, so the slide always begins at fStartX even if an
        // earlier tween left it elsewhere. For example, start -500 and target 0 slides in from the
        // left. With bAutoKill false the tween survives completion and can be replayed by the
        // caller, who then has to kill it.
        rt.anchoredPosition = new Vector2(fStartX, rt.anchoredPosition.y);
        Tweener tweener = rt.DOAnchorPosX(fToX, m_fUIMoveTime);
        tweener.SetAutoKill(bAutoKill);
        return tweener;
    }

    public static Tweener DOUIMoveY(RectTransform rt, float fStartY, float fToY, bool bAutoKill)
    {
        // The same on y, keeping x.
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, fStartY);
        Tweener tweener = rt.DOAnchorPosY(fToY, m_fUIMoveTime);
        tweener.SetAutoKill(bAutoKill);
        return tweener;
    }

    //---------------------------------------------------------
    // 摄像机、平面和射线

    public static Camera GetMainCamera()
    {
        // Camera.main is the enabled camera tagged MainCamera; the camera helpers below all rely
        // on it.
        return Camera.main;
    }

    public static Vector3 GetCameraEulerAngle()
    {
        return Camera.main.transform.eulerAngles;
    }

    /// <summary>
    /// Turns the main camera about vPos: fX degrees about the world up axis, then fY degrees about
    /// the camera's right axis.
    /// </summary>
    public static void CameraRotateAround(Vector3 vPos, float fX, float fY)
    {
        Transform t = Camera.main.transform;
        // The second turn reads t.right after the first turn, so the pitch is about the already
        // yawed right axis; swapping the two lines gives a different result.
        t.RotateAround(vPos, Vector3.up, fX);
        t.RotateAround(vPos, t.right, fY);
    }

    public static void CreateScenePlane(Vector3 vOrg, Vector3 vNormal)
    {
        // Plane takes the normal first; a normal of (0,1,0) through the origin is the ground at y
        // = 0.
        m_ScenePlane = new Plane(vNormal, vOrg);
    }

    /// <summary>
    /// Where the main camera's ray through screen point vScreen meets the scene plane.
    /// </summary>
    public static Vector3 ScreenPointToPlane(Vector3 vScreen)
    {
        Ray ray = Camera.main.ScreenPointToRay(vScreen);
        float fEnter;
        // fEnter is the distance along the ray, which GetPoint walks from the camera. A camera 10
        // above the ground plane looking straight down gets 10, the point beneath it.
        m_ScenePlane.Raycast(ray, out fEnter);
        return ray.GetPoint(fEnter);
    }

    public static void ScreenToWorldPoint(float fScreenX, float fScreenY, out float fWorldX, out float fWorldY)
    {
        // z 0 is zero distance from the camera, which fits an orthographic camera, whose x and y
        // don't depend on that distance.
        Vector3 vWorld = Camera.main.ScreenToWorldPoint(new Vector3(fScreenX, fScreenY, 0));
        fWorldX = vWorld.x;
        fWorldY = vWorld.y;
    }

    /// <summary>
    /// Name of the first object hit by the camera's ray through screen point vPos, or "".
    /// </summary>
    public static string Raycast(Camera cam, Vector3 vPos)
    {
        GameObject go = RaycastObj(cam, vPos);
        if (go == null)
        {
            return "";
        }
        return go.name;
    }

    public static GameObject RaycastObj(Camera cam, Vector3 vPos)
    {
        RaycastHit hit;
        // Casts with unlimited distance against 3D colliders only and takes the nearest hit;
        // objects on the Ignore Raycast layer are skipped.
        if (Physics.Raycast(cam.ScreenPointToRay(vPos), out hit))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    /// <summary>
    /// A root object of the named scene, or null.
    /// </summary>
    public static GameObject GetSceneObj(string strSceneName, string strObjName)
    {
        // Only root objects are compared, not their children; with duplicate names the first in
        // root order wins.
        GameObject[] roots = SceneManager.GetSceneByName(strSceneName).GetRootGameObjects();
        for (int i = 0; i < roots.Length; ++i)
        {
            if (roots[i].name == strObjName)
            {
                return roots[i];
            }
        }
        return null;
    }

    //---------------------------------------------------------
    // 动画

    public static Animator GetAnimator(GameObject go)
    {
        return go.GetComponent<Animator>();
    }

    public static Animator GetAnimator(Component obj)
    {
        return GetAnimator(obj.gameObject);
    }

    /// <summary>
    /// Restarts the current clip on layer 0 from time zero, as Effect.Play does.
    /// </summary>
    public static void PlayAmin(GameObject go)
    {
        Animator animator = go.GetComponent<Animator>();
        // The list can be empty, and then nothing plays. Play with normalized time 0 restarts the
        // first listed clip from its start.
        AnimatorClipInfo[] clips = animator.GetCurrentAnimatorClipInfo(0);
        if (clips.Length > 0)
        {
            animator.Play(clips[0].clip.name, 0, 0f);
        }
    }

    public static void PlayAmin(Component obj)
    {
        PlayAmin(obj.gameObject);
    }

    public static void SetOverrideController(GameObject go, AnimatorOverrideController overrideController)
    {
        // The controller field accepts an override controller, and the animator then plays the
        // original states with the overridden clips.
        go.GetComponent<Animator>().runtimeAnimatorController = overrideController;
    }

    public static void SetOverrideController(Component obj, AnimatorOverrideController overrideController)
    {
        SetOverrideController(obj.gameObject, overrideController);
    }

    /// <summary>
    /// Puts motion in place of the clip strAction in the animator's override controller.
    /// </summary>
    public static void SetMotion(GameObject go, string strAction, AnimationClip motion)
    {
        // The as cast gives null unless SetOverrideController or SetAnimationClip put an override
        // controller in place first. The indexer key is the name of the original clip being
        // replaced.
        AnimatorOverrideController overrideController = go.GetComponent<Animator>().runtimeAnimatorController as AnimatorOverrideController;
        overrideController[strAction] = motion;
    }

    public static void SetMotion(Component obj, string strAction, AnimationClip motion)
    {
        SetMotion(obj.gameObject, strAction, motion);
    }

    /// <summary>
    /// Gives the animator a new override controller over its current one, with motion in place of
    /// the clip str.
    /// </summary>
    public static void SetAnimationClip(GameObject obj, string str, AnimationClip motion)
    {
        Animator animator = obj.GetComponent<Animator>();
        // Each call builds a fresh override controller on top of the current one, so unlike
        // SetMotion it needs none in place beforehand.
        AnimatorOverrideController overrideController = new AnimatorOverrideController(animator.runtimeAnimatorController);
        overrideController[str] = motion;
        animator.runtimeAnimatorController = overrideController;
    }

    //---------------------------------------------------------
    // 系统

    public static void ProfilerBeginSample(string strContent)
    {
        // Every BeginSample needs a matching EndSample in the same frame. The Profiler calls only
        // record in development builds.
        Profiler.BeginSample(strContent);
    }

    public static void ProfilerEndSample()
    {
        Profiler.EndSample();
    }

    public static string GetDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static int GetSystemLanguage()
    {
        // Lua receives the enum as a number; SystemLanguage.English gives 10.
        return (int)Application.systemLanguage;
    }
}
