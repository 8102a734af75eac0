// Small working replacement of the paint asset the scripts use (namespace AdvancedMobilePaint):
// a round brush painting into a texture where the pointer is held over the RawImage's rectangle.
using UnityEngine;
using UnityEngine.UI;

namespace AdvancedMobilePaint
{
    public class AdvancedMobilePaint : MonoBehaviour
    {
        /// <summary>The texture painted into; the RawImage's texture when none was handed in.</summary>
        public Texture2D tex;
        public Color paintColor = new Color(0.78f, 0.12f, 0.06f, 1f);
        public int brushSize = 20;

        void Update()
        {
            if (!Input.GetMouseButton(0)) return;
            var rect = (RectTransform)transform;
            Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 c = rect.position, s = rect.lossyScale;
            float w = rect.sizeDelta.x * s.x, h = rect.sizeDelta.y * s.y;
            float u = (p.x - c.x) / w + 0.5f, v = (p.y - c.y) / h + 0.5f;
            if (w == 0 || h == 0 || u < 0 || u > 1 || v < 0 || v > 1) return;
            if (tex == null) tex = GetComponent<RawImage>().texture as Texture2D;
            if (tex == null) return;
            int cx = (int)(u * tex.width), cy = (int)(v * tex.height);
            for (int y = cy - brushSize; y <= cy + brushSize; y++)
                for (int x = cx - brushSize; x <= cx + brushSize; x++)
                    if ((x - cx) * (x - cx) + (y - cy) * (y - cy) <= brushSize * brushSize)
                        tex.SetPixel(x, y, paintColor);
            tex.Apply();
        }
    }

    public static class PaintUtils
    {
        /// <summary>A new texture holding a copy of the sprite's pixels.</summary>
        public static Texture2D ConvertSpriteToTexture2D(Sprite sprite)
        {
            Rect r = sprite.rect;
            var t = new Texture2D((int)r.width, (int)r.height) { name = sprite.name };
            for (int y = 0; y < t.height; y++)
                for (int x = 0; x < t.width; x++)
                    t.SetPixel(x, y, sprite.texture.GetPixel((int)r.x + x, (int)r.y + y));
            t.Apply();
            return t;
        }
    }
}
