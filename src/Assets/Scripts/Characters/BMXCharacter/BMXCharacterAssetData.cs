public class BMXCharacterAssetData {
    public string Path;
    private UnityEngine.GameObject _ObjectData;
    public UnityEngine.GameObject ObjectData {
        get {
            if ((UnityEngine.Object)_ObjectData == (UnityEngine.Object)null) {
                UnityEngine.Debug.LogError((object)(" Returning a GameObject that hasn't yet been loaded! [" + Path + "]"));
            }
            return _ObjectData;
        }
    }
    public bool IsLoaded() {
        if ((UnityEngine.Object)_ObjectData != (UnityEngine.Object)null) {
            return true;
        }
        return false;
    }
    public void Load() {
        _ObjectData = (object)UnityEngine.Resources.Load(Path, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
        if ((UnityEngine.Object)_ObjectData == (UnityEngine.Object)null) {
            UnityEngine.Debug.LogError((object)(" Issue loading GameObject from path: " + Path));
        }
    }
    public void Unload() {
        _ObjectData = null;
    }
}
