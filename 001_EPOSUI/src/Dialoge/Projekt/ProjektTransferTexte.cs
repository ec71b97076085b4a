/*
 * Holds the texts of the project transfer, each preset from the resources but settable, so a
 * caller can replace single texts after construction. It also wraps the AI's access to target
 * name, conflict mode and backup as properties over caller-supplied delegates. A missing reader
 * gives an empty string, null, an empty list or false. A missing writer makes the setter do
 * nothing.
 */
using System;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>Die Texte des Projekttransfers (Export und Import als Paket), aus den Ressourcen vorbelegt.</summary>
public sealed class ProjektTransferTexte
{
    /// <summary>
    /// The resource value is only the initial one; any later assignment replaces it for this
    /// instance.
    /// </summary>
    public string BilanzExport { get; set; } = Resource.PTR_BILANZ_EXPORT;
    public string BilanzImport { get; set; } = Resource.PTR_BILANZ_IMPORT;
    public string BtnDateien { get; set; } = Resource.PTR_BTN_DATEIEN;
    public string BtnOrdner { get; set; } = Resource.PTR_BTN_ORDNER;
    public string GesperrtGewaehlt { get; set; } = Resource.PTR_GESPERRT_GEWAEHLT;
    public string GruppeVarianten { get; set; } = Resource.PTR_GRUPPE_VARIANTEN;
    public string HinweisStammzug { get; set; } = Resource.PTR_HINWEIS_STAMMZUG;
    public string InfoAnhebung { get; set; } = Resource.PTR_INFO_ANHEBUNG;
    /// <summary>Mit dem Platzhalter {0} für die unterste lesbare Schemaversion.</summary>
    public string InfoAnhebungGrenze { get; set; } = Resource.TRANSFER_ANHEBUNG_GRENZE;
    public string LabelProjekte { get; set; } = Resource.PTR_LBL_PROJEKTE;
    public string LabelZielordner { get; set; } = Resource.PTR_LBL_ZIELORDNER;
    public string LaufPaket { get; set; } = Resource.PTR_LAUF_PAKET;
    public string MeldungKeinOrdner { get; set; } = Resource.PTR_MSG_KEIN_ORDNER;
    public string MeldungKeineWahl { get; set; } = Resource.PTR_MSG_KEINE_WAHL;
    public string MeldungZielnameMehrere { get; set; } = Resource.PTR_MSG_ZIELNAME_MEHRERE;
    public string PaketDublette { get; set; } = Resource.PTR_PAKET_DUBLETTE;
    public string PaketSchemaAlt { get; set; } = Resource.PTR_PAKET_SCHEMA_ALT;
    public string PaketSchemaNeuer { get; set; } = Resource.PTR_PAKET_SCHEMA_NEUER;
    public string PaketSchemaOk { get; set; } = Resource.PTR_PAKET_SCHEMA_OK;
    public string PaketStammAus { get; set; } = Resource.PTR_PAKET_STAMM_AUS;
    public string SpPaketDatei { get; set; } = Resource.PTR_SP_PAKET_DATEI;
    public string SpPaketHinweis { get; set; } = Resource.PTR_SP_PAKET_HINWEIS;
    public string SpPaketProjekt { get; set; } = Resource.PTR_SP_PAKET_PROJEKT;
    public string SpPaketSchema { get; set; } = Resource.PTR_SP_PAKET_SCHEMA;
    public string SpPaketVarianten { get; set; } = Resource.PTR_SP_PAKET_VARIANTEN;
}

/// <summary>Die Sicht der KI auf den Projekttransfer: Zielname, Konfliktmodus und Sicherung.</summary>
public sealed class ProjektTransferKiSicht
{
    /// <summary>
    /// The delegates are init-only, so the wiring is fixed once the object is built, while every
    /// property read calls the delegate again and sees the current dialog value.
    /// </summary>
    public Func<string>? ZielnameLesen { get; init; }
    public Action<string>? ZielnameSetzen { get; init; }
    public Func<int?>? KonfliktLesen { get; init; }
    public Action<int?>? KonfliktSetzen { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? KonfliktEintraege { get; init; }
    public Func<bool>? SicherungLesen { get; init; }
    public Action<bool>? SicherungSetzen { get; init; }

    /// <summary>
    /// A null assigned here reaches the writer as an empty string, so the writer never receives
    /// null.
    /// </summary>
    public string Zielname { get => ZielnameLesen?.Invoke() ?? ""; set => ZielnameSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// Null is passed through unchanged in both directions; the choices to pick from come from
    /// KonfliktWahl.
    /// </summary>
    public int? Konflikt { get => KonfliktLesen?.Invoke(); set => KonfliktSetzen?.Invoke(value); }
    /// <summary>
    /// The list is fetched anew on each read and not cached, so it follows changes in the dialog.
    /// </summary>
    public IReadOnlyList<KiKern.KiWahleintrag> KonfliktWahl => KonfliktEintraege?.Invoke() ?? Array.Empty<KiKern.KiWahleintrag>();
    /// <summary>
    /// Without a reader, the backup reads as switched off.
    /// </summary>
    public bool Sicherung { get => SicherungLesen?.Invoke() ?? false; set => SicherungSetzen?.Invoke(value); }
}
