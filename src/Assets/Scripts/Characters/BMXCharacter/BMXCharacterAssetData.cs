/// <summary>
/// Pairs a Resources path with the GameObject loaded from it. Load fetches the object through
/// Resources.Load and logs an error when nothing comes back. Unload only drops the reference.
/// Reading ObjectData before a successful load logs an error and returns null.
/// </summary>
public class BMXCharacterAssetData {
    public string Path;
    private UnityEngine.GameObject _ObjectData;
    public UnityEngine.GameObject ObjectData {
        get {
            if (_ObjectData == null) {
                UnityEngine.Debug.LogError(" Returning a GameObject that hasn't yet been loaded! [" + Path + "]");
            }
            return _ObjectData;
        }
    }
    public bool IsLoaded() {
        if (_ObjectData != null) {
            return true;
        }
        return false;
    }
    public void Load() {
        _ObjectData = UnityEngine.Resources.Load(Path, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
        if (_ObjectData == null) {
            UnityEngine.Debug.LogError(" Issue loading GameObject from path: " + Path);
        }
    }
    public void Unload() {
        _ObjectData = null;
    }
}
