/*
 * Records one quest attempt: its definition and outcome, the dress made and its recipient, a
 * thumbnail guid, and the sketchbook fabric placements and colour fills.
 */
using UnityEngine;

[System.Serializable]
public class QuestState
{
   public QuestDefinition questDefinition;
  

   public QuestDefinition.QuestOutcome outcome;
   /// <summary>
   /// Relies on the enum order: Succeeded and every outcome declared after it count as success.
   /// </summary>
   public bool success => outcome >= QuestDefinition.QuestOutcome.Succeeded;
   public DressState dress;
   public CharacterDefinition dressRecipient;

   public string thumbnailGuid;

   /// <summary>
   /// The non-serialized preview parts, variants, thumbnail texture and dirty flag are runtime-only
   /// and are not saved with the other fields.
   /// </summary>
   [System.NonSerialized] public BodiceDefinition  previewBodice;
   [System.NonSerialized] public CollarDefinition  previewCollar;
   [System.NonSerialized] public SleeveDefinition previewSleeve;
   [System.NonSerialized] public SkirtDefinition   previewSkirt;
   [System.NonSerialized] public int previewBodiceVariant;
   [System.NonSerialized] public int previewCollarVariant;
   [System.NonSerialized] public int previewSleeveVariant;
   [System.NonSerialized] public int previewSkirtVariant;

   [System.NonSerialized] public Texture2D thumbnailTex;
    [System.NonSerialized] public bool thumbnailDirty;

    /// <summary>
    /// Both lists start empty rather than null when the object is constructed.
    /// </summary>
    public System.Collections.Generic.List<SketchbookFabricPlacement> sketchbookPlacements = new System.Collections.Generic.List<SketchbookFabricPlacement>();
    public System.Collections.Generic.List<SketchbookColorFill>       sketchbookColorFills = new System.Collections.Generic.List<SketchbookColorFill>();
}
