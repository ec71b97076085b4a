/*
 * Builds the texts that block the AI when the catalogue list or the selected record failed to
 * load. Both lock methods check the list error first, so a list failure always outranks a record
 * failure. The message comes from a resource format, with the trimmed error inserted under the
 * current culture.
 */
namespace EPOS.UI.Bausteine;

using WindowsFormsApplication1.MyResource;

/// <summary>Sperrtexte für die KI, wenn die Liste oder der Einzelsatz nicht geladen ist.</summary>
public static class KatalogKiSperre
{
  /// <summary>
  /// Keeps only non-blank errors, trims them and joins them with single spaces; (" a ", "", "b")
  /// gives "a b", and no non-blank input gives "".
  /// </summary>
  public static string Ladestand(params string[] fehler) =>
    string.Join(" ", fehler.Where(f => !string.IsNullOrWhiteSpace(f)).Select(f => f.Trim()));

  private static string Liste(string fehler) =>
    string.Format(System.Globalization.CultureInfo.CurrentCulture,
      Resource.KI_DLG_LISTE_NICHT_GELADEN, fehler.Trim());

  private static string Satz(string fehler) =>
    string.Format(System.Globalization.CultureInfo.CurrentCulture,
      Resource.KI_DLG_SATZ_NICHT_GELADEN, fehler.Trim());

  /// <summary>
  /// Returns "" when the field is free. A record error does not lock a field whose name matches
  /// satzwahl exactly under an ordinal comparison.
  /// </summary>
  public static string Feldsperre(string feld, string listeFehler,
    string satzFehler, string satzwahl)
  {
    if (!string.IsNullOrWhiteSpace(listeFehler)) { return Liste(listeFehler); }

    return !string.IsNullOrWhiteSpace(satzFehler)
      && !string.Equals(feld, satzwahl, StringComparison.Ordinal)
      ? Satz(satzFehler)
      : "";
  }

  /// <summary>
  /// Uses the same order as Feldsperre for actions, but returns null instead of "" when nothing
  /// blocks.
  /// </summary>
  public static string? Aktionssperre(string listeFehler, string satzFehler)
  {
    if (!string.IsNullOrWhiteSpace(listeFehler)) { return Liste(listeFehler); }
    return !string.IsNullOrWhiteSpace(satzFehler) ? Satz(satzFehler) : null;
  }
}
