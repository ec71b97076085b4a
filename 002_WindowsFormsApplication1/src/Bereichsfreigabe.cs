namespace WindowsFormsApplication1
{
  /// <summary>
  /// Ob ein Entwicklerbereich fuer den Anwender freigegeben ist, und warum nicht.
  /// </summary>
  public static class Bereichsfreigabe
  {
    /// <summary>Im Entwicklermodus ist alles frei; sonst nur sperrbare Bereiche, die die
    /// Auslieferungssperren nicht zurueckhalten.</summary>
    public static bool Frei(string schluessel)
    {
      // Developer mode frees every key, including unknown ones.
      if (Entwicklermodus.Aktiv) { return true; } // Entwicklung ist nie eingeschraenkt
      Entwicklerbereich bereich = Entwicklerbereiche.Finde(schluessel);
      // Unknown keys and developer-only areas stay closed outside developer mode.
      if (bereich == null || bereich.Art != Bereichsart.Sperrbar) { return false; }
      return !Auslieferungssperren.Gesperrt(bereich); // unlesbare Datei -> Vorgaben
    }

    /// <summary>Erklaerungstext zur Sperre des Bereichs (Resource AUSL_GRUND_ZURUECKGEHALTEN
    /// bzw. AUSL_GRUND_NUR_ENTWICKLER); leer, wenn der Bereich frei ist.</summary>
    public static string Grund(string schluessel)
    {
      if (Frei(schluessel)) { return ""; }
      Entwicklerbereich bereich = Entwicklerbereiche.Finde(schluessel);
      // Only a held-back lockable area gets the titled reason. Unknown keys and developer-only
      // areas get the generic one.
      if (bereich != null && bereich.Art == Bereichsart.Sperrbar)
      {
        return string.Format(MyResource.Resource.AUSL_GRUND_ZURUECKGEHALTEN, bereich.Titel);
      }
      return MyResource.Resource.AUSL_GRUND_NUR_ENTWICKLER; // kein sperrbarer Bereich
    }

    /// <summary>Freiheit einer Projektdatei-Anzeige: der Bereich (bereich); bei iOS
    /// zusaetzlich der Bereich PROJEKTDATEI_IOS.</summary>
    public static bool ProjektdateiFrei(string bereich, bool ios)
    {
      // For iOS both areas must be free.
      return Frei(bereich) && (!ios || Frei("PROJEKTDATEI_IOS"));
    }

    public static string ProjektdateiGrund(string bereich, bool ios)
    {
      string grund = Grund(bereich);
      // The base area's reason wins. The iOS reason appears only when the base area is free.
      if (grund.Length == 0 && ios) { grund = Grund("PROJEKTDATEI_IOS"); }
      return grund;
    }
  }
}
