using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

/// <summary>
///   Die Gebäudeansicht als Baustein (§23): die Geschossreiter und die Zeichenfläche mit den
///   wählbaren Zonen.
/// </summary>
public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
  #region Parameter

  /// <summary>Der gewählte Raum (§23.9).</summary>
  [Parameter]
  public EventCallback<string> RaumGewaehlt { get; set; }

  #endregion

  private string Treffertext(GebaeudeAnsichtDaten daten, Koerpertreffer t)
  {
    // The completeness mode is checked inside the build-stage branch, so it takes precedence when
    // both modes are on.
    if (ImAufbaumodus || ImVollstaendigkeitsmodus)
    {
      // Without a component the room name is shown, falling back to the raw room key and then to
      // an empty text.
      string wer = string.IsNullOrEmpty(t.Bauteil)
                     ? daten.Raum(t.Raum)?.Name ?? t.Raum ?? ""
                     : t.Bauteil;

      if (ImVollstaendigkeitsmodus)
        return Vollstaendigkeitstreffer(daten, t, wer);

      // Only group values 0 to 4 are build stages; anything else, including null, shows as none.
      string stufe = t.Gruppe is >= 0 and < 5
                       ? Texte.Stufenname((Aufbaustufe)(byte)t.Gruppe!.Value)
                       : Texte.RandKeine;

      return Format(Texte.AufbauTreffer, wer, stufe);
    }

    // Edge groups cover 0 to 7, a wider range than the build stages, so the same value can name a
    // stage in one mode and a group in the other.
    string gruppe = t.Gruppe is >= 0 and < 8
                      ? Texte.Gruppenname((Randgruppe)(byte)t.Gruppe!.Value)
                      : Texte.RandKeine;

    return string.IsNullOrEmpty(t.Bauteil)
             ? Format(Texte.RandTrefferRaum, daten.Raum(t.Raum)?.Name ?? t.Raum ?? "", gruppe)
             : Format(Texte.RandTrefferBauteil, t.Bauteil, gruppe);
  }

  /// <summary>
  ///   Der Treffer im Vollständigkeitsmodus (§22.10) — die Stufe des Treffers und die Aktion,
  ///   die sie behebt: Werte ergänzen, Bauteil anlegen oder zuordnen.
  /// </summary>
  private string Vollstaendigkeitstreffer(GebaeudeAnsichtDaten daten, Koerpertreffer t, string wer)
  {
    // Missing values outrank the stage: a component without properties reports that first,
    // whatever its group.
    Aufbaustufe? art = t.Gruppe is >= 0 and < 5
                         ? (Aufbaustufe)(byte)t.Gruppe!.Value
                         : null;

    (string vorlage, string stufe, string aktion) =
      GebaeudeAnsichtVollstaendigkeit.OhneEigenschaften(daten, t.Bauteil) ? (Texte.VollstTreffer, Texte.VollstOhneWerte, Texte.VollstAktionWerte)
      : art is Aufbaustufe.OhneBauteil                                    ? (Texte.VollstTreffer, Texte.VollstOhneBauteil, Texte.VollstAktionAnlegen)
      : art is null                                                       ? (Texte.AufbauTreffer, Texte.RandKeine, "")
      : (Texte.AufbauTreffer,
         Texte.Stufenname(art.Value),
         GebaeudeAnsichtVollstaendigkeit.Art(art.Value) == "teilweise"
           ? Texte.VollstAktionZuordnen
           : "");

    string treffer = Format(vorlage, wer, stufe);

    // Only "teilweise" stages and the two missing cases carry an action; an empty action leaves
    // the plain hit text.
    return aktion.Length > 0 ? Format(Texte.VollstTrefferAktion, treffer, aktion) : treffer;
  }

  /// <summary>Die Beschriftung einer Zone in ihrer Lage und Größe (§23.6).</summary>
  private static RenderFragment? Beschriftung(GebaeudeAnsichtRaum r, double schrift)
  {
    // No label position means the zone is too small for the text, so nothing is rendered.
    if (GebaeudeAnsichtZeichnung.Beschriftung(r, schrift) is not { } lage)
      return null;

    // Name and area share one x position so both lines stay centred above each other.
    string x = GebaeudeAnsichtZeichnung.Zahl(lage.X);

    return b =>
    {
      b.OpenElement(0, "text");
      b.AddAttribute(1, "class", "epos-gebansicht-name");
      b.AddAttribute(2, "x", x);
      b.AddAttribute(3, "y", GebaeudeAnsichtZeichnung.Zahl(lage.NameY));
      b.AddAttribute(4, "font-size", GebaeudeAnsichtZeichnung.Zahl(schrift));
      b.AddAttribute(5, "text-anchor", "middle");
      b.AddContent(6, r.Name);
      b.CloseElement();

      b.OpenElement(7, "text");
      b.AddAttribute(8, "class", "epos-gebansicht-flaeche");
      b.AddAttribute(9, "x", x);
      b.AddAttribute(10, "y", GebaeudeAnsichtZeichnung.Zahl(lage.FlaecheY));
      // The area line is drawn at 85 percent of the name size, e.g. 12 becomes 10.2.
      b.AddAttribute(11, "font-size", GebaeudeAnsichtZeichnung.Zahl(schrift * 0.85));
      b.AddAttribute(12, "text-anchor", "middle");
      b.AddContent(13, r.Flaeche);
      b.CloseElement();
    };
  }

  /// <summary>Der angeklickte Raum wird umgehängt oder, in einem aktiven Dialog, gewählt.</summary>
  private Task BeiRaum(GebaeudeAnsichtRaum r)
  {
    if (OrdnetZu)
      return RaumUmgehaengt.InvokeAsync(new GebaeudeRaumumhaengung(r.Kennung, GewaehlteZone));

    if (!Aktiv || ImGruppenmodus || !RaumGewaehlt.HasDelegate)
      return Task.CompletedTask;

    return RaumGewaehlt.InvokeAsync(r.Kennung);
  }

  /// <summary>Enter und Leertaste wirken auf einer Zone wie ein Klick.</summary>
  private Task BeiRaumtaste(KeyboardEventArgs e, GebaeudeAnsichtRaum r)
    => e.Key is "Enter" or " " or "Spacebar"
         ? BeiRaum(r)
         : Task.CompletedTask;

  /// <summary>
  ///   Der Wähler eines Geschossreiters (§18.2); ohne Daten oder bei fremdem Schlüssel bleibt
  ///   alles beim Alten.
  /// </summary>
  private async Task BeiGeschossreiter(string schluessel)
  {
    // Keys look like the prefix followed by a storey index; other keys come from other tab groups
    // and are ignored.
    if (Daten is null || !schluessel.StartsWith(SCHLUESSEL_GESCHOSS, StringComparison.Ordinal))
      return;

    // NumberStyles.None rejects signs and spaces; the index must also lie within the loaded
    // storeys.
    if (!int.TryParse(schluessel.AsSpan(SCHLUESSEL_GESCHOSS.Length),
                      NumberStyles.None,
                      CultureInfo.InvariantCulture,
                      out int stelle)
        || stelle < 0
        || stelle >= Daten.Geschosse.Count)
      return;

    _geschoss = Daten.Geschosse[stelle].Kennung;

    await GeschossChanged.InvokeAsync(_geschoss);
  }

  /// <summary>Die Farbfelder sind die Ansichtsgruppe (§18.3) — §23.4.</summary>
  private void BeiAnsicht(string schluessel)
  {
    _ansicht = schluessel;
  }

  /// <summary>Der gewählte Modus der Ansicht (§18.4.1, §23.4).</summary>
  private void BeiModus(string schluessel)
  {
    _modus = schluessel;
  }

  /// <summary>Der Klick eines Baukörpers trägt seine Zone — bei aktivem Dialog reist sie mit (§23.7).</summary>
  [JSInvokable("ZoneGewaehlt")]
  public async Task BeiKoerperklick(string zone, string raum, int? gruppe = null,
                                    string? bauteil = null, int? dreieck = null,
                                    bool strg = false)
  {
    // A direct bauteil wins; otherwise the triangle index picks from the room's Dreiecksbauteile,
    // and an index outside 0..Count-1 or an unknown room gives null.
    string? flaeche = bauteil
                       ?? (dreieck is { } d
                           && Daten?.Koerperraum(raum)?.Dreiecksbauteile is { } faecher
                           && d >= 0 && d < faecher.Count
                             ? faecher[d]
                             : null);

    // Im Gruppenmodus merkt sich der Klick den Treffer und öffnet den Steckbrief (§18.11.4);
    // strg dreht an der Wahl.
    if (ImGruppenmodus && (gruppe is not null || bauteil is not null))
    {
      // Invoked from JavaScript off the render context, so state changes and StateHasChanged are
      // marshalled through InvokeAsync.
      await InvokeAsync(() =>
      {
        // In Bauteil mode the hit records the resolved face, so a triangle click is stored under
        // its component; otherwise only the bauteil passed in is kept.
        _treffer = new Koerpertreffer(raum, gruppe, ImBauteilmodus ? flaeche : bauteil);

        // Holding strg or an active multiple choice extends the selection instead of replacing it.
        SteckbriefOeffnen(flaeche, strg || _mehrfachwahl);

        FlaecheOeffnen(flaeche, raum, dreieck);

        StateHasChanged();
      });
    }

    // Unter Zielbedienung hängt der Klick den Raum um oder wählt ihn (§23.7).
    if (ZielBedienung)
    {
      // Reassignment wins over selection; both need the room to exist in the current data, so a
      // click on a body without a known room does nothing here.
      if (OrdnetZu && raum is not null && Daten?.Raum(raum) is { } zuordnen)
        await InvokeAsync(() => RaumUmgehaengt.InvokeAsync(new GebaeudeRaumumhaengung(zuordnen.Kennung,
                                                                                        GewaehlteZone)));

      else if (Aktiv && !ImGruppenmodus && raum is not null
                && RaumGewaehlt.HasDelegate && Daten?.Raum(raum) is not null)
        await InvokeAsync(() => RaumGewaehlt.InvokeAsync(raum));
    }

    else if (Aktiv && ZoneGewaehlt.HasDelegate && Daten?.Zone(zone) is { } quelle)
      await InvokeAsync(() => ZoneGewaehlt.InvokeAsync(quelle.Schluessel));
  }

  /// <summary>Der zuletzt angeklickte Treffer (§23.7).</summary>
  public (string Raum, int? Gruppe, string? Bauteil)? Treffer
    => _treffer is { } Letzter
         ? (Letzter.Raum, Letzter.Gruppe, Letzter.Bauteil)
         : null;

  /// <summary>
  ///   Die gezeigten Baukörper — im Dateimodus die Dateiansicht, sonst die Körper der Daten.
  /// </summary>
  private IReadOnlyList<GebaeudeAnsichtDateiraum> GezeigteKoerper(GebaeudeAnsichtDaten daten)
  {
    // Bodies are wrapped as file rooms without a file reference so both modes render through the
    // same type.
    return ImDateimodus
             ? daten.Dateiansicht()
             : daten.Koerper()
                    .Select(k => new GebaeudeAnsichtDateiraum(k.Raum, k.Herkunft, null, k))
                    .ToList();
  }
}
