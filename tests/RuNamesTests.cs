/*
 * Tests RuNames' non-public Start by calling it through reflection in a fresh temporary folder,
 * with or without two DejaVu fonts copied in under the file names arial.ttf and consola.ttf. They
 * then check the font assets added to TMP_Settings.fallbackFontAssets, or the error raised when
 * the fonts are missing. A separate test checks Letters.Russian on Cyrillic, Latin, empty and null
 * input.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using Xunit;

// One class: the tests share the working folder and fallback list.
public class RuNamesTests
{
    static void Start(bool withFonts)
    {
        // Each call gets a new empty folder as its working directory, so font files copied by an
        // earlier call are not found there.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        string dejavu = "/usr/share/fonts/truetype/dejavu/DejaVuSans";
        if (withFonts)
        {
            File.Copy(dejavu + ".ttf", "arial.ttf");
            File.Copy(dejavu + "Mono.ttf", "consola.ttf");
        }
        // Invoke wraps any exception that Start throws in a TargetInvocationException, which is
        // why StartWithoutFontsFails reads InnerException.
        typeof(RuNames).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(new RuNames(), null);
    }

    [Fact]
    public void StartAddsBothFonts()
    {
        Start(true);
        var fonts = TMP_Settings.fallbackFontAssets;
        Assert.Equal(new[] { "RuNames arial.ttf 66 Static", "RuNames consola.ttf 62 Static" },
            fonts.Select(f => $"{f.name} {f.characterTable.Count} {f.atlasPopulationMode}"));
        Assert.True(fonts[0].characterLookupTable.ContainsKey('Ж'));
        // Glyphs of a and 0 in DejaVu Sans Mono.
        Assert.Equal(68u, fonts[1].characterLookupTable[0x1D68A].glyph.index);
        Assert.Equal(19u, fonts[1].characterLookupTable[0x1D7F6].glyph.index);
    }

    [Fact]
    public void StartWithoutFontsFails()
    {
        var e = Assert.Throws<TargetInvocationException>(() => Start(false));
        Assert.Equal("Cannot load arial.ttf", e.InnerException.Message);
    }

    [Fact]
    public void Russian()
    {
        foreach (string s in new[] { "Иван", "Ё", "ё" }) Assert.True(Letters.Russian(s), s);
        // Empty and null input must both give false rather than throw.
        foreach (string s in new[] { "Bob", "", null }) Assert.False(Letters.Russian(s), s);
    }
}
