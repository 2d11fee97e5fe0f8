/*
 * Builds two TextMeshPro font assets from system font files and adds them to the global fallback
 * list, plus a separate check for Cyrillic letters. BuildFont loads a face into FontEngine, whose
 * loaded face is shared state that every later lookup reads, then packs each requested glyph into
 * a fresh atlas through non-public engine methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BepInEx;
using TMPro;
using UnityEngine;
using UnityEngine.TextCore;
using UnityEngine.TextCore.LowLevel;

[BepInPlugin("ixderix.rounds.runames", "RuNames", "1.0.0")]
public class RuNames : BaseUnityPlugin
{
    TMP_FontAsset fallback, mono;

    void Start()
    {
        fallback = BuildFont("arial.ttf",
            "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯабвгдеёжзийклмнопрстуфхцчшщъыьэюя", false);

        mono = BuildFont("consola.ttf",
            "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", true);

        TMP_Settings.fallbackFontAssets.Add(fallback);
        TMP_Settings.fallbackFontAssets.Add(mono);
    }

    TMP_FontAsset BuildFont(string file, string letters, bool monospaced)
    {
        Font arial = Resources.GetBuiltinResource<Font>("Arial.ttf");
        // The built-in Arial only seeds an empty asset; its face info and atlas are replaced
        // below.
        TMP_FontAsset asset = TMP_FontAsset.CreateFontAsset(arial, 64, 6,
            GlyphRenderMode.SDFAA, 1024, 1024, AtlasPopulationMode.Dynamic);

        string path = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
            file);

        if (FontEngine.LoadFontFace(path, 64) != FontEngineError.Success)
            throw new Exception("Cannot load " + path);

        typeof(TMP_FontAsset)
            .GetField("m_FaceInfo", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(asset, FontEngine.GetFaceInfo());

        Texture2D tex = asset.atlasTexture;
        tex.Resize(1024, 1024, TextureFormat.Alpha8, false);

        // One free rectangle covering the whole atlas, which the packer splits as glyphs are
        // placed.
        List<GlyphRect> freeRects = new List<GlyphRect> { new GlyphRect(0, 0, 1023, 1023) };
        List<GlyphRect> usedRects = new List<GlyphRect>();

        MethodInfo add = typeof(FontEngine).GetMethod("TryAddGlyphToTexture",
            BindingFlags.Static | BindingFlags.NonPublic);

        MethodInfo reset = typeof(FontEngine).GetMethod("ResetAtlasTexture",
            BindingFlags.Static | BindingFlags.NonPublic);
        reset.Invoke(null, new object[] { tex });

        int k = 0;
        foreach (char c in letters)
        {
            // Glyphs are looked up by c but stored under this code point when monospaced: 'a' is
            // k=26, giving 0x1D68A; '0' is k=52, giving 0x1D7F6.
            uint unicode = monospaced
                ? (k < 52 ? 0x1D670u + (uint)k : 0x1D7F6u + (uint)(k - 52))
                : c;
            // k advances before the skip check, so a missing glyph leaves later letters on their
            // own slots.
            k++;

            uint glyph;
            if (!FontEngine.TryGetGlyphIndex(c, out glyph)) continue;

            object[] args = { glyph, 6, GlyphPackingMode.BestShortSideFit,
                freeRects, usedRects, GlyphRenderMode.SDFAA, tex, null };

            if (!(bool)add.Invoke(null, args)) continue;

            // Slot 7 is the out parameter that returns the packed glyph.
            Glyph g = (Glyph)args[7];
            asset.glyphTable.Add(g);
            asset.characterTable.Add(new TMP_Character(unicode, g));
        }

        // Static stops the asset from adding glyphs on demand from its Arial source.
        asset.atlasPopulationMode = AtlasPopulationMode.Static;
        asset.ReadFontAssetDefinition();
        asset.name = "RuNames " + file;
        DontDestroyOnLoad(asset);
        return asset;
    }
}

public static class Letters
{
    public static bool Russian(string s)
    {
        // Matches А–я, Ё and ё; null or empty input gives false.
        if (s != null)
            foreach (char c in s)
                if ((c >= 0x0410 && c <= 0x044F) || c == 0x0401 || c == 0x0451) return true;
        return false;
    }
}
