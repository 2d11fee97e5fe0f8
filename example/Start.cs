/*
 * Runs RuNames' non-public Start through reflection, prints each fallback font asset it registered
 * with its character count and first three characters, then prints whether each command-line
 * argument passes Letters.Russian.
 */
#:project ../src/RuNames.csproj
// Does the host's part.
using System.Reflection;
using TMPro;

typeof(RuNames).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(new RuNames(), null);
foreach (var asset in TMP_Settings.fallbackFontAssets)
{
    Console.WriteLine($"{asset.name}: {asset.characterTable.Count} characters");
    foreach (var c in asset.characterTable.Take(3))
        Console.WriteLine($"  U+{c.unicode:X} glyph {c.glyph.index} at {c.glyph.glyphRect.x},{c.glyph.glyphRect.y}");
}
foreach (string arg in args) Console.WriteLine($"{arg}: {Letters.Russian(arg)}");
