using UnityEngine;

/// <summary>
/// Builds a dimmed overlay with a hole at cutoutRegion once on Start; changing fields later has no
/// effect.
/// </summary>
public class UICutOutOverlay: MonoBehaviour {
  public Rect cutoutRegion;
  public int overlayWidth = 1536;
  public int overlayHeight = 2048;
  public Color color = new Color (0,0,0,0.5f);
  public int unit = 100;

  // Use this for initialization
  void Start () {
    GameObject cutoutBox = TextureUtil.getCutoutBox (overlayWidth, overlayHeight, cutoutRegion, color, unit);
    // Parented to this object so it moves and is destroyed along with it.
    cutoutBox.transform.parent = gameObject.transform;
  }
  
  // Update is called once per frame
  void Update () {
  
  }
}
