// Replacement of the paint asset's demo controller (on the Canvas): hands the paint surface to the
// CanvasMachine's AdvancedMobilePaint and sets a round sauce-coloured brush.
using UnityEngine;

public class PaintDemoController : MonoBehaviour
{
    public Texture2D paintSurface;
    public Texture2D unreadableTex2D;

    public void SetUpVectorBrushType2()
    {
        var paint = GameObject.Find("CanvasMachine").GetComponent<AdvancedMobilePaint.AdvancedMobilePaint>();
        paint.tex = paintSurface;
        paint.paintColor = new Color(0.78f, 0.12f, 0.06f, 1f);
        paint.brushSize = Mathf.Max(4, paintSurface.width / 10);
    }
}
