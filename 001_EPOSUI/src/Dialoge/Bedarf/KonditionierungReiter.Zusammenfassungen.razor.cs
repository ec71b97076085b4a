namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Reiteransichten der Konditionierung mit den Zusammenfassungen an den Reitern.</summary>
public partial class KonditionierungReiter : Microsoft.AspNetCore.Components.ComponentBase
{
    /// <summary>Gilt für den Kopf.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public bool GiltFuerImKopf
    {
        get;
        set;
    }

    /// <summary>Die sichtbare Ansicht hat gewechselt.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public Microsoft.AspNetCore.Components.EventCallback AnsichtGewechselt
    {
        get;
        set;
    }

    /// <summary>Nutzungsprofile verwalten.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public Microsoft.AspNetCore.Components.EventCallback ProfileVerwalten
    {
        get;
        set;
    }

    /// <summary>Den Kalender ansehen.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public Microsoft.AspNetCore.Components.EventCallback KalenderAnsehen
    {
        get;
        set;
    }

    /// <summary>Die Zusammenfassung der Regelung, durch Kommas getrennt.</summary>
    private string RegelungSumme
    {
        get
        {
            var t = Bereichstexte;
            var teile = new System.Collections.Generic.List<string>
            {
                RegelgroessePlatz == 1 ? HuelleTexte.RegelgroesseOperativ : HuelleTexte.RegelgroesseRaumluft,
                KonvektivText,
                Arbeit.Stand.SonnenschutzHeiztagOffen ?? true ? t.RegelungSsOffen : t.RegelungSsSteuerung,
            };
            if (Arbeit.Stand.MaxTemperatur is { } max)
            {
                teile.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture, t.RegelungMax, Standards.Zahlen.Anzeigetext((double)max)));
            }

            if (Arbeit.Stand.Sommerlueftung)
            {
                teile.Add(t.RegelungSommerlueftung);
            }

            // A heat recovery of zero or less adds nothing. Only positive values appear, converted
            // to a percentage.
            if (Arbeit.Stand.Waermerueckgewinnung is { } wrg && wrg > 0)
            {
                teile.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture, t.RegelungWrg, Standards.Zahlen.Anzeigetext(Prozent(wrg))));
            }

            // Summary parts that resolve to null or empty text are dropped, so no doubled or
            // trailing commas appear between the remaining ones.
            return string.Join(", ", System.Linq.Enumerable.Where(teile, s => !string.IsNullOrEmpty(s)));
        }
    }

    /// <summary>Die Zahl der vollständig belegten Ferienzeiträume (von vier).</summary>
    private string FerienSumme
    {
        get
        {
            // A period counts only when all four of its fields are set. A period with just a start
            // or just an end is not counted, so the index range 0 to 3 assumes four slots in each
            // array.
            var belegt = System.Linq.Enumerable.Count(System.Linq.Enumerable.Range(0, 4), i =>
                Arbeit.BeginnTag[i].HasValue && Arbeit.BeginnMonat[i].HasValue && Arbeit.EndeTag[i].HasValue && Arbeit.EndeMonat[i].HasValue);
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, Bereichstexte.FerienBelegt, belegt);
        }
    }

    /// <summary>Nur die Abweichungen der sichtbaren Vorlage zeigen; nur bei einer Vorlage mit Herkunft wirksam.</summary>
    public bool NurAbweichungen => A.NurAbweichungen && Bearbeitung.MitVorlagenherkunft;

    /// <summary>Schaltet „nur mit Unterschieden" ein oder aus.</summary>
    private async System.Threading.Tasks.Task NurAbweichungenSetzen(bool an)
    {
        // Bei einem Platz ohne Vorlage sperrt der Schalter mit Meldung und schaltet sich
        // zurück, das Ereignis liefert den Haken an den Aufrufer.
        if (!Bearbeitung.MitVorlagenherkunft)
        {
            // The switch is forced back to off and the change is raised so the caller sees the
            // reset tick. The requested value is ignored here.
            Bearbeitung.Melden?.Invoke(Bereichstexte.NurAbweichungenGesperrt, Bausteine.WarnStufe.Hinweis);
            A.NurAbweichungen = false;
            await Geaendert.InvokeAsync();
            return;
        }

        // No change event is raised on this path, unlike the locked path above.
        A.NurAbweichungen = an;
    }

    /// <summary>Die Zusammenfassung der Lüftung: der Nennwert und, bei Nachtauskühlung, die Temperaturdifferenz.</summary>
    private string LueftungSumme
    {
        get
        {
            var t = Bereichstexte;
            var nennwert = Bearbeitung.Wert(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert);
            // Without a nominal value the placeholder text stands in, and the unit is omitted.
            var text = nennwert is { } v ? Standards.Zahlen.Anzeigetext((double)v) + " 1/h" : Texte.PlatzhalterLeer;
            // When the temperature difference is unset, it is shown as 2.
            return Bearbeitung.Nachtauskuehlung
              ? string.Format(System.Globalization.CultureInfo.CurrentCulture, t.LueftungSumme, text, Standards.Zahlen.Anzeigetext(Bearbeitung.DeltaT ?? 2d))
              : string.Format(System.Globalization.CultureInfo.CurrentCulture, t.LueftungSummeOhne, text);
        }
    }
}
