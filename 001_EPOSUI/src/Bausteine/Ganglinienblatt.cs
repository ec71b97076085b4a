using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Was das Stammblatt einer Katalog-Ganglinie zeigt: das Bild der Reihe, ihre Kennzahlen und eine
/// Meldung, wenn sie sich nicht lesen ließ.
/// </summary>
public sealed record Ganglinienansicht(Zeichenmodell? Modell, GanglinienKennzahlen? Kennzahlen, string Meldung = "");

/// <summary>
/// Das Ablegen einer gewählten Datei: der abgelegte Pfad (leer: der gewählte bleibt) und eine
/// Meldung (leer: ohne Befund).
/// </summary>
public sealed record AblageErgebnis(string Pfad, string Meldung);

/// <summary>
/// Die geteilten Regeln der Ganglinienkataloge (Strom, Wärmebedarf): Herkunft und Kennzahlen des
/// Stammblatts, die Projekte, die eine Ganglinie verwenden, der Vergleich und die Texte des Löschens.
/// </summary>
public static class Ganglinienblatt
{
    /// <summary>Ausgelieferter oder eigener Satz.</summary>
    public static string Herkunft(bool auslieferung) =>
        auslieferung ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ;

    /// <summary>Jahresarbeit, Spitzenleistung und Vollbenutzungsstunden der Ansicht; leer ohne
    /// gewählte Zeile oder ohne Kennzahlen.</summary>
    public static IReadOnlyList<Stammblattkennzahl> Kennzahlen(Katalogfilterzeile? zeile, Ganglinienansicht? ansicht)
    {
        if (zeile is null || ansicht?.Kennzahlen is not { } k) return Array.Empty<Stammblattkennzahl>();
        var kennzahlen = new List<Stammblattkennzahl>
        {
            new(Energieeinheit.MWh.FormatiereJahreswert(k.JahresarbeitMwh) + " " + Energieeinheit.MWh.Text, Resource.ADM_SB_JAHRESARBEIT),
            new(Satzangaben.Zahl(k.SpitzeKw, "kW"), Resource.ADM_SB_SPITZE),
        };
        if (k.VollbenutzungsstundenH is double h)
            kennzahlen.Add(new(h.ToString("N0", CultureInfo.CurrentCulture) + " h", Resource.ADM_SB_VOLLLAST));
        return kennzahlen;
    }

    /// <summary>Die Projekte, die die Ganglinie verwenden; leer ohne Verwendungsliste.</summary>
    public static IReadOnlyList<string> Projekte(IReadOnlyDictionary<string, IReadOnlyList<string>>? verwendung, string? name) =>
        verwendung is not null && name is not null && verwendung.TryGetValue(name, out var projekte) && projekte is not null
            ? projekte
            : Array.Empty<string>();

    /// <summary>Die Projekte als Aufzählung, jedes einmal.</summary>
    public static string Projektliste(IEnumerable<string> projekte) =>
        string.Join(", ", (projekte ?? Array.Empty<string>()).Distinct(StringComparer.Ordinal));

    /// <summary>
    /// Warum keines der Ziele gelöscht werden kann: alle ausgeliefert (schreibgeschützt) oder
    /// ausgeliefert bzw. in Projekten verwendet (mit den Projekten); leer, sobald eines löschbar ist.
    /// </summary>
    public static string LoeschSperrgrund(IReadOnlyList<string> ziele, ISet<string> geschuetzt,
        IReadOnlyDictionary<string, IReadOnlyList<string>>? verwendung)
    {
        if (ziele is null || ziele.Count == 0) return "";
        var projekte = new List<string>();
        foreach (string ziel in ziele)
        {
            if (geschuetzt is not null && geschuetzt.Contains(ziel)) continue;
            var p = Projekte(verwendung, ziel);
            if (p.Count == 0) return "";
            projekte.AddRange(p);
        }
        return projekte.Count == 0
            ? Resource.ADM_AW_LOESCHEN_GESPERRT
            : string.Format(CultureInfo.CurrentCulture, Resource.ADM_AW_LOESCHEN_VERWENDET, Projektliste(projekte));
    }

    /// <summary>Die Vergleichszeilen der Profilspalten, dazu die verwendenden Projekte je Ganglinie.</summary>
    public static IReadOnlyList<Vergleichszeile> Vergleich(Katalogfilterprofil profil, IReadOnlyList<Katalogfilterzeile> zeilen,
        IReadOnlyDictionary<string, IReadOnlyList<string>>? verwendung)
    {
        var ergebnis = Vergleichsbau.AusSpalten(profil, zeilen).ToList();
        var werte = (zeilen ?? Array.Empty<Katalogfilterzeile>()).Select(z => Projektliste(Projekte(verwendung, z.Bezeichner))).ToList();
        ergebnis.Add(new Vergleichszeile(Resource.ADM_SB_VERWENDET, werte, werte.Distinct(StringComparer.Ordinal).Skip(1).Any()));
        return ergebnis;
    }

    /// <summary>
    /// Die Löschfrage: <paramref name="vorlage"/> mit {0} = die zu löschenden Namen, {1} = ihre Zahl;
    /// bleiben ausgelieferte oder verwendete Ziele stehen, folgt der Hinweis darauf.
    /// </summary>
    public static string Rueckfrage(IReadOnlyList<string> loeschbar, IReadOnlyList<string> ausgeliefert,
        IReadOnlyList<string> verwendet, string vorlage)
    {
        var ci = CultureInfo.CurrentCulture;
        string frage = string.Format(ci, vorlage ?? "", Projektliste(loeschbar), loeschbar.Count);
        int bleiben = (ausgeliefert?.Count ?? 0) + (verwendet?.Count ?? 0);
        return bleiben == 0 ? frage
            : frage + " " + string.Format(ci, Resource.IMPORT_FRAGE_LOESCHEN_BLEIBEN, ausgeliefert?.Count ?? 0, verwendet?.Count ?? 0);
    }

    /// <summary>
    /// Die Meldung nach dem Löschen: <paramref name="vorlage"/> mit {0} = gelöscht, {1} = Ziele
    /// insgesamt, {2} = der Name, wenn genau eines zu löschen war.
    /// </summary>
    public static string Geloescht(int ziele, int geloescht, string einzeln, string vorlage) =>
        string.Format(CultureInfo.CurrentCulture, vorlage ?? "", geloescht, ziele, einzeln ?? "");
}
