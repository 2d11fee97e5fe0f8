// Stand-in for TextMeshPro's font assets.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.TextCore;
using UnityEngine.TextCore.LowLevel;

namespace TMPro;

public enum AtlasPopulationMode { Static, Dynamic }
public class TMP_Character(uint unicode, Glyph glyph) { public uint unicode = unicode; public Glyph glyph = glyph; }
public static class TMP_Settings { public static List<TMP_FontAsset> fallbackFontAssets = new(); }

public class TMP_FontAsset : Object
{
    FaceInfo m_FaceInfo;
    public FaceInfo faceInfo => m_FaceInfo;
    public Texture2D atlasTexture;
    public List<Glyph> glyphTable = new();
    public List<TMP_Character> characterTable = new();
    public Dictionary<uint, TMP_Character> characterLookupTable;
    public AtlasPopulationMode atlasPopulationMode;
    /// <summary>
    /// The font, pointSize, padding and renderMode arguments are ignored and faceInfo stays null,
    /// whereas TextMeshPro reads face data from the font.
    /// </summary>
    public static TMP_FontAsset CreateFontAsset(Font font, int pointSize, int padding, GlyphRenderMode
        renderMode, int width, int height, AtlasPopulationMode mode) => new()
        { atlasTexture = new() { width = width, height = height }, atlasPopulationMode = mode };
    public void ReadFontAssetDefinition() => characterLookupTable = characterTable.ToDictionary(c => c.unicode);
}
