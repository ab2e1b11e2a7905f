// Stand-in for a web-view plug-in (not any plug-in's code): a web view is a native page renderer
// and is not rebuilt. This component only holds the page it was asked to show and whether it is
// open.
using UnityEngine;

public class WebView : MonoBehaviour
{
    public string url { get; private set; }
    public bool visible { get; private set; }

    public void LoadURL(string strUrl) { url = strUrl; }
    public void SetVisibility(bool bVisible) { visible = bVisible; }
}
