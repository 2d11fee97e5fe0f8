// Stand-in for Unity's FontEngine, on StbTrueTypeSharp; its glyph renderer is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using static StbTrueTypeSharp.StbTrueType;

namespace UnityEngine.TextCore.LowLevel;

public enum FontEngineError { Success, Invalid_File }
public enum GlyphRenderMode { SDFAA }
public enum GlyphPackingMode { BestShortSideFit }

public static unsafe class FontEngine
{
    static stbtt_fontinfo face; static float scale; static int size;

    public static FontEngineError LoadFontFace(string path, int pointSize)
    {
        try { face = CreateFont(File.ReadAllBytes(path), 0); }
        catch (Exception) { face = null; }
        if (face == null) return FontEngineError.Invalid_File;
        scale = stbtt_ScaleForMappingEmToPixels(face, size = pointSize);
        return FontEngineError.Success;
    }

    public static FaceInfo GetFaceInfo()
    {
        int ascent, descent, gap;
        stbtt_GetFontVMetrics(face, &ascent, &descent, &gap);
        return new() { pointSize = size, ascent = ascent * scale, descent = descent * scale,
            lineHeight = (ascent - descent + gap) * scale };
    }

    public static bool TryGetGlyphIndex(uint unicode, out uint glyphIndex)
    {
        glyphIndex = (uint)stbtt_FindGlyphIndex(face, (int)unicode);
        return glyphIndex != 0;
    }

    /// <summary>
    /// Unlike Unity's FontEngine, which draws the glyph into the texture, this one ignores texture
    /// and renderMode and only reserves the glyph's rectangle.
    /// </summary>
    static bool TryAddGlyphToTexture(uint glyphIndex, int padding, GlyphPackingMode mode,
        List<GlyphRect> freeRects, List<GlyphRect> usedRects, GlyphRenderMode renderMode,
        Texture2D texture, out Glyph glyph)
    {
        int x0, y0, x1, y1, best = -1;
        stbtt_GetGlyphBitmapBox(face, (int)glyphIndex, scale, scale, &x0, &y0, &x1, &y1);
        int w = x1 - x0 + 2 * padding, h = y1 - y0 + 2 * padding;
        Func<int, int> left = i => Math.Min(freeRects[i].width - w, freeRects[i].height - h);
        for (int i = 0; i < freeRects.Count; i++)
            if (left(i) >= 0 && (best < 0 || left(i) < left(best))) best = i;
        glyph = null;
        if (best < 0) return false;
        GlyphRect f = freeRects[best];
        freeRects[best] = new GlyphRect(f.x + w, f.y, f.width - w, h);
        freeRects.Add(new GlyphRect(f.x, f.y + h, f.width, f.height - h));
        usedRects.Add(new GlyphRect(f.x, f.y, w, h));
        glyph = new Glyph { index = glyphIndex, glyphRect = usedRects[^1] };
        return true;
    }

    /// <summary>
    /// The body is empty, so the atlas keeps its contents; Unity's version clears the texture.
    /// </summary>
    static void ResetAtlasTexture(Texture2D texture) { }
}
