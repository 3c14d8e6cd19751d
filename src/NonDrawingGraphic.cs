using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Graphic that builds no mesh, so it can catch raycasts while drawing nothing.
/// </summary>
public class NonDrawingGraphic : Graphic {
 
    /// <summary>
    /// These overrides are empty, so marking the graphic dirty never queues a rebuild.
    /// </summary>
    public override void SetMaterialDirty() { }
    public override void SetVerticesDirty() { }
 
    /// Probably not necessary since the chain of calls `Rebuild()`->`UpdateGeometry()`->`DoMeshGeneration()`->`OnPopulateMesh()` won't happen; so here really just as a fail-safe.
    protected override void OnPopulateMesh( VertexHelper vh ) { vh.Clear(); }
}
