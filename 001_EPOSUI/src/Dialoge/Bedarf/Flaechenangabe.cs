/*
 * Turns a stored area label into display text: the exact GESPEICHERT text becomes the resource
 * unit label, other text passes through, and null becomes empty.
 */
namespace EPOS.UI.Dialoge.Bedarf;
#pragma warning restore IDE0040

public static class Flaechenangabe
{
    public const string GESPEICHERT = "Wohnfläche [m²]";
    public static string Anzeige(string gespeichert) =>
        string.Equals(gespeichert, GESPEICHERT, StringComparison.Ordinal)
            ? WindowsFormsApplication1.MyResource.Resource.GEB_TXT_EINHEIT_FLAECHE
            : gespeichert ?? "";
}
