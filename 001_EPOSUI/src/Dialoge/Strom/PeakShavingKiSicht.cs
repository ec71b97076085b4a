using System;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Die Sicht des KI-Assistenten auf die Peak-Shaving-Dimensionierung: jedes Feld der Maske
/// „Form_PeakShaving“ liest und schreibt den Zustand des Dialogs; eine Änderung verwirft das
/// letzte Ergebnis wie eine Eingabe im Dialog. Reihe, Herkunft und Reiter sind nur lesbar.
/// </summary>
public sealed class PeakShavingKiSicht
{
    private readonly PeakShavingDialog _dialog;

    public PeakShavingKiSicht(PeakShavingDialog dialog)
    {
        _dialog = dialog;
    }

    private WindowsFormsApplication1.PeakShavingVorbelegung E => _dialog.Eingaben;

    private void Setzen(Action setzen)
    {
        setzen();
        _dialog.Veraendert();
    }

    /// <summary>Die Quelle der Ganglinie: „Projekt“ oder „Stamm“.</summary>
    public string Quelle
    {
        get => E.AusProjekt ? _dialog.Texte.Projekt : _dialog.Texte.Stamm;
        set
        {
            string q = (value ?? "").Trim();
            if (string.Equals(q, _dialog.Texte.Projekt, StringComparison.OrdinalIgnoreCase)) _dialog.QuelleSetzen(true);
            else if (string.Equals(q, _dialog.Texte.Stamm, StringComparison.OrdinalIgnoreCase)) _dialog.QuelleSetzen(false);
        }
    }

    /// <summary>Der Bezeichner der gewählten Ganglinie.</summary>
    public string Ganglinie
    {
        get => _dialog.GewaehlteGanglinie?.Bezeichner ?? "";
        set => _dialog.GanglinieSetzen(value);
    }

    /// <summary>Die Zahl der Werte der gewählten Ganglinie; 0 bei Stammeinträgen, deren Werte erst der Lauf lädt.</summary>
    public int Reihe => _dialog.GewaehlteGanglinie?.ImportWerte?.Length ?? 0;

    /// <summary>Woher die Werte kommen: Import oder Stamm.</summary>
    public string Herkunft => _dialog.GewaehlteGanglinie is { } g ? (g.IstImport ? "Import" : _dialog.Texte.Stamm) : "";

    public double Leistung { get => E.PKw; set => Setzen(() => E.PKw = value); }
    public double Kapazitaet { get => E.KapazitaetKwh; set => Setzen(() => E.KapazitaetKwh = value); }
    public double Wirkungsgrad { get => E.WirkungsgradRt; set => Setzen(() => E.WirkungsgradRt = value); }
    public double SocMin { get => E.SoCMinProzent; set => Setzen(() => E.SoCMinProzent = value); }
    public double SocMax { get => E.SoCMaxProzent; set => Setzen(() => E.SoCMaxProzent = value); }
    public double StartSoc { get => E.StartSoCProzent; set => Setzen(() => E.StartSoCProzent = value); }
    public bool Adaptiv { get => _dialog.Adaptiv; set => _dialog.Adaptiv = value; }
    public double? Zielschwelle { get => _dialog.Zielschwelle; set => _dialog.Zielschwelle = value; }
    public double Leistungspreis { get => E.LeistungspreisEurProKwA; set => Setzen(() => E.LeistungspreisEurProKwA = value); }
    public double Bezugspreis { get => E.BezugspreisMittelCtKwh; set => Setzen(() => E.BezugspreisMittelCtKwh = value); }
    public bool Kompatibel { get => E.Kompatibilitaetsmodus; set => Setzen(() => E.Kompatibilitaetsmodus = value); }
    public double KostenKapazitaet { get => E.CCapEurProKwh; set => Setzen(() => E.CCapEurProKwh = value); }
    public double KostenLeistung { get => E.CPowEurProKw; set => Setzen(() => E.CPowEurProKw = value); }
    public double InvestitionFix { get => E.IFixEur; set => Setzen(() => E.IFixEur = value); }
    public double Zins { get => E.KapitalzinsProzent; set => Setzen(() => E.KapitalzinsProzent = value); }
    public double Nutzungsdauer { get => E.NutzungsdauerA; set => Setzen(() => E.NutzungsdauerA = value); }
    public bool Ladezustand { get => _dialog.ZeigeLadezustand; set => _dialog.ZeigeLadezustand = value; }
    public bool Leistungsreihen { get => _dialog.ZeigeLeistungsreihen; set => _dialog.ZeigeLeistungsreihen = value; }
    public bool Schwellenlinie { get => _dialog.ZeigeSchwelle; set => _dialog.ZeigeSchwelle = value; }

    /// <summary>Der sichtbare Reiter (Eingaben oder Ergebnis).</summary>
    public string Reiter => _dialog.Reiter;
}
