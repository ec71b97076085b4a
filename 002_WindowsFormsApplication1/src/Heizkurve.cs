namespace WindowsFormsApplication1;

using System;
using System.Collections.Generic;



/// <summary>
/// Ergebnis des RT-Vorlaufs (TransD.pas TermRec.OriVArr).
/// 
/// </summary>
internal sealed class Vorlaufergebnis
{
    /// <summary>
    /// |Änderung des Tageswerts Vorlauf| je Regler-Durchlauf in K.
    /// </summary>
     internal Vorlaufergebnis(double[] aenderungenK, double thetaMAw, double thetaMIw)
    {this.AenderungenK=aenderungenK??throw new ArgumentNullException(nameof(aenderungenK));
ThetaMAw=thetaMAw;
ThetaMIw=thetaMIw;}

    /// <summary>
    /// Anzahl der Durchlaeufe.
    /// </summary>
    internal int Durchlaeufe =>AenderungenK.Count;

    internal IReadOnlyList<double> AenderungenK {get;
}

    /// <summary>
    /// Max./min. mittlerer Rücklauftemperatur am Ende des RT-Gangs.
    /// </summary>
    internal double ThetaMAw {get;
}
    internal double ThetaMIw {get;
}

    /// <summary>
    /// Geometrische Schranke der konvergierenden Änderungen in K.
    ///
    /// Mit dem Quotienten q der beiden letzten Änderungen ergibt sich der
    /// Wert aus letzter Änderung ⋅ q/(1-q).
    ///
    /// Das Ergebnis ist NaN bei weniger als zwei Änderungen, bei nicht
    /// positiver vorletzter Änderung oder wenn q nicht zwischen 0 und 1 liegt.
    /// </summary>
    internal double RestabschaetzungK
    {
        get
        {var n = this.AenderungenK.Count;
// The negated test also returns NaN when the previous change is NaN.
if(n< 2||!(this.AenderungenK[n- 2]>0))
{return double.NaN;}
var q =this.AenderungenK[n- 1]/this.AenderungenK[n- 2];
if(!(q>0d&&q<1d))
{return double.NaN;}
// Sum of the remaining geometric series: changes of 0.8 then 0.4 K give q = 0.5 and 0.4·0.5/0.5 =
// 0.4 K.
return this.AenderungenK[n- 1]*q/ (1- q);}
    }
}

/// <summary>
/// Die fuer Regelkurve und Vorlauf verwendeten Nennkennwerte der Wärmeübergabe.
/// </summary>
internal sealed class Uebergabekennwerte
{internal Uebergabekennwerte(
        double phiNW,
        double exponent,
        double auslegungVorlaufC,
        double auslegungRuecklaufC,
        double auslegungRaumC)
    {this.PhiNW=phiNW;
this.Exponent=exponent;
this.AuslegungVorlaufC=auslegungVorlaufC;
this.AuslegungRuecklaufC=auslegungRuecklaufC;
this.AuslegungRaumC=auslegungRaumC;
// A design of 70/55 °C at 20 °C room gives a spread of 15 K and a mean excess of 42.5 K.
this.SpreizungNK=auslegungVorlaufC- auslegungRuecklaufC;
this.DeltaThetaMNK= (
auslegungVorlaufC+ auslegungRuecklaufC)/2- auslegungRaumC;
// A zero spread yields an infinite or NaN WHWK rather than an exception.
this.WHWK=phiNW/SpreizungNK;
    }
internal double PhiNW { get;
 }
    internal double Exponent { get;
 }
    internal double AuslegungVorlaufC { get;
 }
    internal double AuslegungRuecklaufC { get;
 }
    internal double AuslegungRaumC { get;
 }
    internal double SpreizungNK { get;
 }
    internal double DeltaThetaMNK { get;
 }
    internal double WHWK { get;
 }
    internal bool Unbegrenzt =>double.IsPositiveInfinity(this.PhiNW);
}

/// <summary>
/// Heizkurve nach TransDet.pas Procedure CalcVorlTNQ.
/// </summary>
internal sealed class Heizkurve
{readonly Uebergabekennwerte _k;
    internal Heizkurve(
        Uebergabekennwerte k, double auslegungAussenC, double niveauK, double steilheit)
    {_k=k??throw new ArgumentNullException(nameof(k));
this.AuslegungAussenC=auslegungAussenC;
this.NiveauK=niveauK;
this.Steilheit=steilheit;
    }
internal double AuslegungAussenC { get;
 }

    internal double NiveauK { get;
 }

    internal double Steilheit { get;
 }

    /// <summary>Der Raumeinfluss: so viel K je K, die der Raum unter dem Soll liegt, hebt er Vor- und Rücklauf.</summary>
    internal double RaumeinflussKK { get; init; }
    /// <summary>
    /// Relativlast des Heizkörpers, auf 1 begrenzt.</summary>
    internal double Relativlast(double sollC, double aussenC)
    {var q= (sollC-aussenC)/ (this._k.AuslegungRaumC-this.AuslegungAussenC);
return q>1? 1:q;
    }

    /// <summary>
    /// Vorlauftemperatur, bei q &lt;= 0 der Wert NaN.</summary>
    internal double VorlaufC(double sollC, double aussenC)
    {var q=this.Relativlast(sollC, aussenC);
// There is no load at or above the target, so no supply temperature exists.
if(q<=0)
{return double.NaN;}
// At q = 1 with zero level and slope 1 this reproduces the design supply: 20 + 42.5 + 7.5 = 70 °C.
var t=sollC+NiveauK+Steilheit* (Math.Pow(q, 1/this._k.Exponent)*this._k.DeltaThetaMNK+q*this._k.SpreizungNK/2);
return t>this._k.AuslegungVorlaufC?this._k.AuslegungVorlaufC:t;}

    /// <summary>
    /// Vorlauf ohne oberste Deckelung auf den Auslegungswert.</summary>
    internal double VorlaufUngedeckeltC(double sollC, double aussenC)
    {var q=this.Relativlast(sollC, aussenC);
return q<=0?double.NaN:sollC+NiveauK+Steilheit* (Math.Pow(q, 1/this._k.Exponent)*this._k.DeltaThetaMNK+q*this._k.SpreizungNK/2);
    }

    /// <summary>
    /// Rücklauf auf der Heizkurve, aus Vor- und Spreizung gebildet.</summary>
    internal double RuecklaufSollC(double sollC, double aussenC)
    {var q=this.Relativlast(sollC, aussenC);
// This is the supply curve minus half the spread; at q = 1 as above it gives 55 °C.
return q<=0?double.NaN:sollC+NiveauK+Steilheit* (Math.Pow(q, 1/this._k.Exponent)*this._k.DeltaThetaMNK-q*this._k.SpreizungNK/2);
    }
}
