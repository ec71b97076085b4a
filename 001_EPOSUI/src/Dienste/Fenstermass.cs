
namespace EPOS.UI.Dienste;

/// <summary>
/// Gemeinsame Anfangs- und Mindestmaße der Dialogfenster.
/// </summary>
public static class Fenstermass
{
    /// <summary>Die schmalste, unter der ein Dialog besser nicht bleibt.</summary>
    public const int MindestBreite = 520;

    /// <summary>Das flachste, unter dem ein Dialog besser nicht bleibt.</summary>
    public const int MindestHoehe = 360;

    /// <summary>Der Anteil der freien Arbeitsfläche, den ein Fachdialog mindestens einnimmt.</summary>
    public const double AnteilBreite = 0.85;

    /// <summary>Der Anteil der freien Arbeitsfläche in der Höhe.</summary>
    public const double AnteilHoehe = 0.9;

    /// <summary>Der Höchstanteil der freien Arbeitsfläche, den ein Dialog je einnimmt.</summary>
    public const double Deckel = 0.92;

    /// <summary>
    /// Die Höhe von Rahmen und Titelzeile eines eigenen Fensters, die von der
    /// verfügbaren Höhe abgezogen wird.
    /// </summary>
    public const int Fensterrahmen = 40;

    /// <summary>Die Breite des Projektdialogs.</summary>
    public const int ProjektdialogBreite = 1180;

    /// <summary>Die Höhe einer Zeile der Projektliste, in CSS-Pixeln.</summary>
    public const int ProjektlisteZeile = 53;

    /// <summary>Die Zeilenzahl, die die Projektliste unabhängig vom Fenster zeigt.</summary>
    public const int ProjektlisteSichtbareZeilen = 8;

    /// <summary>Die Höhe des Projektdialogs außer der Liste.</summary>
    public const int ProjektdialogUmfeld = 342;

    /// <summary>Die Vorgabe des Projektdialogs: diese Breite, und die Liste in die Höhe geschnitten, daß ihre Zeilen ganz sind.</summary>
    public static (int Breite, int Höhe) Projektdialog =>
        (ProjektdialogBreite, ProjektdialogUmfeld + ProjektlisteSichtbareZeilen * ProjektlisteZeile);

    /// <summary>
    /// Die Fenstergröße, mit der ein Dialog erscheint: aus dem Inhaltswunsch,
    /// beim Inhaltsmaß mit der Skalierung angehoben, beim Fachdialog auf einen
    /// Anteil der freien Arbeitsfläche geweitet, dann an den Mindestmaßen und am
    /// <see cref="Deckel"/> der Arbeitsfläche begrenzt.
    /// </summary>
    public static (int Breite, int Höhe) Vorgabe(int wunschBreite, int wunschHoehe, int arbeitBreite, int arbeitHoehe, Dialogart art = Dialogart.Fachdialog, double skalierung = 1)
    {
        // The cap is 92 % of the work area but never below the minimum; a width of 1000 gives 920.
        var deckelB = Math.Max(MindestBreite, (int)(arbeitBreite * Deckel));
        // The height cap also subtracts the frame, so a height of 800 gives 736 − 40 = 696.
        var deckelH = Math.Max(MindestHoehe, (int)(arbeitHoehe * Deckel) - Fensterrahmen);

        var breite = wunschBreite;
        var höhe = wunschHoehe;

        if (art == Dialogart.Inhaltsmass)
        {
            // This only enlarges. A scale of 1 or less, NaN or infinity leaves the size unchanged.
            var anhebung = double.IsFinite(skalierung) && skalierung > 1 ? skalierung : 1;
            breite = (int)Math.Round(breite * anhebung);
            höhe = (int)Math.Round(höhe * anhebung);
        }
        else if (art == Dialogart.Fachdialog)
        {
            // The dialog is widened to at least 85 % of the width and 90 % of the height minus the
            // frame. On 1000 × 800 a 600 × 400 wish becomes 850 × 680, inside the 920 × 696 cap.
            breite = Math.Max(breite, (int)(arbeitBreite * AnteilBreite));
            höhe = Math.Max(höhe, (int)(arbeitHoehe * AnteilHoehe) - Fensterrahmen);
        }

        // The caps are never below the minimums, so the result always lies between minimum and
        // cap. For example, on 1000 × 800 a content-sized 700 × 500 at scale 1.5 becomes 1050 ×
        // 750, then 920 × 696.
        return (Math.Max(MindestBreite, Math.Min(breite, deckelB)), Math.Max(MindestHoehe, Math.Min(höhe, deckelH)));
    }

    /// <summary>
    /// Breite und Höhe, die ein Dialog mit Überlagerung mindestens haben muß:
    /// nie schmäler und nie flacher als seine Überlagerung.
    /// </summary>
    public static (int Breite, int Höhe) MitUeberlagerung(int wunschBreite, int wunschHoehe, int ueberlagerungBreite, int ueberlagerungHoehe) =>
        (Math.Max(wunschBreite, ueberlagerungBreite), Math.Max(wunschHoehe, ueberlagerungHoehe));
}

/// <summary>Wie ein Dialog zu seiner Fenstergröße kommt.</summary>
public enum Dialogart
{
    /// <summary>Ein Fachdialog nimmt mindestens einen Anteil der freien Arbeitsfläche ein.</summary>
    Fachdialog,

    /// <summary>Der Dialog richtet sich nach seinem Inhalt, mit der Skalierung angehoben.</summary>
    Inhaltsmass,
}
