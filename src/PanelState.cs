/// <summary>
/// Serializable per-panel record of cut, mannequin and stitch progress, grain quality, cut pose and
/// fabric.
/// </summary>
[System.Serializable]
public class PanelState
{
    public bool hasBeenCut;
    public bool placedOnMannequin;
    public bool hasBeenStitched;
    public float grainQuality;

    public UnityEngine.Vector3    cutPos;
    public UnityEngine.Quaternion cutRotation;

    public Fabric fabric;

    public bool cutoutActive;
}
