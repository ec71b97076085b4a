using StringRes = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
  /// <summary>
  /// Eine Zeile des Verzeichnisses der Entwicklerbereiche.
  /// </summary>
  /// <remarks>
  /// Titel und Erklaerung kommen aus den Ressourcen (AUSL_BEREICH_&lt;Schluessel&gt; bzw.
  /// AUSL_BEREICH_&lt;Schluessel&gt;_ERKL); fehlt ein Eintrag, gilt der Ressourcenschluessel.
  /// </remarks>
  public sealed record Entwicklerbereich(string Schluessel, string Zweck,
                                         Bereichsart Art = Bereichsart.NurEntwickler,
                                         bool VorgabeGesperrt = false)
  {
    /// <summary>
    /// Schluessel X gives the resource names AUSL_BEREICH_X and AUSL_BEREICH_X_ERKL.
    /// </summary>
    public string TitelSchluessel => "AUSL_BEREICH_" + Schluessel;
    public string ErklaerungSchluessel => "AUSL_BEREICH_" + Schluessel + "_ERKL";

    public string Titel => Text(TitelSchluessel);
    public string Erklaerung => Text(ErklaerungSchluessel);

    private static string Text(string schluessel)
    {
      // fehlender oder leerer Eintrag: der Schluessel selbst
      string wert = null;
      // Lookup failures are swallowed. A null Culture makes ResourceManager use the current UI
      // culture.
      try { wert = StringRes.ResourceManager.GetString(schluessel, StringRes.Culture); }
      catch { }
      // An empty resource text also falls back to the resource name.
      return !string.IsNullOrEmpty(wert) ? wert : schluessel;
    }
  }
}
