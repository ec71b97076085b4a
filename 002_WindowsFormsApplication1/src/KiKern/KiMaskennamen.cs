using System;

namespace KiKern;

/// <summary>Namen der Masken, die der Assistent je Art anspricht.</summary>
public static class KiMaskennamen
{
    /// <summary>
    /// Name der Katalogbrowser-Maske einer Erzeugerart (<c>KatalogBrowser_Heizkessel</c> …); jede
    /// Art hat ihre eigene Maske.
    /// </summary>
    public static string KatalogBrowser<TArt>(TArt art) where TArt : struct, Enum => "KatalogBrowser_" + art;
}
