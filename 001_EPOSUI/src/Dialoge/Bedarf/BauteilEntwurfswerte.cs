using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Reine Entwurfswert-Pflege an einem Bauteil, als statische Hilfe ohne Bezug zur Oberfläche.
/// Die Seite ruft sie beim Speichern des Dialogs.
/// </summary>
public static class BauteilEntwurfswerte
{
    /// <summary>
    /// Die Eingaben des Dialogs in die <see cref="BauteilDaten"/> schreiben.
    /// </summary>
    public static void Bauteilfelder(BauteilDaten b, double flaeche, double? neigung, double? azimut, string rand, double? u, double? tf, SonnenschutzSatz ss, FensterSatz fe, Unbeheiztvormerkung ub)
    {
        ArgumentNullException.ThrowIfNull(b);
        b.Flaeche = flaeche;
        b.Neigung = neigung;
        b.Azimut = azimut;
        // Leerer Rand = ungewählt.
        b.Randbedingung = string.IsNullOrEmpty(rand) ? null : rand;
        // An entered U-value wins; otherwise a value derived from the layer build-up replaces an
        // existing one.
        if (u is double uVorgabe)
            b.UWert = uVorgabe;
        else if (b.UWert.HasValue && b.MitAufbau && b.UAufbau is double uAuf)
            b.UWert = uAuf; // Aufbau → U-Wert

        var vorher = b.Temperaturfaktor;
        var unbeheiztGewaehlt = rand == "UNBEHEIZT";
        // The temperature factor is taken from the dialog only when the boundary is UNBEHEIZT;
        // otherwise the stored value stays, so a tf passed for another boundary is ignored.
        b.Temperaturfaktor = unbeheiztGewaehlt ? tf : b.Temperaturfaktor;
        if (b.Temperaturfaktor is null)
            b.TemperaturfaktorHerkunft = null;
        else if (unbeheiztGewaehlt && ub?.FxVorgabe == true)
            b.TemperaturfaktorHerkunft = "VORGABE";
        else if (vorher is null || !(Math.Abs(vorher.Value - b.Temperaturfaktor.Value) <= 1e-9))
            b.TemperaturfaktorHerkunft = "MANUELL";
        if (ub is not null)
        {
            // Die Perimeterdämmung gilt nur für die Art KELLER.
            var art = TemperaturfaktorVorgaben.ArtZu(ub.Art)?.Schluessel;
            b.UnbeheiztArt = art;
            // Any other art clears the perimeter insulation so no stale KELLER value remains.
            b.KellerPerimeterdaemmung = art == "KELLER" ? ub.Perimeterdaemmung : null;
        }
        if (rand != "ZONE")
            b.TrennflaecheZuordnung = null; // die Trennflächen-Zuordnung gibt es nur am Rand ZONE

        // Sonnenschutz: aus dem Katalog → KATALOG; bei geänderten Werten → MANUELL (ohne Fc direkt: keine Herkunft).
        if (ss is not null)
        {
            // Compared against the stored values before they are overwritten below, so the change
            // check must run first.
            var fcGeaendert = b.SonnenschutzFcDirekt != ss.FcDirekt
                || b.SonnenschutzFcDiffus != ss.FcDiffus;
            var steuerungGeaendert = b.SonnenschutzSteuerung != ss.Steuerung
                || b.SonnenschutzSchwelle != ss.Schwelle;
            // A catalogue pick always wins; without catalogue and without changes the previous
            // origin is kept.
            if (ss.AusKatalog)
                b.SonnenschutzHerkunft = "KATALOG";
            else if (fcGeaendert || steuerungGeaendert)
                b.SonnenschutzHerkunft = ss.FcDirekt is null ? null : "MANUELL";
            b.SonnenschutzFcDirekt = ss.FcDirekt;
            b.SonnenschutzFcDiffus = ss.FcDiffus;
            b.SonnenschutzSteuerung = ss.Steuerung;
            b.SonnenschutzSchwelle = ss.Schwelle;
            b.SonnenschutzHeiztagOffen = ss.HeiztagOffen;
            b.SonnenschutzAutomatik = ss.Automatik;
        }
        // A null window set leaves g-value and frame share unchanged.
        if (fe is not null)
        {
            b.GWert = fe.GWert;
            b.Rahmenanteil = fe.Rahmenanteil;
        }
    }
}
