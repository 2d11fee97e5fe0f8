// Stand-in for Unity's TextCore types.
namespace UnityEngine.TextCore;

/// <summary>
/// Unity's FaceInfo is a struct, not a class.
/// </summary>
public class FaceInfo { public int pointSize; public float ascent, descent, lineHeight; }
public class Glyph { public uint index; public GlyphRect glyphRect; }
public struct GlyphRect(int x, int y, int width, int height) { public int x = x, y = y, width = width, height = height; }
