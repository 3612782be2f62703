/*
 * Data holder referencing a FabricPiece, a MeshRenderer and a PanelState.
 */
using UnityEngine;

public class CutoutPatternPiece : MonoBehaviour
{
    public FabricPiece cutOutFrom;
    public MeshRenderer PieceRenderer;
    public PanelState sourceState;
}
