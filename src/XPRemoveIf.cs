/*
 * On start, destroys its own GameObject when running on a platform whose flag is set, so one scene
 * can drop objects per platform.
 */
using UnityEngine;

public class XPRemoveIf : MonoBehaviour {

    public bool removeIfIOS;
    public bool removeIfAND;
    public bool removeIfMAC;

    // Use this for initialization
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android && removeIfAND)
        {
            Destroy(this.gameObject);
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer && removeIfIOS)
        {
            Destroy(this.gameObject);
        }
        // The Mac flag covers both the macOS editor and the macOS player.
        if ((Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) && removeIfMAC)
        {
            Destroy(this.gameObject);
        }
    }
}
