using System.Globalization;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Das Umschalten des Schlosses an gewählten Katalogsätzen: die Handlung für die Auswahlleiste,
/// die Rückfrage und das Schreiben nach der Antwort. Sind alle Ziele geschützt, hebt die Handlung
/// das Schloss auf, sonst setzt sie es.
/// </summary>
public sealed class Schlossumschaltung
{
    private readonly HashSet<string> _entsperrt = new(StringComparer.Ordinal);
    private IReadOnlyList<Katalogfilterzeile> _ziele = Array.Empty<Katalogfilterzeile>();
    private bool _sperren;

    /// <summary>Ist die Rückfrage gestellt?</summary>
    public bool FrageOffen { get; private set; }

    /// <summary>Der Titel der Rückfrage.</summary>
    public string Titel { get; private set; } = "";

    /// <summary>Der Text der Rückfrage.</summary>
    public string Frage { get; private set; } = "";

    /// <summary>Die Zeilen des Katalogs zu den Schlüsseln, in deren Reihenfolge; unbekannte fallen weg.</summary>
    public static IReadOnlyList<Katalogfilterzeile> Zeilen(IEnumerable<string>? schluessel, IEnumerable<Katalogfilterzeile>? katalog)
    {
        var nachSchluessel = new Dictionary<string, Katalogfilterzeile>(StringComparer.Ordinal);
        foreach (var z in katalog ?? Array.Empty<Katalogfilterzeile>())
            if (z != null) nachSchluessel.TryAdd(z.Schluessel ?? "", z);
        return (schluessel ?? Array.Empty<string>())
            .Where(s => s != null && nachSchluessel.ContainsKey(s))
            .Select(s => nachSchluessel[s])
            .Distinct()
            .ToList();
    }

    /// <summary>Ob diese Umschaltung das Schloss der Zeile aufgehoben hat.</summary>
    public bool Entsperrt(Katalogfilterzeile? zeile) => zeile != null && _entsperrt.Contains(zeile.Schluessel ?? "");

    /// <summary>
    /// Die Handlung der Auswahlleiste; ohne Weg keine. Der Text sagt, ob gesetzt oder aufgehoben
    /// wird; nur lesend ist sie aus.
    /// </summary>
    public Auswahlhandlung? Handlung(Schlossweg? weg, EventCallback ausfuehren, IReadOnlyList<Katalogfilterzeile>? ziele, bool nurLesen = false)
    {
        if (weg == null) return null;
        var sperren = Sperren(ziele);
        return new Auswahlhandlung(sperren ? R.ADM_AW_SCHLOSS_SETZEN : R.ADM_AW_SCHLOSS_AUFHEBEN, ausfuehren)
        {
            Kurztext = sperren ? R.ADM_AW_SCHLOSS_SETZEN_KURZ : R.ADM_AW_SCHLOSS_AUFHEBEN_KURZ,
            Aus = nurLesen,
        };
    }

    /// <summary>
    /// Stellt die Rückfrage zu den Zielen; <c>null</c>, wenn sie gestellt ist, sonst der Grund, warum
    /// nicht (kein Weg, keine Ziele, ungespeicherte Änderungen). Ein Zusatz zu den Zielen steht hinter
    /// der Frage.
    /// </summary>
    public string? Fragen(Schlossweg? weg, IReadOnlyList<Katalogfilterzeile>? ziele, bool ungespeichert,
        Func<IReadOnlyList<Katalogfilterzeile>, string>? zusatz = null)
    {
        if (weg == null) return R.ADM_SCHLOSS_KATALOG_UNBEKANNT;
        var liste = (ziele ?? Array.Empty<Katalogfilterzeile>()).Where(z => z != null).ToList();
        if (liste.Count == 0) return R.ADM_SCHLOSS_SATZ_FEHLT;
        if (ungespeichert) return R.ADM_MSG_UNGESPEICHERT;

        _ziele = liste;
        _sperren = Sperren(liste);
        Titel = _sperren ? R.ADM_SCHLOSS_SETZEN_TITEL : R.ADM_SCHLOSS_AUFHEBEN_TITEL;
        Frage = liste.Count == 1
            ? Format(_sperren ? R.ADM_SCHLOSS_SETZEN_FRAGE : R.ADM_SCHLOSS_AUFHEBEN_FRAGE, liste[0].Bezeichner)
            : Format(_sperren ? R.ADM_SCHLOSS_SETZEN_FRAGE_MEHR : R.ADM_SCHLOSS_AUFHEBEN_FRAGE_MEHR, liste.Count);
        string nachsatz;
        try { nachsatz = zusatz?.Invoke(liste) ?? ""; }
        catch (Exception) { nachsatz = ""; }
        if (nachsatz.Length > 0) Frage += " " + nachsatz;
        FrageOffen = true;
        return null;
    }

    /// <summary>
    /// Nimmt die Antwort: nur ein Ja schreibt. Ein leerer Status des Kerns wird durch die Meldung
    /// „gesetzt“ oder „aufgehoben“ ersetzt; ein Fehler des Wegs kommt als Fehlertext zurück.
    /// </summary>
    public Schlossausgang Beantwortet(bool? antwort, Schlossweg? weg)
    {
        if (!FrageOffen) return Schlossausgang.Nichts;
        FrageOffen = false;
        var ziele = _ziele;
        _ziele = Array.Empty<Katalogfilterzeile>();
        if (antwort != true) return Schlossausgang.Nichts;
        if (weg == null) return new(false, "", R.ADM_SCHLOSS_KATALOG_UNBEKANNT);

        Schlossausgang ausgang;
        try { ausgang = weg.Schreiben(ziele, _sperren) ?? Schlossausgang.Nichts; }
        catch (Exception ex) { return new(false, "", Format(R.ADM_SCHLOSS_FEHLER, ex.Message)); }
        if (!ausgang.Geschrieben) return ausgang;

        foreach (var z in ziele)
        {
            if (_sperren) _entsperrt.Remove(z.Schluessel ?? "");
            else _entsperrt.Add(z.Schluessel ?? "");
        }
        if (!string.IsNullOrEmpty(ausgang.Status)) return ausgang;
        var status = ziele.Count == 1
            ? Format(_sperren ? R.ADM_MSG_SCHLOSS_GESETZT : R.ADM_MSG_SCHLOSS_AUFGEHOBEN, ziele[0].Bezeichner)
            : Format(_sperren ? R.ADM_MSG_SCHLOSS_GESETZT_MEHR : R.ADM_MSG_SCHLOSS_AUFGEHOBEN_MEHR, ziele.Count);
        return ausgang with { Status = status };
    }

    /// <summary>Setzen, wenn nicht alle Ziele geschützt sind; ohne Ziele setzen.</summary>
    private static bool Sperren(IReadOnlyList<Katalogfilterzeile>? ziele)
        => ziele == null || ziele.Count == 0 || ziele.Any(z => z != null && !z.Geschuetzt);

    private static string Format(string muster, object wert)
    {
        try { return string.Format(CultureInfo.CurrentCulture, muster ?? "", wert); }
        catch (FormatException) { return (muster ?? "") + " " + wert; }
    }
}
