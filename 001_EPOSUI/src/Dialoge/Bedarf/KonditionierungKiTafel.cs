using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Zellen der Vorgabe-Matrix für den Assistenten: liest und setzt eine Zelle einer
/// Konditionierungsbearbeitung über ihren Feldnamen (<c>kond_heizen_tag</c>) oder Schlüssel
/// (<c>Heizen.Tag</c>). Die Zellen sind Text: eine Zahl (Anteile mit oder ohne „%“), „aus“, in der
/// Nacht dazu das Zeitfenster („16 22–6“), in der Saison Beginn und Ende („1.10.–30.4.“); leer erbt.
/// </summary>
public sealed class KonditionierungKiTafel
{
    private static readonly char[] STRICHE = { '–', '-' };

    private readonly Func<string, KiDialogFeld?> _finde;

    /// <param name="finde">Das Feld zu einem Schlüssel; null, wenn die Sicht es nicht kennt.</param>
    public KonditionierungKiTafel(Func<string, KiDialogFeld?> finde)
    {
        _finde = finde ?? throw new ArgumentNullException(nameof(finde));
    }

    /// <summary>Der Text der Zelle; null ohne Bearbeitung oder für ein unbekanntes Feld.</summary>
    public object? Lesen(KonditionierungBearbeitung? b, string schluessel)
    {
        if (b == null || Zelle(schluessel) is not (KonditionierungGroesse g, KonditionierungZeile z))
            return null;
        if (z == KonditionierungZeile.Saison)
        {
            var (von, bis) = b.Zeiten(g, z);
            return von is null && bis is null
                ? ""
                : Gemeinjahrdatum.Anzeigetext(von) + "–" + Gemeinjahrdatum.Anzeigetext(bis);
        }
        string text = b.Wert(g, z) switch
        {
            null => "",
            double w when double.IsNaN(w) => "aus",
            double w => Zahlen.Anzeigetext(w) + (KonditionierungBearbeitung.IstAnteil(g, z) ? " %" : ""),
        };
        if (z == KonditionierungZeile.Nacht && b.Zeiten(g, z) is ({ } beginn, { } ende))
            text = (text + " " + beginn.ToString(CultureInfo.InvariantCulture) + "–"
                    + ende.ToString(CultureInfo.InvariantCulture)).Trim();
        return text;
    }

    /// <summary>Setzt die Zelle aus ihrem Text; eine Eingabe, die die Zelle nicht trägt, wirft mit dem Grund.</summary>
    public void Setzen(KonditionierungBearbeitung? b, string schluessel, object? wert)
    {
        if (b == null)
            throw new InvalidOperationException("Es ist keine Konditionierung zur Bearbeitung offen.");
        if (Zelle(schluessel) is not (KonditionierungGroesse g, KonditionierungZeile z))
            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                WindowsFormsApplication1.MyResource.Resource.KI_DLG_FELD_UNBEKANNT, schluessel), nameof(schluessel));
        if (!b.Bearbeitbar(g, z))
            throw new InvalidOperationException($"Das Feld {schluessel} ist hier nicht bearbeitbar.");
        string text = Convert.ToString(wert, CultureInfo.InvariantCulture)?.Trim() ?? "";

        if (z == KonditionierungZeile.Saison)
        {
            if (text.Length == 0)
            {
                b.ZeitenSetzen(g, z, null, null);
                return;
            }
            var teile = text.Split(STRICHE, StringSplitOptions.TrimEntries);
            if (teile.Length != 2 || !Gemeinjahrdatum.Lesen(teile[0], out int beginn)
                || !Gemeinjahrdatum.Lesen(teile[1], out int ende))
                throw new ArgumentException($"Die Saison „{text}“ ist nicht als Beginn–Ende (Tag.Monat.) zu lesen.");
            b.ZeitenSetzen(g, z, beginn, ende);
            return;
        }

        // In der Nacht darf dem Wert das Zeitfenster folgen (oder allein stehen).
        if (z == KonditionierungZeile.Nacht && Fenster(ref text) is (int von, int bis))
        {
            double? nachtwert = text.Length == 0 ? null : Zahl(g, z, text);
            b.ZeitenSetzen(g, z, von, bis);
            // Steht nur das Fenster da, bleibt der Wert der Nacht.
            if (text.Length > 0)
                b.WertSetzen(g, z, nachtwert);
            return;
        }
        b.WertSetzen(g, z, Zahl(g, z, text));
    }

    /// <summary>
    /// Die Wahllisten der Vorlagen je Größe für die Gebäudemaske: Feldname (<c>kond_heizen_vorlage</c>)
    /// und die Vorlagen der Größe aus der jeweils offenen Bearbeitung.
    /// </summary>
    public static (string Feld, Func<IReadOnlyList<KiWahleintrag>> Liste)[] Vorlagenlisten(
        Func<KonditionierungBearbeitung?> bearbeitung) =>
        KonditionierungDaten.Alle
            .Select(g => (("kond_" + g + "_vorlage").ToLowerInvariant(),
                (Func<IReadOnlyList<KiWahleintrag>>)(() => bearbeitung?.Invoke() is { } b
                    ? b.Vorlagen(g).Select(v => new KiWahleintrag(v.Id.ToString(CultureInfo.InvariantCulture), v.Name)).ToList()
                    : Array.Empty<KiWahleintrag>())))
            .ToArray();

    /// <summary>Größe und Zeile zum Schlüssel; null, wenn die Sicht das Feld nicht kennt.</summary>
    private (KonditionierungGroesse, KonditionierungZeile)? Zelle(string schluessel)
    {
        if (_finde(schluessel) is not { } feld)
            return null;
        var teile = feld.Eigenschaftspfad.Split('.');
        if (teile.Length < 2
            || !Enum.TryParse(teile[^2], out KonditionierungGroesse g)
            || !Enum.TryParse(teile[^1], out KonditionierungZeile z)
            || !KonditionierungBearbeitung.Gibt(g, z))
            return null;
        return (g, z);
    }

    /// <summary>Nimmt ein Zeitfenster „22–6“ vom Ende des Texts; null, wenn keins dasteht.</summary>
    private static (int, int)? Fenster(ref string text)
    {
        int strich = text.LastIndexOfAny(STRICHE);
        if (strich <= 0)
            return null;
        int anfang = text.LastIndexOf(' ', strich - 1) + 1;
        if (!int.TryParse(text[anfang..strich].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out int von)
            || !int.TryParse(text[(strich + 1)..].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out int bis))
            return null;
        if (von > 24 || bis > 24)
            throw new ArgumentException($"Das Zeitfenster {von}–{bis} liegt nicht zwischen 0 und 24 Uhr.");
        text = text[..anfang].Trim();
        return (von, bis);
    }

    /// <summary>Der Wert einer Zelle aus ihrem Text: leer null, „aus“ NaN, sonst die Zahl.</summary>
    private static double? Zahl(KonditionierungGroesse g, KonditionierungZeile z, string text)
    {
        if (text.Length == 0)
            return null;
        if (string.Equals(text, "aus", StringComparison.OrdinalIgnoreCase))
        {
            if (!KonditionierungBearbeitung.MitAus(g, z))
                throw new ArgumentException($"Die Zelle {g}.{z} kennt kein „aus“.");
            return double.NaN;
        }
        string zahl = KonditionierungBearbeitung.IstAnteil(g, z) ? text.TrimEnd('%', ' ') : text;
        if (!Zahlen.ZahlParsen(zahl, out double w))
            throw new ArgumentException($"„{text}“ ist keine Zahl.");
        return w;
    }
}
