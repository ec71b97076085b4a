using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>Die Beschriftungen des <see cref="Wochenraster"/>s; die Ansicht kann jede ersetzen.</summary>
public sealed class WochenrasterTexte
{
    private static readonly string[] VORGABE_TAGE = { "Mo", "Di", "Mi", "Do", "Fr", "Sa", "So" };

    /// <summary>Die Kurznamen der Wochentage ab Montag, durch Komma getrennt.</summary>
    public string Wochentage { get; set; } = R.WRASTER_TAGE;

    /// <summary>
    /// Die sieben Tagesnamen aus <see cref="Wochentage"/>; nennt der Text nicht genau sieben, die
    /// deutschen Kurznamen.
    /// </summary>
    public IReadOnlyList<string> Tagesnamen
    {
        get
        {
            var teile = (Wochentage ?? "").Split(new[] { ',', ';' }, StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            return teile.Length == 7 ? teile : VORGABE_TAGE;
        }
    }

    public string KopfTag { get; set; } = R.WRASTER_KOPF_TAG;

    /// <summary>Der Name einer Zelle: {0} Tag, {1} Stunde.</summary>
    public string Zelle { get; set; } = R.WRASTER_ZELLE;
    public string LabelZeile { get; set; } = R.WRASTER_LBL_ZEILE;
    public string LabelZeilenwert { get; set; } = R.WRASTER_LBL_ZEILENWERT;
    public string KnopfZeileSetzen { get; set; } = R.WRASTER_BTN_ZEILE_SETZEN;
    public string KnopfWerktage { get; set; } = R.WRASTER_BTN_WERKTAGE;
    public string KnopfWochenende { get; set; } = R.WRASTER_BTN_WOCHENENDE;
    public string KnopfAlle { get; set; } = R.WRASTER_BTN_ALLE;
    public string KnopfAnlegen { get; set; } = R.WRASTER_BTN_ANLEGEN;
    public string KnopfVerwerfen { get; set; } = R.WRASTER_BTN_VERWERFEN;
    public string ZeileVorgabe { get; set; } = R.WRASTER_ZEILE_VORGABE;
    public string BildTitel { get; set; } = R.WRASTER_BILD_TITEL;
    public string BildAchseX { get; set; } = R.WRASTER_BILD_X;

    /// <summary>Der Text einer Zelle ohne Wert („aus“); leer, wo es kein Aus gibt.</summary>
    public string Aus { get; set; } = "aus";

    /// <summary>Der Hinweis, wie eine Zelle ausgeschaltet wird.</summary>
    public string HinweisAus { get; set; } = "Eine leere Zelle ist „aus“.";
}
