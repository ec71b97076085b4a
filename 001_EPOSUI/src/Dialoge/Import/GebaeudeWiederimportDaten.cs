using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Import
{
/// <summary>
/// Werte is optional: when it is null, Tabelle builds the values from Felder and then Hand, with
/// empty stored and file text.
/// </summary>
public sealed record WiederimportZeile(
    bool IstZone,
    string Zone,
    string Name,
    WindowsFormsApplication1.Wiederimportstand Stand,
    IReadOnlyList<string> Felder,
    IReadOnlyList<string> Hand,
    IReadOnlyList<WiederimportWert> Werte = null);

/// <summary>
/// When Hand is true, Tabelle marks the row as WiederimportWirkung.Hand with the GEBWI_E254 text;
/// otherwise it marks it as Uebernommen.
/// </summary>
public sealed record WiederimportWert(string Feld, string Gespeichert, string Datei, bool Hand);

public sealed record WiederimportTabellenzeile(
    string Wo,
    string Feld,
    string Gespeichert,
    string Datei,
    WiederimportWirkung Art,
    string Wirkung)
  {
    /// <summary>
    /// Hand rows split into zone and component only by comparing Feld with the localized zone label
    /// text. Neu and any other kind fall through to Keine.
    /// </summary>
    public WiederimportHerkunft Herkunft => Art switch
    {
      WiederimportWirkung.Uebernommen or WiederimportWirkung.Entfernt or WiederimportWirkung.BleibtEntfallend => WiederimportHerkunft.Datei,
      WiederimportWirkung.Hand => Feld == WindowsFormsApplication1.MyResource.Resource.GEBWI_ART_ZONE
        ? WiederimportHerkunft.FestZone
        : WiederimportHerkunft.FestBauteil,
      WiederimportWirkung.BleibtAngelegt => WiederimportHerkunft.Angelegt,
      _ => WiederimportHerkunft.Keine,
    };
  }

  public sealed class GebaeudeWiederimportDaten
  {
    public string Meldung { get; init; } = "";
    public IReadOnlyList<WiederimportZeile> Zeilen { get; init; } = Array.Empty<WiederimportZeile>();
    public bool GeaenderteFassung { get; init; }
    /// <summary>
    /// Tabelle reads this flag on every call, so changing it switches each Entfaellt row between
    /// Entfernt and BleibtEntfallend in the next table or result text.
    /// </summary>
    public bool Entfernen { get; set; }
    public Action<bool> EntfernenSetzen { get; init; }
    /// <summary>Wie viele Einträge zu einem Stand gehören und welcher Art sie sind.</summary>
    public int Anzahl(WindowsFormsApplication1.Wiederimportstand stand, bool zonen) => Zeilen.Count(z => z.Stand == stand && z.IstZone == zonen);
    /// <summary>
    /// True as soon as one entry has the Entfaellt state; an empty list gives false.
    /// </summary>
    public bool MitEntfallenden => Zeilen.Any(z => z.Stand == WindowsFormsApplication1.Wiederimportstand.Entfaellt);

    public IReadOnlyList<WiederimportTabellenzeile> Tabelle()
    {
      var zeilen = new List<WiederimportTabellenzeile>();
      foreach (var z in Zeilen)
      {
        // A zone uses the zone template with its name. A component without a zone shows only its
        // name. Otherwise the component template gets the name and the zone.
        var wo = z.IstZone
          ? Format(WindowsFormsApplication1.MyResource.Resource.GEBWI_WO_ZONE, z.Name)
          : string.IsNullOrEmpty(z.Zone)
            ? z.Name
            : Format(WindowsFormsApplication1.MyResource.Resource.GEBWI_WO_BAUTEIL, z.Name, z.Zone);
        // Neu, Entfaellt and Bleibt each give exactly one row per entry. Every other state gives
        // one row per value, so an entry with no values adds nothing.
        switch (z.Stand)
        {
          case WindowsFormsApplication1.Wiederimportstand.Neu:
            // For a new entry the kind label goes into the file column and the stored column shows
            // a dash. Entfaellt and Bleibt put the kind into the stored column instead.
            zeilen.Add(new(wo, WindowsFormsApplication1.MyResource.Resource.GEBWI_STAND_NEU, "—", z.IstZone ? WindowsFormsApplication1.MyResource.Resource.GEBWI_ART_ZONE : WindowsFormsApplication1.MyResource.Resource.GEBWI_ART_BAUTEIL, WiederimportWirkung.Neu, WindowsFormsApplication1.MyResource.Resource.GEBWI_WIRKUNG_NEU)); break;
          case WindowsFormsApplication1.Wiederimportstand.Entfaellt:
            zeilen.Add(new(wo, WindowsFormsApplication1.MyResource.Resource.GEBWI_STAND_ENTFAELLT, z.IstZone ? WindowsFormsApplication1.MyResource.Resource.GEBWI_ART_ZONE : WindowsFormsApplication1.MyResource.Resource.GEBWI_ART_BAUTEIL, "—", Entfernen ? WiederimportWirkung.Entfernt : WiederimportWirkung.BleibtEntfallend, Entfernen ? WindowsFormsApplication1.MyResource.Resource.GEBWI_WIRKUNG_ENTFERNT : WindowsFormsApplication1.MyResource.Resource.GEBWI_WIRKUNG_BLEIBT_ENTFALLEND)); break;
          case WindowsFormsApplication1.Wiederimportstand.Bleibt:
            zeilen.Add(new(wo, WindowsFormsApplication1.MyResource.Resource.GEBWI_STAND_BLEIBT, z.IstZone ? WindowsFormsApplication1.MyResource.Resource.GEBWI_ART_ZONE : WindowsFormsApplication1.MyResource.Resource.GEBWI_ART_BAUTEIL, "—", WiederimportWirkung.BleibtAngelegt, WindowsFormsApplication1.MyResource.Resource.GEBWI_WIRKUNG_BLEIBT_ANGELEGT)); break;
          default:
            // For example, with Werte null, Felder ["A"] and Hand ["B"], this yields row A as
            // Uebernommen and row B as Hand, both with dash cells from Zelle.
            foreach (var w in z.Werte ?? z.Felder.Select(f => new WiederimportWert(f, "", "", false)).Concat(z.Hand.Select(h => new WiederimportWert(h, "", "", true))))
              zeilen.Add(new(wo, w.Feld, Zelle(w.Gespeichert), Zelle(w.Datei), w.Hand ? WiederimportWirkung.Hand : WiederimportWirkung.Uebernommen, w.Hand ? WindowsFormsApplication1.MyResource.Resource.GEBWI_E254 : WindowsFormsApplication1.MyResource.Resource.GEBWI_WIRKUNG_UEBERNOMMEN));
            break;
        }
      }
      return zeilen;
    }
    public string Ergebnis()
    {
      var tabelle = Tabelle();
      // The first four numbers count table rows, while the last counts entries in the Geaendert
      // state. Bleibt rows are not counted. For example, two changed entries with three taken
      // fields and one hand field give 3, 1, 0, 0, 2.
      return Format(WindowsFormsApplication1.MyResource.Resource.GEBWI_ERGEBNIS,
        tabelle.Count(x => x.Art == WiederimportWirkung.Uebernommen),
        tabelle.Count(x => x.Art == WiederimportWirkung.Hand),
        tabelle.Count(x => x.Art == WiederimportWirkung.Neu),
        tabelle.Count(x => x.Art is WiederimportWirkung.Entfernt or WiederimportWirkung.BleibtEntfallend),
        Zeilen.Count(z => z.Stand == WindowsFormsApplication1.Wiederimportstand.Geaendert));
    }
    /// <summary>
    /// Null or empty text becomes the LEER dash, so table cells are never blank.
    /// </summary>
    private static string Zelle(string s) => string.IsNullOrEmpty(s) ? LEER : s;
    public const string LEER = "—";
    /// Fällt auf den unveränderten Vorlagentext zurück.
    private static string Format(string vorlage, params object[] werte)
    {
      try
      {
        // A null template is treated as empty text, and numbers are formatted with the current UI
        // culture. A template whose placeholders don't match the arguments raises FormatException,
        // which is caught below.
        return string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage ?? "", werte);
      }
      catch (FormatException)
      {
        return vorlage ?? "";
      }
    }
  }

  /// <summary>
  /// Groups the callbacks for the zone-profile step. The required ones must be set at construction.
  /// Trennzeichen, TrennzeichenWaehlen, Planzonen and ZoneProfil may be left null, so callers must
  /// check them before invoking.
  /// </summary>
  public sealed class GebaeudeZonenProfilWeg
  {
    public required Func<GebaeudeProfilzuordnungDaten> Profilzuordnung { get; init; }
    public required Func<IReadOnlyList<(int Stelle, string Text)>> Regeln { get; init; }
    public required Func<int?> Regelstelle { get; init; }
    public required Func<int> RegelGefaehrdet { get; init; }
    public required Func<int, string> RegelWaehlen { get; init; }
    public Func<char?> Trennzeichen { get; init; }
    public Func<char, string> TrennzeichenWaehlen { get; init; }
    public Func<IReadOnlyList<GebaeudePlanzoneDaten>> Planzonen { get; init; }
    public required Func<int> ProfilGefaehrdet { get; init; }
    public required Func<GebaeudePlanschritt> Rest { get; init; }
    public required Func<GebaeudePlanschritt, string> Schritt { get; init; }
    public Func<string, long, string> ZoneProfil { get; init; }
    public required Func<bool> Beschaeftigt { get; init; }
  }
}
