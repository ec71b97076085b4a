/*
 * Partial component class for a calendar section. It takes display texts, weekday names and labels
 * as parameters and keeps editor state for rows, holidays, heating and cooling seasons, and source
 * and target day and month selections. Loading holidays and copying a month each check a lock
 * through Gesperrt first and then pass the Bearbeitung call to Danach. Choosing a row also selects
 * its matching week profile. Helpers turn values, units, weekday names and month names into
 * display text for the current culture.
 */
using System.Globalization;

using EPOS.UI.Bausteine;

using KiKern;

using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KalenderbedienungAbschnitt
{
    [Parameter]
    public KonditionierungTexte Texte { get; set; } = new();

    [Parameter]
    public IReadOnlyList<string> Tagesnamen { get; set; } = Array.Empty<string>();

    [Parameter]
    public string GruppeGroesse { get; set; } = "";

    private readonly Dictionary<KonditionierungGroesse, IReadOnlyList<JahreskalenderTag>> _ausgang = new();
    private readonly List<int> _strichstaende = new();

    [Parameter]
    public string UebertragenText { get; set; } = "Kalender übertragen…";
    [Parameter]
    public string UebertragenHinweis { get; set; } = "";

    private List<Ferienfeld> _ferien = new();
    /// <summary>
    /// Season ranges start empty for exactly heating and cooling, the same two sizes that
    /// SaisonGroessen lists.
    /// </summary>
    private readonly Dictionary<KonditionierungGroesse, (DateOnly? Von, DateOnly? Bis)> _saison = new()
    {
        [KonditionierungGroesse.Heizen] = (null, null),
        [KonditionierungGroesse.Kuehlen] = (null, null),
    };
    private static readonly KonditionierungGroesse[] SaisonGroessen =
        { KonditionierungGroesse.Heizen, KonditionierungGroesse.Kuehlen };

    private sealed record Ferienfeld(string Name, DateOnly? Von, DateOnly? Bis);

    /// <summary>
    /// Edit state for one calendar row; Alt holds the key of the row being edited, and GiltFuer
    /// holds the sizes the edit applies to.
    /// </summary>
    private sealed class Zeileneditor
    {
        public bool Einzeltag { get; init; }
        public KalenderZeilenschluessel Alt { get; init; }
        public DateOnly? Von { get; set; }
        public DateOnly? Bis { get; set; }
        public KalenderWirkung Wirkung { get; set; }
        public double? Wert { get; set; }
        public string Name { get; set; } = "";
        public int? Profil { get; set; } = 1;
        public int? Wochentag { get; set; } = 7;
        public HashSet<KonditionierungGroesse> GiltFuer { get; init; } = new();
    }

    private IReadOnlyList<JahreskalenderTag> _jkTage = Array.Empty<JahreskalenderTag>();

    /// <summary>
    /// Feiertage holen. Ohne auszuwählen: für alle angelegten Größen.
    /// </summary>
    private async Task FeiertageLaden()
    {
        // Zuordnungssperre takes precedence; the lock for this specific action is consulted only
        // when it is null.
        if (await Gesperrt(Zuordnungssperre ?? Handlungssperre(KonditionierungHandlung.FeiertageLaden)))
            return;
        // Marks the single-day area open before the load is awaited.
        _einzeltageOffen = true;
        await Danach(Bearbeitung!.FeiertageLaden(Bearbeitung.AngelegteGroessen));
    }

    /// <summary>
    /// Einen ganzen Monat auf einen anderen Monat kopieren.
    /// </summary>
    private async Task MonatKopieren()
    {
        if (await Gesperrt(Handlungssperre(KonditionierungHandlung.MonatKopieren)))
            return;
        // An unset month selection falls back to month 1 for both source and target.
        await Danach(Bearbeitung!.MonatKopieren(_quellmonat ?? 1, _zielmonat ?? 1));
    }

    private string _wochenname = "";
    private int? _quelltag = 1;
    private int? _zieltag = 2;
    private int? _quellmonat = 1;
    private int? _zielmonat = 2;

    private HashSet<KalenderZeilenschluessel> _gemeinsam = new();

    private string Artname(KalenderTagart a) => a switch
    {
        KalenderTagart.Grundwoche => Texte.TextKalbArtGrundwoche,
        KalenderTagart.Wochenende => Texte.TextKalbArtWochenende,
        KalenderTagart.Zeitraum => Texte.TextKalbArtZeitraum,
        KalenderTagart.Einzeltag => Texte.TextKalbArtEinzeltag,
        KalenderTagart.Ferien => Texte.TextKalbArtFerien,
        KalenderTagart.Feiertag => Texte.TextKalbArtFeiertag,
        _ => Texte.TextKalbArtSaison,
    };

    private string Quelltext(KalenderTagart a, string quelle) =>
        string.IsNullOrEmpty(quelle) ? Artname(a) : $"{Artname(a)} „{quelle}“";

    private void ZeileWaehlen(KalenderZeilenschluessel s)
    {
        _gewaehlt = s;
        // With no view or no matching row, only _gewaehlt changes.
        var z = _ansicht?.Zuordnungen.FirstOrDefault(x => x.Schluessel == s);
        if (z is null)
            return;

        if (z.Wirkung.Wirkung == KalenderWirkung.Wochenprofil)
        {
            // A named profile matched by IdWoche wins. Otherwise the rank for the current Groesse
            // is used, but only if an unnamed profile with that rank exists; if not, the profile
            // selection stays as it was.
            if (z.IdWoche is { } id
                && _ansicht!.Profile.FirstOrDefault(p => p.IdWoche == id) is { } proBenannt)
            {
                ProfilWaehlen(proBenannt.Rang, proBenannt.IdWoche);
                return;
            }
            if (z.Raenge.TryGetValue(Groesse, out var rang)
                && _ansicht!.Profile.Any(p => p.Rang == rang && !p.IstBenannt))
                ProfilWaehlen(rang, null);
        }
    }

    /// <summary>
    /// Zeile wählen und öffnen.
    /// </summary>
    private void ZeileOeffnen(KalenderZeilenschluessel s)
    {
        ZeileWaehlen(s);
        var z = _ansicht?.Zuordnungen.FirstOrDefault(x => x.Schluessel == s);
        // Holiday rows, or a missing ZuordnungSetzen capability, skip the editor, though the row
        // is still selected.
        if (z is not null && !z.IstFerien && Bearbeitung!.Bietet(KonditionierungHandlung.ZuordnungSetzen))
            Bearbeiten(z);
    }

    // ------------------------------------------------------------------ Darstellung

    private string Einheit => Groesse switch
    {
        KonditionierungGroesse.Lueftung => "1/h",
        KonditionierungGroesse.AussenluftVolumen or KonditionierungGroesse.AussenluftEnthalpie => "%",
        _ => "°C",
    };

    /// <summary>
    /// NaN shows the "off" text; otherwise at most two decimals, e.g. 21.456 becomes "21.46" and
    /// 20.0 becomes "20".
    /// </summary>
    private string Wert(double w) =>
        double.IsNaN(w) ? Texte.ZelleAus : w.ToString("0.##", CultureInfo.CurrentCulture);

    private string Tageskurz(int t)
    {
        var name = Tagesname(t);
        // Keeps the first two characters, e.g. "Montag" becomes "Mo"; shorter names stay
        // unchanged.
        return name.Length <= 2 ? name : name[..2];
    }

    /// <summary>
    /// t is zero-based; past the end of the list the one-based number is shown, e.g. t = 7 with
    /// seven names gives "8".
    /// </summary>
    private string Tagesname(int t) => t < Tagesnamen.Count
        ? Tagesnamen[t]
        : (t + 1).ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// m is one-based; the framework throws for values outside 1 to 13.
    /// </summary>
    private static string Monatsname(int m) =>
        CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(m);

    private string Groessenliste(IReadOnlyList<KonditionierungGroesse> g) =>
        string.Join(", ", g.Select(Bearbeitung!.Groessenname));

    /// <summary>
    /// WieWochentag clamps the one-based weekday into 1 to 7 before making it zero-based, e.g. 9
    /// becomes 7, which is index 6. Any other effect shows its value with the current unit, or the
    /// "off" text when the value is missing or NaN.
    /// </summary>
    private string Wirkungstext(KalenderWirkungsangabe w) => w.Wirkung switch
    {
        KalenderWirkung.Wochenprofil =>
            string.Format(CultureInfo.CurrentCulture, Texte.TextKalbEigeneWoche, w.Profil),
        KalenderWirkung.Aus => Texte.ZelleAus,
        KalenderWirkung.WieWochentag =>
            string.Format(CultureInfo.CurrentCulture, Texte.TextKalbWieTag, Tagesname(Math.Clamp(w.Wochentag, 1, 7) - 1)),
        _ => w.Wert is { } v && !double.IsNaN(v) ? Wert(v) + " " + Einheit : Texte.ZelleAus,
    };
}
