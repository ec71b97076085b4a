/*
 * Holds one refrigerant record as the dialog edits it, the value-and-text pairs for choice fields,
 * and the result of a save or delete. KaeltemittelKiSicht exposes that record to the KI layer as
 * plain string and number properties. Reads go through ArbeitLesen and yield "" or null when it
 * returns no record. Writes are wrapped as actions and handed to Setzen, so the owner decides
 * whether and when they run. Choice values are checked against the sets that the delegates
 * deliver, and the nullable flags travel as "", "0" or "1".
 */
using KiKern;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Admin;

public sealed class KaeltemittelZeile
{
    public int Id { get; set; }
    public string Code { get; set; } = "";
    public string Bezeichnung { get; set; } = "";
    public string Gruppe { get; set; } = "";

    public double? Gwp { get; set; }
    public string GwpQuelle { get; set; } = "";
    public bool? FGas { get; set; }
    public bool? Natuerlich { get; set; }
    public string Sicherheitsgruppe { get; set; } = "";

    public string PfasStatus { get; set; } = "";

    public string Status { get; set; } = "";

    public string Quelle { get; set; } = "";

    public string GruppeText { get; set; } = "";

    public string PfasText { get; set; } = "";

    public string StatusText { get; set; } = "";

    public int? Sortierung { get; set; }

    public bool Gesperrt { get; set; }

    public int Verwendung { get; set; }

    /// <summary>
    /// Every property is a value type, a nullable value type or a string, so this shallow copy can
    /// be edited without changing the original row.
    /// </summary>
    public KaeltemittelZeile Kopie() => (KaeltemittelZeile)MemberwiseClone();
}

public sealed record KaeltemittelWahl(string Wert, string Text);

public sealed record KaeltemittelAntwort(bool Ok, string Meldung, int Id);

/// <summary>
/// Every delegate is optional. If one is left null, reads through it give "", null or an empty
/// list, and writes through it do nothing.
/// </summary>
public sealed class KaeltemittelKiSicht
{
    public Func<string>? SatzLesen { get; init; }
    public Action<string>? SatzSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SatzEintraege { get; init; }
    public Func<KaeltemittelZeile?>? ArbeitLesen { get; init; }
    public Action<Action<KaeltemittelZeile>>? Setzen { get; init; }
    public Func<IReadOnlyList<KaeltemittelWahl>>? Gruppen { get; init; }
    public Func<IReadOnlyList<KaeltemittelWahl>>? Sicherheitsgruppen { get; init; }
    public Func<IReadOnlyList<KaeltemittelWahl>>? PfasWerte { get; init; }
    public Func<IReadOnlyList<KaeltemittelWahl>>? Statuswerte { get; init; }
    public Func<IReadOnlyList<KaeltemittelWahl>>? Schalterwerte { get; init; }

    public string Kaeltemittel
    {
        // The record is chosen by its key as text. Null is passed on as "".
        get => SatzLesen?.Invoke() ?? "";
        set => SatzSetzen?.Invoke(value ?? "");
    }

    public IReadOnlyList<KiWahleintrag> KaeltemittelWahl => SatzEintraege?.Invoke() ?? [];

    public string Code
    {
        get => Lies(z => z.Code); set => Schreibe(z => z.Code = value ?? "");
    }

    public string Bezeichnung
    {
        get => Lies(z => z.Bezeichnung); set => Schreibe(z => z.Bezeichnung = value ?? "");
    }

    public string Gruppe
    {
        get => Lies(z => z.Gruppe);
        // The check in Wert runs inside the action, so it runs only when Setzen executes that
        // action. An unknown value then throws InvalidOperationException, and the field keeps its
        // old value.
        set => Schreibe(z => z.Gruppe = Wert(value, Gruppen, Resource.KMT_SP_GRUPPE));
    }

    public IReadOnlyList<KiWahleintrag> GruppeWahl => Wahl(Gruppen);

    public double? Gwp
    {
        // Nullable numbers are passed through as they are. No record gives null, not 0.
        get => ArbeitLesen?.Invoke()?.Gwp; set => Schreibe(z => z.Gwp = value);
    }

    public string GwpQuelle
    {
        get => Lies(z => z.GwpQuelle); set => Schreibe(z => z.GwpQuelle = value ?? "");
    }

    /// <summary>Leer, <c>0</c> oder <c>1</c>.</summary>
    public string FGas
    {
        get => Lies(z => Schalter(z.FGas));
        // The text is first checked against Schalterwerte and then converted: "1" gives true, "0"
        // gives false, and empty input gives null.
        set => Schreibe(z => z.FGas = Schalter(Wert(value, Schalterwerte, Resource.KMT_SP_FGAS)));
    }

    public IReadOnlyList<KiWahleintrag> FGasWahl => Wahl(Schalterwerte);

    public string Natuerlich
    {
        get => Lies(z => Schalter(z.Natuerlich));
        set => Schreibe(z => z.Natuerlich = Schalter(Wert(
            value, Schalterwerte, Resource.KMT_SP_NATUERLICH)));
    }

    public IReadOnlyList<KiWahleintrag> NatuerlichWahl => Wahl(Schalterwerte);

    public string Sicherheitsgruppe
    {
        get => Lies(z => z.Sicherheitsgruppe);
        set => Schreibe(z => z.Sicherheitsgruppe = Wert(
            value, Sicherheitsgruppen, Resource.KMT_SP_SICHERHEIT));
    }

    public IReadOnlyList<KiWahleintrag> SicherheitsgruppeWahl => Wahl(Sicherheitsgruppen);

    public string Pfas
    {
        get => Lies(z => z.PfasStatus);
        set => Schreibe(z => z.PfasStatus = Wert(value, PfasWerte, Resource.KMT_SP_PFAS));
    }

    public IReadOnlyList<KiWahleintrag> PfasWahl => Wahl(PfasWerte);

    public string Status
    {
        get => Lies(z => z.Status);
        set => Schreibe(z => z.Status = Wert(value, Statuswerte, Resource.KMT_SP_STATUS));
    }

    public IReadOnlyList<KiWahleintrag> StatusWahl => Wahl(Statuswerte);

    public string Quelle
    {
        get => Lies(z => z.Quelle); set => Schreibe(z => z.Quelle = value ?? "");
    }

    public int? Sortierung
    {
        get => ArbeitLesen?.Invoke()?.Sortierung; set => Schreibe(z => z.Sortierung = value);
    }

    /// <summary>
    /// A missing record and a null field value both read as "".
    /// </summary>
    private string Lies(Func<KaeltemittelZeile, string> wert)
    {
        var z = ArbeitLesen?.Invoke();
        return z is null ? "" : wert(z) ?? "";
    }

    /// <summary>
    /// Only forwards the change. Whether it is applied is up to the owner of Setzen.
    /// </summary>
    private void Schreibe(Action<KaeltemittelZeile> setzen) => Setzen?.Invoke(setzen);

    /// <summary>
    /// Prüft den genannten Wert gegen die Wertemenge.
    /// </summary>
    /// <param name="feld">Die Feldbezeichnung für die Fehlermeldung.</param>
    /// <returns>Der Wert, wenn er in der Wertemenge liegt; leer bei leerer Eingabe.</returns>
    private static string Wert(
        string? wert, Func<IReadOnlyList<KaeltemittelWahl>>? menge, string feld)
    {
        // The input is trimmed and then compared ordinally, so case matters. Input that is empty
        // or only whitespace returns "" and clears the field without consulting the set.
        var suche = (wert ?? "").Trim();
        if (suche.Length == 0) return "";
        // With no set delegate, the list is empty, so every non-empty value ends in the exception
        // below.
        var eintraege = menge?.Invoke() ?? [];
        foreach (var eintrag in eintraege)
        {
            if (string.Equals(eintrag.Wert, suche, StringComparison.Ordinal))
            {
                return suche;
            }
        }
        // The message is formatted with the trimmed value and the field label.
        throw new InvalidOperationException(string.Format(
            CultureInfo.CurrentCulture, Resource.KMT_MSG_WERTEMENGE, suche, feld));
    }

    private static string Schalter(bool? wert) => wert switch
    {
        null => "",
        false => "0",
        _ => "1",
    };

    /// <summary>
    /// Only the exact strings "1" and "0" map to a flag. Anything else, including "", gives null.
    /// </summary>
    private static bool? Schalter(string? wert) => wert switch
    {
        "1" => true,
        "0" => false,
        _ => null,
    };

    private static IReadOnlyList<KiWahleintrag> Wahl(Func<IReadOnlyList<KaeltemittelWahl>>? menge)
    {
        var eintraege = menge?.Invoke() ?? [];
        // Copies each pair into a new list of KiWahleintrag.
        return [.. eintraege.Select(e => new KiWahleintrag(e.Wert, e.Text))];
    }
}
