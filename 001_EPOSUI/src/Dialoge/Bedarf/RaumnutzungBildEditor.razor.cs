using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Das Bedarfsbild der Raumnutzung – je Konditionierung wird gewaehlt, ob sie durch
/// Kennwerte, ein Zeilenbild oder ein Stundenprofil beschrieben wird. Ein Umstieg, der
/// vorhandene Daten der anderen Gestalt verwirft, wird rueckgefragt. Darunter steht,
/// sofern der Weg sie liefert, eine Vorschau, die nur bei geaenderten Daten neu
/// gerechnet wird.
/// </summary>
public partial class RaumnutzungBildEditor
{
    [Parameter] public RaumnutzungProfilDaten? Profil { get; set; }

    /// <summary>Die Texte der Konditionierungsgroessen (Namen, Aus-Zelle).</summary>
    [Parameter] public KonditionierungTexte GroessenTexte { get; set; } = new();

    /// <summary>
    /// Der Weg mit seinen Texten, Grenzen und Vorschlagsrechnungen. Fehlt er, ist der
    /// Umstieg gesperrt und die eigenen Texte gelten.
    /// </summary>
    [Parameter] public RaumnutzungBildWeg? Weg { get; set; }

    /// <summary>Die Rueckfrage des Dialogstuecks – die vorgegebene Antwort ist Nein.</summary>
    [Parameter] public string JaText { get; set; } = "Ja";

    [Parameter] public string NeinText { get; set; } = "Nein";

    [Parameter] public bool NurLesen { get; set; }

    [Parameter] public EventCallback Geaendert { get; set; }

    private readonly RaumnutzungBildTexte _texte = new();
    private readonly Dictionary<KonditionierungGroesse, RaumnutzungBildweg> _wahl = new();
    private static readonly RaumnutzungBildweg[] WEGE = [RaumnutzungBildweg.Kennwerte, RaumnutzungBildweg.Zeilenbild, RaumnutzungBildweg.Stundenprofil];

    private KonditionierungGroesse _groesse;
    private RaumnutzungProfilDaten? _profil;
    private Frage? _frage;
    private string? _sperrmeldung;

    /// <summary>Die zuletzt gerechnete Vorschau des Weges.</summary>
    private RaumnutzungBildvorschau? _vorschau;

    /// <summary>Woraus die Vorschau gezogen ist; aendert er sich, zieht sie nach.</summary>
    private string? _abdruck;

    protected override void OnParametersSet()
    {
        // Only a new profile object resets the local choices, the pending question and the lock
        // message. A parent re-render that passes the same object keeps them.
        if (!ReferenceEquals(Profil, _profil))
        {
            _profil = Profil;
            _wahl.Clear();
            _frage = null;
            _sperrmeldung = null;
        }
        VorschauAuffrischen();

    }

    /// <summary>Die Texte des Weges, sonst die eigenen.</summary>
    private RaumnutzungBildTexte T => Weg?.Texte ?? _texte;

    /// <summary>Wochenraster- und Teppichgrenzen der gewaehlten Konditionierung.</summary>
    private RaumnutzungBildgrenzen Grenzen => Weg?.GrenzenVon(_groesse) ?? RaumnutzungBildgrenzen.Offen(_groesse);

    private string Lesegrund => T.GrundNurLesen;

    /// <summary>Wie oft die Vorschau errechnet wurde.</summary>
    public int Vorschaulaeufe { get; private set; }

    /// <summary>
    /// Der fuer die Konditionierung <paramref name="g"/> gewaehlte Weg – ohne eigene Wahl
    /// der, den das Profil traegt.
    /// </summary>
    private RaumnutzungBildweg Wahl(KonditionierungGroesse g)
    {
        if (_wahl.TryGetValue(g, out var w)) { return w; }
        return Profil is null ? RaumnutzungBildweg.Kennwerte : RaumnutzungBild.Weg(Profil, g);
    }

    private string Groessenname(KonditionierungGroesse g) => KonditionierungBearbeitung.Groessenname(GroessenTexte, g);

    private string Wegname(RaumnutzungBildweg w) => w switch
    {
        RaumnutzungBildweg.Zeilenbild => T.WegZeilenbild,
        RaumnutzungBildweg.Stundenprofil => T.WegStunden,
        _ => T.WegKennwerte
    };

    private string Weghinweis(RaumnutzungBildweg w) => w switch
    {
        RaumnutzungBildweg.Zeilenbild => T.HinweisZeilenbild,
        RaumnutzungBildweg.Stundenprofil => T.HinweisStunden,
        _ => T.HinweisKennwerte
    };

    private void GroesseWaehlen(KonditionierungGroesse g)
    {
        _groesse = g;
        _sperrmeldung = null;
        // The preview key includes the quantity, so selecting another quantity always
        // recalculates.
        VorschauAuffrischen();
    }

    /// <summary>Der Wegknopf: stellt auf den Weg <paramref name="ziel"/> um, wenn noetig nach Rueckfrage.</summary>
    private async Task Umschalten(RaumnutzungBildweg ziel)
    {
        var p = Profil;
        if (p is null) { return; }
        var wahl = Wahl(_groesse);
        if (ziel == wahl) { return; }
        // Switching is blocked when read-only or when there is no path. Clicking the active button
        // still returns earlier, without a message.
        if (NurLesen || Weg is null)
        {
            _sperrmeldung = Lesegrund;
            return;
        }
        _sperrmeldung = null;
        // Was das Profil an der anderen Gestalt haelt – davor wird rueckgefragt.
        var zeile = p.Zeilenbild.Any(z => z.Groesse == _groesse);
        var stunden = p.Stunden.Any(s => s.Groesse == _groesse);
        var name = Groessenname(_groesse);
        string? text = ziel switch
        {
            RaumnutzungBildweg.Kennwerte when (zeile || stunden) => T.FrageKennwerte,
            RaumnutzungBildweg.Stundenprofil when zeile => T.FrageStunden,
            RaumnutzungBildweg.Zeilenbild when stunden => T.FrageZeilenbild,
            _ => null
        };
        if (text is not null)
        {
            // The question keeps its own quantity and target. The answer then applies to them even
            // if the user selected another quantity meanwhile.
            _frage = new Frage(_groesse, ziel, string.Format(System.Globalization.CultureInfo.CurrentCulture, text, name));
            return;
        }
        await Anwenden(_groesse, ziel);
    }

    private async Task FrageBeantwortet(bool? ja)
    {
        var f = _frage;
        // The question is cleared before the answer is applied. Any answer other than an explicit
        // yes, including null, therefore changes nothing.
        _frage = null;
        if (ja == true && f is not null) { await Anwenden(f.Groesse, f.Ziel); }
    }

    /// <summary>
    /// Den Weg anwenden: die andere Gestalt raeumt sich (Speicher und Kennwerte), der gewaehlte
    /// traegt seinen Vorschlag. Beim Stundenprofil ist der Vorschlag die Rechnung des
    /// Stundenspeichers, nicht das Kennwert-Raster.
    /// </summary>
    private async Task Anwenden(KonditionierungGroesse g, RaumnutzungBildweg ziel)
    {
        var p = Profil;
        if (p is null) { return; }
        switch (ziel)
        {
            case RaumnutzungBildweg.Kennwerte:
                RaumnutzungBild.Entfernen(p, g, speicher: true, kennwerte: true);
                break;
            case RaumnutzungBildweg.Stundenprofil:
                // The suggestion is only fetched when the profile holds no hourly rows for this
                // quantity yet. It is fetched before Entfernen runs, so it can still read the
                // characteristic values that are cleared afterwards.
                var vorschlagStunden = p.Stunden.Any(s => s.Groesse == g)
                    ? null
                    : Weg?.Stundenvorschlag?.Invoke(p, g);
                RaumnutzungBild.Entfernen(p, g, speicher: true, kennwerte: false);
                // An empty suggestion is not written. The hourly profile then stays empty, and the
                // page shows the "empty" hint because the profile's own path differs from the
                // choice.
                if (vorschlagStunden is not null && vorschlagStunden.Count > 0) { RaumnutzungBild.StundenprofilSetzen(p, g, vorschlagStunden); }
                break;
            default:
                // Same rule as for hourly rows: existing row patterns are kept, and a suggestion
                // is only fetched when there are none. The values are kept here, because the row
                // pattern is described as building on them.
                var vorschlagZeilen = p.Zeilenbild.Any(z => z.Groesse == g)
                    ? null
                    : Weg?.Zeilenbildvorschlag?.Invoke(p, g);
                RaumnutzungBild.Entfernen(p, g, speicher: false, kennwerte: true);
                if (vorschlagZeilen is not null && vorschlagZeilen.Count > 0) { RaumnutzungBild.ZeilenbildSetzen(p, g, vorschlagZeilen); }
                break;
        }
        // The choice is recorded even if nothing was written. Without it, Wahl would fall back to
        // the path the profile carries and jump back to characteristic values.
        _wahl[g] = ziel;
        await Geaendert_();
    }

    private async Task Geaendert_()
    {
        // Die Vorschau rechnet nach, bevor der Rufer von der Aenderung erfaehrt.
        VorschauAuffrischen();
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Die Vorschau des Weges neu ziehen, wo sich ihre Daten aenderten; bei gleichem
    /// Abdruck bleibt die vorige Vorschau stehen.
    /// </summary>
    private void VorschauAuffrischen()
    {
        // Without a profile or a preview calculation the key is cleared too. Once both are back,
        // the next call recalculates even if the data is the same as before.
        if (Profil is null || Weg?.Vorschau is null) { _vorschau = null; _abdruck = null; return; }
        var abdruck = Abdruck(Profil, _groesse);
        // The profile is one mutable object, so a reference check cannot tell whether its contents
        // changed. The text key is compared instead. An equal key keeps the previous preview and
        // leaves Vorschaulaeufe unchanged.
        if (abdruck == _abdruck) { return; }
        _abdruck = abdruck;
        Vorschaulaeufe++;
        _vorschau = Weg.Vorschau(Profil, _groesse);
    }

    /// <summary>
    /// Der Inhalt dessen, woraus die Vorschau gezogen ist, als Text – das Profil selbst ist
    /// ein einziges Referenzobjekt und taugt nicht zum Vergleich.
    /// </summary>
    private static string Abdruck(RaumnutzungProfilDaten p, KonditionierungGroesse g)
    {
        var s = new System.Text.StringBuilder();
        // The key starts with the selected quantity and the air unit, so switching the quantity or
        // the air unit gives a new key even when the rows are unchanged.
        s.Append((int)g).Append('|').Append((int)p.LuftEinheit).Append('|');
        foreach (var w in p.Kennwerte())
        {
            // Invariant culture keeps the key independent of the user's locale. A locale change
            // alone must never count as a data change and force a recalculation.
            s.Append(Convert.ToString(w, System.Globalization.CultureInfo.InvariantCulture)).Append(';');
        }
        foreach (var z in p.Zeilenbild)
        {
            s.Append('Z').Append((int)z.Groesse).Append(z.Zeile).Append(':')
                .Append(Convert.ToString(z.Wert, System.Globalization.CultureInfo.InvariantCulture)).Append(z.Aus ? "A" : "")
                .Append(',').Append(z.Von).Append(',').Append(z.Bis).Append(',')
                .Append(Convert.ToString(z.DeltaT, System.Globalization.CultureInfo.InvariantCulture)).Append(';');
        }
        foreach (var st in p.Stunden)
        {
            s.Append('S').Append((int)st.Groesse).Append((int)st.Tagesart).Append(':')
                .Append(string.Join(",", st.Werte.Select(w => w.ToString("R", System.Globalization.CultureInfo.InvariantCulture)))).Append(';');
        }
        return s.ToString();
    }

    private sealed record Frage(KonditionierungGroesse Groesse, RaumnutzungBildweg Ziel, string Text);
}
