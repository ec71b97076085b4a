using System.Collections.Generic;

using WindowsFormsApplication1;

using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>Ein Punkt der Checkliste nach Anhang E.</summary>
/// <param name="Gruppe">Die Gruppe, unter der der Punkt steht.</param>
/// <param name="Nummer">Die Nummer; unter ihr stehen auch die Stellen der Vorlage.</param>
/// <param name="Thema">Das Thema.</param>
/// <param name="Anforderung">Was die Anforderung verlangt.</param>
/// <param name="Stelle">Die Stelle im Bericht, wenn die Vorlage keine nennt.</param>
/// <param name="Stand">Wie weit der Punkt erfüllt ist.</param>
/// <param name="StandZeile">Der Stand als Text.</param>
public sealed record ChecklistenPunkt(
    string Gruppe, string Nummer, string Thema, string Anforderung, string Stelle,
    ChecklistenStand Stand, string StandZeile);

/// <summary>Was die geöffnete Wirtschaftlichkeit für die Checkliste hergibt. Leer ist nichts gerechnet.</summary>
public sealed class ChecklistenLage
{
    /// <summary>Ob Kennzahlen gerechnet vorliegen.</summary>
    public bool Gerechnet { get; init; }

    /// <summary>Ob nicht-monetäre Wirkungen benannt sind.</summary>
    public bool NichtMonetaerErfasst { get; init; }

    /// <summary>Ob alle benannten nicht-monetären Wirkungen beurteilt sind.</summary>
    public bool NichtMonetaerBeurteilt { get; init; }

    /// <summary>Ob der Betrachtungszeitraum begründet ist.</summary>
    public bool ZeitraumBegruendet { get; init; }

    /// <summary>Ob Positionen ohne Nutzungsdauer vorkommen.</summary>
    public bool PositionenOhneNutzungsdauer { get; init; }

    /// <summary>Ob eine Sensitivitätsrechnung vorliegt.</summary>
    public bool SensitivitaetGerechnet { get; init; }

    /// <summary>Ob beide Szenarien (worst/best) einen Barwert haben.</summary>
    public bool SzenarienGerechnet { get; init; }

    /// <summary>Ob mindestens ein Szenario einen Barwert hat.</summary>
    public bool EinSzenarioGerechnet { get; init; }

    /// <summary>Ob die Rechnung einen Vorschlag macht.</summary>
    public bool VorschlagVorhanden { get; init; }

    /// <summary>Welche Szenarien abgedeckt sind; leer oder null ohne.</summary>
    public string? Szenarioabdeckung { get; init; }
}

/// <summary>
/// Die Punkte der Checkliste nach Anhang E und ihr Stand aus der Lage der Wirtschaftlichkeit.
/// </summary>
public static class AnhangECheckliste
{
    /// <summary>
    /// Die Punkte in der Reihenfolge der Gruppen. Punkte, die eine Rechnung voraussetzen, bleiben
    /// ohne Rechnung offen.
    /// </summary>
    public static IReadOnlyList<ChecklistenPunkt> Punkte(ChecklistenLage lage)
    {
        string g0 = MyResource.WIRT_AE_GRUPPE_0, ga = MyResource.WIRT_AE_GRUPPE_A, gb = MyResource.WIRT_AE_GRUPPE_B,
            gc = MyResource.WIRT_AE_GRUPPE_C, gd = MyResource.WIRT_AE_GRUPPE_D;
        var ohne = (ChecklistenStand.Offen, MyResource.WIRT_AE_OHNE_RECHNUNG);

        // Die Punkte der Gruppe 0 gelten für das Verfahren selbst, nicht für eine Rechnung.
        var liste = new List<ChecklistenPunkt>
        {
            Punkt(g0, "01", MyResource.WIRT_AE_01_THEMA, MyResource.WIRT_AE_01_ANF, MyResource.WIRT_AE_01_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_01_STAND)),
            Punkt(g0, "02", MyResource.WIRT_AE_02_THEMA, MyResource.WIRT_AE_02_ANF, MyResource.WIRT_AE_02_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_02_STAND)),
        };

        if (!lage.Gerechnet)
        {
            liste.AddRange(new[]
            {
                Punkt(ga, "1", MyResource.WIRT_AE_1_THEMA, MyResource.WIRT_AE_1_ANF, MyResource.WIRT_AE_1_STELLE, ohne),
                Punkt(ga, "2A", MyResource.WIRT_AE_2A_THEMA, MyResource.WIRT_AE_2A_ANF, MyResource.WIRT_AE_2A_STELLE, ohne),
                Punkt(ga, "2B", MyResource.WIRT_AE_2B_THEMA, MyResource.WIRT_AE_2B_ANF, MyResource.WIRT_AE_2B_STELLE, ohne),
                Punkt(gb, "3A", MyResource.WIRT_AE_3A_THEMA, MyResource.WIRT_AE_3A_ANF, MyResource.WIRT_AE_3A_STELLE, ohne),
                NichtMonetaer(gb, lage),
                Punkt(gb, "4", MyResource.WIRT_AE_4_THEMA, MyResource.WIRT_AE_4_ANF, MyResource.WIRT_AE_4_STELLE, ohne),
                Punkt(gb, "5", MyResource.WIRT_AE_5_THEMA, MyResource.WIRT_AE_5_ANF, MyResource.WIRT_AE_5_STELLE, ohne),
                Punkt(gc, "6", MyResource.WIRT_AE_6_THEMA, MyResource.WIRT_AE_6_ANF, MyResource.WIRT_AE_6_STELLE, ohne),
                Punkt(gc, "7", MyResource.WIRT_AE_7_THEMA, MyResource.WIRT_AE_7_ANF, MyResource.WIRT_AE_7_STELLE, ohne),
                Punkt(gc, "8", MyResource.WIRT_AE_8_THEMA, MyResource.WIRT_AE_8_ANF, MyResource.WIRT_AE_8_STELLE, ohne),
                Punkt(gd, "9", MyResource.WIRT_AE_9_THEMA, MyResource.WIRT_AE_9_ANF, MyResource.WIRT_AE_9_STELLE, ohne),
                Punkt(gd, "10", MyResource.WIRT_AE_10_THEMA, MyResource.WIRT_AE_10_ANF, MyResource.WIRT_AE_10_STELLE, ohne),
                Punkt(gd, "11", MyResource.WIRT_AE_11_THEMA, MyResource.WIRT_AE_11_ANF, MyResource.WIRT_AE_11_STELLE, ohne),
            });
            return liste;
        }

        liste.AddRange(new[]
        {
            Punkt(ga, "1", MyResource.WIRT_AE_1_THEMA, MyResource.WIRT_AE_1_ANF, MyResource.WIRT_AE_1_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_1_STAND)),
            Punkt(ga, "2A", MyResource.WIRT_AE_2A_THEMA, MyResource.WIRT_AE_2A_ANF, MyResource.WIRT_AE_2A_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_2A_STAND)),
            // 2B hat keinen eigenen Standtext; es gilt der allgemeine.
            Punkt(ga, "2B", MyResource.WIRT_AE_2B_THEMA, MyResource.WIRT_AE_2B_ANF, MyResource.WIRT_AE_2B_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_STAND_ERFUELLT)),
            Punkt(gb, "3A", MyResource.WIRT_AE_3A_THEMA, MyResource.WIRT_AE_3A_ANF, MyResource.WIRT_AE_3A_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_3A_STAND)),
            NichtMonetaer(gb, lage),
            // Der Zeitraum ist nur ganz begründet, wenn jede Position eine Nutzungsdauer hat.
            Punkt(gb, "4", MyResource.WIRT_AE_4_THEMA, MyResource.WIRT_AE_4_ANF, MyResource.WIRT_AE_4_STELLE,
                lage.ZeitraumBegruendet && !lage.PositionenOhneNutzungsdauer
                    ? (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_4_ERFUELLT)
                    : (ChecklistenStand.Teilweise, MyResource.WIRT_AE_4_TEILWEISE)),
            Punkt(gb, "5", MyResource.WIRT_AE_5_THEMA, MyResource.WIRT_AE_5_ANF, MyResource.WIRT_AE_5_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_5_STAND)),
            Punkt(gc, "6", MyResource.WIRT_AE_6_THEMA, MyResource.WIRT_AE_6_ANF, MyResource.WIRT_AE_6_STELLE,
                (ChecklistenStand.Erfuellt,
                    lage.SensitivitaetGerechnet ? MyResource.WIRT_AE_6_STAND_RISIKO : MyResource.WIRT_AE_6_STAND)),
            Punkt(gc, "7", MyResource.WIRT_AE_7_THEMA, MyResource.WIRT_AE_7_ANF, MyResource.WIRT_AE_7_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_7_STAND)),
            // Ein Vorschlag der Rechnung erfüllt den Punkt nur teilweise: entscheiden muss der Planer.
            Punkt(gc, "8", MyResource.WIRT_AE_8_THEMA, MyResource.WIRT_AE_8_ANF, MyResource.WIRT_AE_8_STELLE,
                lage.VorschlagVorhanden
                    ? (ChecklistenStand.Teilweise, MyResource.WIRT_AE_8_TEILWEISE)
                    : (ChecklistenStand.Offen, MyResource.WIRT_AE_8_OFFEN)),
            Punkt(gd, "9", MyResource.WIRT_AE_9_THEMA, MyResource.WIRT_AE_9_ANF, MyResource.WIRT_AE_9_STELLE,
                Szenarien(lage)),
            Punkt(gd, "10", MyResource.WIRT_AE_10_THEMA, MyResource.WIRT_AE_10_ANF, MyResource.WIRT_AE_10_STELLE,
                lage.SensitivitaetGerechnet
                    ? (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_10_ERFUELLT)
                    : (ChecklistenStand.Offen, MyResource.WIRT_AE_10_OFFEN)),
            Punkt(gd, "11", MyResource.WIRT_AE_11_THEMA, MyResource.WIRT_AE_11_ANF, MyResource.WIRT_AE_11_STELLE,
                (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_11_STAND)),
        });
        return liste;
    }

    /// <summary>
    /// Punkt 3B, die nicht-monetären Wirkungen: beurteilt erfüllt, nur benannt teilweise, sonst offen.
    /// Er hängt nicht an der Rechnung.
    /// </summary>
    private static ChecklistenPunkt NichtMonetaer(string gruppe, ChecklistenLage lage) =>
        Punkt(gruppe, "3B", MyResource.WIRT_AE_3B_THEMA, MyResource.WIRT_AE_3B_ANF, "",
            lage.NichtMonetaerBeurteilt ? (ChecklistenStand.Erfuellt, MyResource.WIRT_AE_NM_ERFUELLT)
            : lage.NichtMonetaerErfasst ? (ChecklistenStand.Teilweise, MyResource.WIRT_AE_NM_TEILWEISE)
            : (ChecklistenStand.Offen, MyResource.WIRT_AE_NM_OFFEN));

    /// <summary>
    /// Punkt 9, die Szenarien: beide gerechnet erfüllt, eines teilweise, keines offen. Mit einer
    /// Abdeckung steht sie im Text.
    /// </summary>
    private static (ChecklistenStand, string) Szenarien(ChecklistenLage lage)
    {
        bool abdeckung = !string.IsNullOrEmpty(lage.Szenarioabdeckung);
        if (lage.SzenarienGerechnet)
        {
            return (ChecklistenStand.Erfuellt, abdeckung
                ? string.Format(MyResource.WIRT_AE_9_ABDECKUNG, lage.Szenarioabdeckung)
                : MyResource.WIRT_AE_9_ERFUELLT);
        }
        if (lage.EinSzenarioGerechnet)
        {
            return (ChecklistenStand.Teilweise, abdeckung
                ? string.Format(MyResource.WIRT_AE_9_TEILWEISE_ABDECKUNG, lage.Szenarioabdeckung)
                : MyResource.WIRT_AE_9_TEILWEISE);
        }
        return (ChecklistenStand.Offen, MyResource.WIRT_AE_9_OFFEN);
    }

    private static ChecklistenPunkt Punkt(string gruppe, string nummer, string thema, string anforderung,
        string stelle, (ChecklistenStand Stand, string Zeile) stand) =>
        new(gruppe, nummer, thema, anforderung, stelle, stand.Stand, stand.Zeile);
}
