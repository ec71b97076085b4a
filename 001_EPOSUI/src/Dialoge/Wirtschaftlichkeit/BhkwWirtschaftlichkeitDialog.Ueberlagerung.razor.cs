/*
 * Supplies the texts and handlers for an override form where values of the current plant (_uebA)
 * and its project (_uebP) can be entered in place of computed suggestions: power-to-heat ratio,
 * KWKG rates, hour contingent, annual cap, energy tax choice and fuel split method. For most
 * fields there is a suggestion text, a "what applies" text that weighs the own value against the
 * suggestion, a setter, and a reset that writes null so the suggestion takes over again. The
 * preview methods compute the KWKG annual amount from the form values and the module evidence of
 * Aktuelle, and read energy tax preview and booked rows from Ergebnisse(), filtered to the current
 * project id and plant name. Most methods return a dash, an empty result or fallback text when
 * Aktuelle, _uebA or _uebP is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SpeicherEngine;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

public partial class BhkwWirtschaftlichkeitDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// True only when a current plant exists and KwkStromRechner.Vorschlag yields a value for its
    /// PelKW and PthKW; it gates both the origin text and the reset handler.
    /// </summary>
    private bool SigmaVorschlagErlaubt => Aktuelle is not null
        && KwkStromRechner.Vorschlag(Aktuelle.PelKW, Aktuelle.PthKW) is not null;

    private string SigmaVorschlagText()
    {
        double? v = Aktuelle is not null ? KwkStromRechner.Vorschlag(Aktuelle.PelKW, Aktuelle.PthKW) : null;
        return v.HasValue ? v.Value.ToString("N3", BhwTexte.Kultur) : "—";
    }

    private string SigmaHerkunft()
    {
        var a = Aktuelle;
        // Without a suggestion the fixed origin text is used; otherwise both outputs are formatted
        // with one decimal, PthKW being read with the null-forgiving operator after this check.
        if (a is null || !SigmaVorschlagErlaubt) return _t.UebHerkunftSigmaOhne;
        var kt = BhwTexte.Kultur;
        return string.Format(_t.UebHerkunftSigma,
            a.PelKW.ToString("N1", kt), a.PthKW!.Value.ToString("N1", kt));
    }

    private string SigmaGilt()
    {
        // With no plant form or with Abwaermeabfuhr off, the case-1 text is returned and no ratio
        // is resolved at all.
        if (_uebA is null || !_uebA.Abwaermeabfuhr) return _t.UebGiltFall1;
        var a = Aktuelle;
        // Resolves the ratio from the entered value and the plant outputs; the result tells
        // whether it is determinable, its value, its origin and any suggested value.
        var s = KwkStromRechner.Stromkennzahl(_uebA.Stromkennzahl,
            a?.PelKW, a?.PthKW, BhwTexte.Kultur);
        if (!s.Bestimmbar) return _t.UebGiltKeine;
        var kt = BhwTexte.Kultur;
        var wert = s.Wert!.Value.ToString("N3", kt);
        // Origin "BERECHNET" means the suggestion applies; otherwise the own value applies, shown
        // next to the suggestion when one exists.
        if (s.Herkunft == "BERECHNET")
            return string.Format(_t.UebGiltVorschlag, wert);
        return s.VorschlagWert is double v
            ? string.Format(_t.UebGiltEigen, wert, v.ToString("N3", kt))
            : string.Format(_t.UebGiltEigenOhne, wert);
    }

    private void UebSigma(double? w)
    { if (_uebA is not null) _uebA.Stromkennzahl = w; }

    /// <summary>
    /// Null in Stromkennzahl means "use the suggestion", so the reset is ignored when no suggestion
    /// can be computed.
    /// </summary>
    private void UebSigmaVorschlag()
    { if (SigmaVorschlagErlaubt && _uebA is not null) _uebA.Stromkennzahl = null; }

    /// <summary>
    /// An empty proposal object stands in when either the plant or its form is missing.
    /// </summary>
    private KwkgSatzVorschlag UebSatzvorschlag()
        => Aktuelle is not null && _uebA is not null
            ? Vorschlag(Aktuelle, _uebA)
            : new KwkgSatzVorschlag();

    private bool SatzVorschlagErlaubt => VorschlagEinspErlaubt;

    private string SatzVorschlagText(double satzCt)
        => SatzVorschlagErlaubt ? string.Format(_t.UebCtKwh, KwkgSatzHerkunft.Satz(satzCt, BhwTexte.Kultur)) : "—";

    /// <summary>
    /// Four cases: no own value with or without an allowed suggestion, and an own value with or
    /// without a suggestion to show beside it.
    /// </summary>
    private string SatzGilt(double? eigen, double vorschlag)
    {
        var kt = BhwTexte.Kultur;
        if (eigen is null)
            return SatzVorschlagErlaubt
                ? string.Format(_t.UebGiltVorschlag, KwkgSatzHerkunft.Satz(vorschlag, kt))
                : _t.UebGiltOhne;
        string e = KwkgSatzHerkunft.Satz(eigen.Value, kt);
        return SatzVorschlagErlaubt
            ? string.Format(_t.UebGiltEigen, e, KwkgSatzHerkunft.Satz(vorschlag, kt))
            : string.Format(_t.UebGiltEigenOhne, e);
    }

    private void UebEinsp(double? w) => _uebEinsp = w;
    private void UebEigen(double? w) => _uebEigen = w;
    private void UebKontingent(double? w) => _uebKontingent = w;
    private void UebDeckel(double? w) => _uebDeckel = w;

    /// <summary>
    /// Rate fields reset only when rate suggestions are allowed, the contingent only when its
    /// proposal is complete; the cap always resets, because it falls back to the graduated cap.
    /// </summary>
    private void UebEinspVorschlag() { if (SatzVorschlagErlaubt) _uebEinsp = null; }
    private void UebEigenVorschlag() { if (SatzVorschlagErlaubt) _uebEigen = null; }
    private void UebKontingentVorschlag() { if (KontingentVorschlagErlaubt) _uebKontingent = null; }
    private void UebDeckelVorschlag() => _uebDeckel = null;

    /// <summary>
    /// A missing plant form yields a proposal flagged Unvollstaendig, which callers show as a dash
    /// or as "no suggestion".
    /// </summary>
    private KwkgKontingentVorschlag UebKontingentvorschlag()
        => _uebA is not null ? Kontingentvorschlag(_uebA) : new KwkgKontingentVorschlag
        { Unvollstaendig = true };

    /// <summary>
    /// Recomputes the whole proposal on every read.
    /// </summary>
    private bool KontingentVorschlagErlaubt => !UebKontingentvorschlag().Unvollstaendig;

    private string KontingentVorschlagText()
    {
        var v = UebKontingentvorschlag();
        return v.Unvollstaendig
            ? "—"
            : string.Format(_t.UebVbh, v.KontingentH.ToString("N0", BhwTexte.Kultur));
    }

    private string KontingentGilt()
    {
        var kt = BhwTexte.Kultur;
        var v = UebKontingentvorschlag();
        // KontingentH is formatted even for an incomplete proposal, but that text is used only in
        // the complete branches.
        string k = v.KontingentH.ToString("N0", kt);
        if (_uebKontingent is null)
            return v.Unvollstaendig ? _t.UebGiltOhne : string.Format(_t.UebGiltVorschlag, k);
        string e = _uebKontingent.Value.ToString("N0", kt);
        return v.Unvollstaendig
            ? string.Format(_t.UebGiltEigenOhne, e)
            : string.Format(_t.UebGiltEigen, e, k);
    }

    private string DeckelHerkunft()
    {
        GesetzParameter? param = null;
        // A null Katalog or a throwing lookup both leave param null, so the graduated-cap text is
        // shown instead of the parameter origin.
        try { param = Katalog?.Invoke("KWKG_VBH_JAHRESDECKEL", Vorschlagsjahr()); }
        catch { }
        return param is not null
            ? SteuerGutschriftRechner.Herkunft(param, BhwTexte.Kultur)
            : _t.UebStaffel;
    }

    private string DeckelGilt()
    {
        var kt = BhwTexte.Kultur;
        int jahr = Vorschlagsjahr();
        // An own cap is shown against the graduated-cap label; otherwise the cap for the
        // suggestion year is looked up, and the year is formatted invariantly so it gets no group
        // separator.
        if (_uebDeckel is double e)
            return string.Format(_t.UebGiltEigen, e.ToString("N0", kt), _t.UebStaffel);
        double s = KwkgJahresbetrag.StaffelDeckel(Katalog, jahr);
        return string.Format(_t.UebGiltStaffel, s.ToString("N0", kt), jahr.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>Vorschau des KWKG-Jahresbetrags mit den Formularwerten.</summary>
    private IReadOnlyList<string> WirkungKwkg()
    {
        var a = Aktuelle;
        // Nothing to preview without a plant and its form.
        if (a is null || _uebA is null) return Array.Empty<string>();
        var kt = BhwTexte.Kultur;
        int jahr = Vorschlagsjahr();
        string pref = string.Format(_t.UebWirkungJahr1,
            jahr.ToString(System.Globalization.CultureInfo.InvariantCulture));
        var nw = ModulNachweis(a);
        // Also keeps the hour factor below from dividing by zero.
        if (nw is null || nw.VbhElektrisch <= 0)
            return new[] { pref + ": " + _t.UebWirkungOhneLauf };
        var s = UebSatzvorschlag();
        // A missing feed-in rate counts as 0 ct; the own-use rate is further passed through
        // SatzEigenWirksam with the form's Eigenfall.
        double satzE = SatzZumFormular(_uebEinsp, s.SatzEinspeisungCt) ?? 0;
        double satzEig = KwkgJahresbetrag.SatzEigenWirksam(
            SatzZumFormular(_uebEigen, s.SatzEigenCt), _uebA.Eigenfall);
        var kv = UebKontingentvorschlag();
        // An own contingent counts only if positive; next comes a complete proposal, else 0 hours.
        double kon = (_uebKontingent is double k && k > 0) ? k
            : (kv.Unvollstaendig ? 0 : kv.KontingentH);
        // An own cap counts only if positive; else the graduated cap for the year.
        double deck = (_uebDeckel is double d && d > 0) ? d
            : KwkgJahresbetrag.StaffelDeckel(Katalog, jahr);
        double abschl = KwkgJahresbetrag.Abschlag(_vorgaben.KwkgAbschlagNegativ);
        double h = KwkgJahresbetrag.VerguetetH(nw.VbhElektrisch, deck, kon, abschl);
        // Share of electric full-load hours that are paid: with 5000 h run and 3500 h paid, faktor
        // is 0.700 and a full amount of 10000 becomes 7000.
        double faktor = h / nw.VbhElektrisch;
        double jahresbetrag = KwkgJahresbetrag.Voll(nw.EigenMWh, satzEig, nw.EinspeisungMWh, satzE) * faktor;
        // Calling Voll with the other half zeroed splits the amount into feed-in and own-use parts
        // for the formula line.
        double anteilVoll = KwkgJahresbetrag.Voll(0, 0, nw.EinspeisungMWh, satzE) * faktor;
        double anteilEigen = KwkgJahresbetrag.Voll(nw.EigenMWh, satzEig, 0, 0) * faktor;
        return new[]
        {
            pref + ": " + string.Format(_t.UebWirkungKwkg,
                h.ToString("N0", kt), nw.VbhElektrisch.ToString("N0", kt),
                deck.ToString("N0", kt), faktor.ToString("N3", kt),
                jahresbetrag.ToString("N1", kt)),
            string.Format(_t.UebWirkungKwkgFormel,
                nw.EinspeisungMWh.ToString("N1", kt), KwkgSatzHerkunft.Satz(satzE, kt),
                faktor.ToString("N3", kt), nw.EigenMWh.ToString("N1", kt),
                KwkgSatzHerkunft.Satz(satzEig, kt),
                anteilVoll.ToString("N1", kt), anteilEigen.ToString("N1", kt)),
        };
    }

    /// <summary>
    /// Option numbers 0 and 1 are the keys that FallWirkungen uses for the same two cases.
    /// </summary>
    private IReadOnlyList<(int Nummer, string Text)> FallEintraege() => new[]
    {
        (0, _t.UebFall1),
        (1, _t.UebFall2),
    };

    /// <summary>Wirkung je Fall — ohne Nachweis der Hinweistext, sonst die
    /// Netto-Strommenge des Moduls.</summary>
    private IReadOnlyDictionary<int, string> FallWirkungen()
    {
        var a = Aktuelle;
        var nw = a is not null ? ModulNachweis(a) : null;
        // Case 1 shows the module's net electricity when evidence exists, else a hint that no run
        // result is there.
        var fall0 = nw is not null
            ? string.Format(_t.UebFall1Menge,
                nw.StromNettoMWh.ToString("N1", BhwTexte.Kultur))
            : _t.UebFall1OhneLauf;
        return new Dictionary<int, string>
        {
            [0] = fall0,
            [1] = _t.UebFall2Formel,
        };
    }

    private IReadOnlyList<(int Nummer, string Text)> ScopeEintraege() => new[]
    {
        (0, _t.UebScopeProjekt),
        (1, _t.UebScopeAnlage),
    };

    /// <summary>
    /// Option 1 means plant scope; choosing the current scope again does nothing.
    /// </summary>
    private void UebScope(int? n)
    {
        if (_uebA is null) return;
        bool anlage = n == 1;
        if (anlage == _uebNurAnlage) return;
        if (anlage)
        {
            // _uebNurAnlage is still false here, so the project's effective values are copied into
            // the plant before the switch.
            _uebA.EnergiesteuerWahl = UebEsWahlWert();
            _uebA.AufteilungMethode = UebAufteilungWert();
        }
        else
        {
            // Empty strings clear the plant values so the display falls back to the project
            // values.
            _uebA.EnergiesteuerWahl = "";
            _uebA.AufteilungMethode = "";
        }
        // Set last so the two value reads above still see the old scope.
        _uebNurAnlage = anlage;
    }

    // Anzeige: Anlage vor Projekt.
    private string UebEsWahlWert()
        => _uebA is null || _uebP is null ? "KEINE"
        : _uebNurAnlage && !string.IsNullOrEmpty(_uebA.EnergiesteuerWahl) ? _uebA.EnergiesteuerWahl!
        : !string.IsNullOrEmpty(_uebP.EnergiesteuerWahl) ? _uebP.EnergiesteuerWahl! : "KEINE";

    /// <summary>
    /// Same precedence as the energy tax choice: the plant value in plant scope when set, else the
    /// project value, else "VOLLER_BRENNSTOFF".
    /// </summary>
    private string UebAufteilungWert()
        => _uebA is null || _uebP is null ? "VOLLER_BRENNSTOFF"
        : _uebNurAnlage && !string.IsNullOrEmpty(_uebA.AufteilungMethode) ? _uebA.AufteilungMethode!
        : !string.IsNullOrEmpty(_uebP.AufteilungMethode) ? _uebP.AufteilungMethode! : "VOLLER_BRENNSTOFF";

    private void UebEsWahl(int? n)
    {
        if (_uebA is null || _uebP is null) return;
        // The chosen value is written to the plant in plant scope, otherwise to the project.
        string w = WertMitVorgabe(_esP, n, "KEINE");
        if (_uebNurAnlage) _uebA.EnergiesteuerWahl = w;
        else _uebP.EnergiesteuerWahl = w;
    }

    private void UebAufteilung(int? n)
    {
        if (_uebA is null || _uebP is null) return;
        string w = WertMitVorgabe(_aufP, n, "VOLLER_BRENNSTOFF");
        if (_uebNurAnlage) _uebA.AufteilungMethode = w;
        else _uebP.AufteilungMethode = w;
    }

    /// <summary>Wirkung je Wahl — die Vorschauzeilen der gewählten Anlage,
    /// sonst der Beschreibungstext der Wahl.</summary>
    private IReadOnlyDictionary<int, string> EsWirkungen()
    {
        var d = new Dictionary<int, string>();
        var zeilen = VorschauDerAnlage();
        string aufteilung = UebAufteilungWert();
        // Each choice gets the first matching preview row; "KEINE" never looks one up, and for §
        // 53 the row must also match the split method in effect.
        foreach (var w in _esP)
        {
            bool keine = w.Wert is "KEINE";
            bool nach53 = w.Wert is "PARAGRAF_53";
            var z = keine ? null : zeilen.FirstOrDefault(x =>
                string.Equals(x.Wahl, w.Wert, StringComparison.Ordinal)
                && (!nach53 || string.Equals(x.Aufteilung, aufteilung, StringComparison.Ordinal)));
            // Without a matching row, the fixed description of the choice is shown.
            d[w.Nummer] = z is not null ? VorschauText(z) : w.Wert switch
            {
                "PARAGRAF_53" => _t.UebEs53,
                "PARAGRAF_53A" => _t.UebEs53a,
                "PARAGRAF_54" => _t.UebEs54,
                _ => _t.UebEsKeine,
            };
        }
        return d;
    }

    /// <summary>§ 53-Vorschau je Aufteilungsmethode.</summary>
    private IReadOnlyDictionary<int, string> AufteilungWirkungen()
    {
        var d = new Dictionary<int, string>();
        var kt = BhwTexte.Kultur;
        var zeilen = VorschauDerAnlage();
        // One § 53 row per split method, each compared with the other below.
        var volle = Vorschau53(zeilen, "VOLLER_BRENNSTOFF");
        var en = Vorschau53(zeilen, "ENERGETISCH");
        foreach (var w in _aufP)
        {
            // Every method other than ENERGETISCH gets the full-fuel preview when that row has a
            // rate.
            if (!string.Equals(w.Wert, "ENERGETISCH", StringComparison.Ordinal))
                d[w.Nummer] = volle?.SatzEur is not null
                    ? string.Format(kt, _t.UebAufVorschauVoll, volle.BetragEur.ToString("N1", kt))
                    : _t.UebAufVoll;
            else if (en?.Menge is double mErg && volle?.Menge is double mVoll && mVoll > 0)
                d[w.Nummer] = string.Format(kt, _t.UebAufVorschauEnergetisch,
                    (mErg / mVoll).ToString("N3", kt), en.BetragEur.ToString("N1", kt));
            else
                d[w.Nummer] = _t.UebAufEnergetisch;
        }
        return d;
    }

    private List<EnergiesteuerVorschauZeile> VorschauDerAnlage()
    {
        var a = Aktuelle;
        if (a is null) return new List<EnergiesteuerVorschauZeile>();
        // Takes the first result of the current project; rows are then kept by plant name ignoring
        // case, null rows skipped.
        var erg = Ergebnisse().FirstOrDefault(x => x.IdProjekt == a.IdProjekt);
        if (erg?.EnergiesteuerVorschau is null) return new List<EnergiesteuerVorschauZeile>();
        return erg.EnergiesteuerVorschau.Where(z => z is not null
            && string.Equals(z.Anlage, a.Bezeichner, StringComparison.OrdinalIgnoreCase)).ToList();
    }

    private static EnergiesteuerVorschauZeile? Vorschau53(List<EnergiesteuerVorschauZeile> vorschau, string aufteilung)
        => vorschau.FirstOrDefault(z =>
            string.Equals(z.Wahl, "PARAGRAF_53", StringComparison.Ordinal)
            && string.Equals(z.Aufteilung, aufteilung, StringComparison.Ordinal));

    private string VorschauText(EnergiesteuerVorschauZeile z)
    {
        var kt = BhwTexte.Kultur;
        string betrag = z.BetragEur.ToString("N1", kt);
        // Three formats: without a rate only the amount; for § 54 with a positive base rate, unit,
        // base and amount; otherwise rate, unit and amount.
        string text = z.SatzEur is null
            ? string.Format(kt, _t.UebEsVorschauOhneSatz, betrag)
            : string.Equals(z.Wahl, "PARAGRAF_54", StringComparison.Ordinal) && z.SockelEur > 0
                ? string.Format(kt, _t.UebEsVorschau54,
                    z.SatzEur.Value.ToString("N2", kt), z.SatzEinheit(),
                    z.SockelEur.ToString("N0", kt), betrag)
                : string.Format(kt, _t.UebEsVorschau,
                    z.SatzEur.Value.ToString("N2", kt), z.SatzEinheit(), betrag);
        // A non-empty Grund is appended to the chosen text.
        return string.IsNullOrEmpty(z.Grund)
            ? text
            : string.Format(kt, _t.UebEsVorschauGrund, text, z.Grund);
    }

    /// <summary>Gebuchte Energiesteuerzeilen der gewählten Anlage aus dem letzten
    /// Ergebnis — Wahl, Menge, Satz, Betrag.</summary>
    private IReadOnlyList<string> WirkungEnergiesteuer()
    {
        var a = Aktuelle;
        if (a is null) return Array.Empty<string>();
        var kt = BhwTexte.Kultur;
        int jahr = Vorschlagsjahr();
        string pref = string.Format(_t.UebWirkungJahr1,
            jahr.ToString(System.Globalization.CultureInfo.InvariantCulture));
        var erg = Ergebnisse().FirstOrDefault(x => x.IdProjekt == a.IdProjekt);
        if (erg is null)
            return new[] { pref + ": " + _t.UebWirkungOhneLauf };
        var zeilen = new List<string>();
        // A null list of booked rows is treated as empty; rows of other plants are skipped.
        foreach (var z in erg.EnergiesteuerNachweise ?? new List<EnergiesteuerNachweis>())
        {
            if (!string.Equals(z.Anlage, a.Bezeichner, StringComparison.OrdinalIgnoreCase)) continue;
            // Known paragraph codes map to choice keys for their display text; an unknown code is
            // shown as it stands.
            string key = z.Paragraf switch { "53" => "PARAGRAF_53", "53A" => "PARAGRAF_53A", "54" => "PARAGRAF_54", _ => "" };
            string wahl = key.Length > 0 ? BhkwWahlen.TextZu(_esP, key) : z.Paragraf;
            zeilen.Add(pref + ": " + string.Format(_t.UebEsGebucht, wahl,
                z.Menge.ToString("N1", kt), z.SatzEur.ToString("N2", kt),
                z.Einheit, z.BetragEur.ToString("N1", kt)));
        }
        // A single "nothing booked" line when the plant has no booked rows.
        if (zeilen.Count == 0)
            zeilen.Add(pref + ": " + _t.UebEsOhne);
        return zeilen;
    }

    private string EsVorschauHinweis()
    {
        var a = Aktuelle;
        if (a is null) return "";
        var erg = Ergebnisse().FirstOrDefault(x => x.IdProjekt == a.IdProjekt);
        // The hint appears only when a result exists but holds no preview rows for this plant.
        return erg is not null && VorschauDerAnlage().Count == 0 ? _t.UebEsVorschauOhne : "";
    }

    /// <summary>
    /// Project-level setters; each does nothing without a project form and maps the selection
    /// number through its option list with a default.
    /// </summary>
    private void UebUnternehmensart(int? n)
    { if (_uebP is not null) _uebP.Unternehmensart = WertMitVorgabe(_uaP, n, "KEIN_PROD_GEWERBE"); }
    private void UebHocheffizienz(bool b)
    { if (_uebP is not null) _uebP.HocheffizienzNachweis = b; }
    private void UebRaeumlich(bool b)
    { if (_uebP is not null) _uebP.RaeumlicherZusammenhang = b; }
    private void UebModus(int? n)
    { if (_uebP is not null) _uebP.StromsteuerBefreiungModus = WertMitVorgabe(_modus, n, "AUSWEIS"); }
}
