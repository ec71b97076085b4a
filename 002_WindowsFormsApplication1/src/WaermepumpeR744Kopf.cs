/*
 * Collects a heat pump's header data (refrigerant, nominal heating power, source kind and design
 * spread) and uses it to check, load and evaluate an R744 cycle. KopfLesen builds the header from
 * the Tab_WP row, the plant's source type and the device limits. Pruefen yields null when the pump
 * can be computed, an empty string when it is not selected or has no header, and otherwise a
 * message. Laden runs Pruefen first, then loads the cycle and rejects it if it has no
 * characteristic map. Punkt evaluates one operating point, Mischen combines weighted points, and
 * Bivalenzkennfeld samples maximum heating power across source temperatures.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using FBKA = WindowsFormsApplication1.MyResource.Resource;
using KiKern;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    public sealed record WaermepumpeR744Kopf(
        string Kaeltemittel,
        double NennheizleistungKw,
        R744Quellart Quellart,
        double SpreizungAuslegungK);

    public static class WaermepumpeR744Lauf
    {
        public const string HERKUNFT_KREISPROZESS = "Kreisprozess";
        public static R744Quellart Quellart( string wpTyp, string wqTyp ) => WaermepumpeR744Ctrl.QuellartAusTyp( wpTyp, wqTyp );
        public static WaermepumpeR744Geraet Geraet( WaermepumpeR744Model kind, WaermepumpeR744Kopf kopf ) =>
            kind == null || kopf == null ? null : WaermepumpeR744Ctrl.Vorlage( kind, kopf.NennheizleistungKw, kopf.Quellart );
        public static bool Gewaehlt( WaermepumpeR744Model kind ) => kind != null && kind.KreisprozessAktiv;
        internal static IReadOnlyList<Kennfeldpunkt> Bivalenzkennfeld( WaermepumpeR744Kreisprozess kp, WaermepumpeR744Kopf kopf, double hoechstvorlaufC )
        {
            if( kp == null || kopf == null )
                return null;
            List<Kennfeldpunkt> liste = new List<Kennfeldpunkt>();
            // The return temperature comes from the design spread: a highest flow of 55 °C with a
            // 7 K spread gives a 48 °C return.
            double ruecklaufC = hoechstvorlaufC - kopf.SpreizungAuslegungK;
            // This yields 41 points, one per whole degree. They go through Punkt, so a flow
            // temperature the cycle cannot reach lowers the listed power.
            for( int quelleC = -20 ; quelleC <= 20 ; quelleC++ )
                liste.Add( new Kennfeldpunkt( quelleC, Punkt( kp, WaermepumpeR744Kanal.Heizung, quelleC, hoechstvorlaufC, ruecklaufC, null ).LeistungMaxKw ) );
            return liste;
        }
        internal static IReadOnlyList<Kennfeldpunkt> Bivalenzkennfeld( int idWp, int idAnlage, double hoechstvorlaufC )
        {
            WaermepumpeR744Model kind = WaermepumpeR744Ctrl.Laden( idWp, false );
            if( !Gewaehlt( kind ) )
                return null;
            WaermepumpeR744Kopf kopf = KopfLesen( idWp, idAnlage );
            return Bivalenzkennfeld( Laden( kind, kopf, out _ ), kopf, hoechstvorlaufC );
        }
        public static string Pruefen( WaermepumpeR744Model kind, WaermepumpeR744Kopf kopf )
        {
            // This returns an empty string instead of null, so Rechenbar stays false when the
            // cycle is not selected or the header is missing.
            if( !Gewaehlt( kind ) || kopf == null )
                return "";
            if( !KaeltemaschineR744Ctrl.IstR744( kopf.Kaeltemittel ) )
                return string.Format( CultureInfo.CurrentCulture, FBKA.R744_MSG_KAELTEMITTEL, kopf.Kaeltemittel?.Trim() ?? "" );
            // The test is written as a negated comparison so that NaN is rejected as well as zero
            // or negative values.
            if( !(kopf.NennheizleistungKw > 0) )
                return FBKA.R744WP_MSG_NENNHEIZLEISTUNG;
            return WaermepumpeR744Ctrl.Pruefen( kind )
                ?? WaermepumpeR744Kreisprozess.OhneKennfeld( Geraet( kind, kopf ), null ).Pruefung;
        }
        public static bool Rechenbar( WaermepumpeR744Model kind, WaermepumpeR744Kopf kopf ) => Pruefen( kind, kopf ) == null;
        public static WaermepumpeR744Kreisprozess Laden( WaermepumpeR744Model kind, WaermepumpeR744Kopf kopf, out string grund )
        {
            grund = Pruefen( kind, kopf );
            if( grund != null )
                return null;
            WaermepumpeR744Kreisprozess kp = WaermepumpeR744Kreisprozess.Laden( Geraet( kind, kopf ), null );
            if( !kp.HatKennfeld )
            {
                // On this failure path grund is set to an empty string rather than null, so
                // callers still see a reason.
                grund = kp.Pruefung ?? "";
                return null;
            }
            return kp;
        }
        public static WaermepumpeR744Kopf KopfLesen( int idWp, int idAnlage )
        {
            DataTable dt = DataRepository.GetDataTable( "SELECT * FROM Tab_WP WHERE ID = ?", new DbParam( "?", idWp ) );
            if( dt == null || dt.Rows.Count == 0 )
                return null;
            DataRow r = dt.Rows[0];
            // This local helper returns null when the column is absent or holds DBNull.
            string Text( string s ) => dt.Columns.Contains( s ) && r[s] != System.DBNull.Value
                ? System.Convert.ToString( r[s], CultureInfo.InvariantCulture ) : null;
            double nennleistung = dt.Columns.Contains( "Nennleistung" ) && r["Nennleistung"] != System.DBNull.Value
                ? System.Convert.ToDouble( r["Nennleistung"], CultureInfo.InvariantCulture ) : 0.0;
            string wqTyp = WaermequelleClass.WertLesenStill( idAnlage, "WQ_Typ" ) as string;
            Geraetespalten geraet = null;
            // An exception while reading the device columns is swallowed, and Bilden then receives
            // null.
            try { geraet = WaermepumpeGeraeteCtrl.GeraetespaltenLesen( idWp, false ); } catch( System.Exception ) { geraet = null; }
            double spreizung = Geraetegrenzen.Bilden( geraet, double.NaN, true ).SpreizungAuslegungK;
            return new WaermepumpeR744Kopf( Text( "Kaeltemittel" ), nennleistung, Quellart( Text( "Typ" ), wqTyp ), spreizung );
        }
        public static bool Rechenbar( int idWp, int idAnlage )
        {
            if( idWp <= 0 )
                return false;
            WaermepumpeR744Model kind = WaermepumpeR744Ctrl.Laden( idWp, false );
            return Gewaehlt( kind ) && Rechenbar( kind, KopfLesen( idWp, idAnlage ) );
        }
        public static WaermepumpeR744Punkt Punkt( WaermepumpeR744Kreisprozess kp, WaermepumpeR744Kanal kanal, double quelleC,
            double vorlaufC, double ruecklaufC, SimulationPufferspeicher speicher )
        {
            double hoechst = kp.HoechstvorlaufLesen( quelleC, ruecklaufC );
            bool nichtErreichbar = vorlaufC > hoechst;
            double vorlaufLieferC = nichtErreichbar ? hoechst : vorlaufC;
            double anteil = 1.0;
            // When the requested flow is above the reachable maximum, delivery is capped at that
            // maximum and power is cut in proportion. For a 50 °C return, a 60 °C request and a 55
            // °C maximum, anteil = 5/10 = 0.5.
            if( nichtErreichbar )
            {
                double spreizung = vorlaufC - ruecklaufC;
                anteil = spreizung > 0 ? System.Math.Max( 0, System.Math.Min( 1, (hoechst - ruecklaufC) / spreizung ) ) : 0.0;
            }
            WaermepumpeR744Kennwert k = kp.Lesen( quelleC, vorlaufLieferC, ruecklaufC );
            // The flag is set or cleared from this call's comparison, whatever Lesen had reported.
            k = k with { Grenzen = nichtErreichbar
                ? k.Grenzen | R744Grenze.VorlaufNichtErreichbar
                : k.Grenzen & ~R744Grenze.VorlaufNichtErreichbar };
            // Power is the map's factor times nominal power times the reachable share, and it is
            // never below zero.
            double leistung = System.Math.Max( 0, k.Leistungsfaktor * kp.Geraet.NennheizleistungKw * anteil );
            return new WaermepumpeR744Punkt( kanal, vorlaufC, vorlaufLieferC, ruecklaufC, k, leistung, nichtErreichbar, speicher, quelleC );
        }
        public static (double Kopplungsgrad, double LeistungKw) Mischen( IReadOnlyList<WaermepumpeR744Punkt> punkte, IReadOnlyList<double> gewichte )
        {
            if( punkte == null || punkte.Count == 0 )
                return (0.0, 0.0);
            // Negative weights count as zero. If every weight is zero, the first point takes the
            // whole share. The weight list must have at least as many entries as there are points.
            double summe = 0.0;
            for( int i = 0 ; i < punkte.Count ; i++ )
                summe += System.Math.Max( 0, gewichte[i] );
            double wKehrwert = 0.0, lKehrwert = 0.0;
            for( int i = 0 ; i < punkte.Count ; i++ )
            {
                double anteil = summe > 0 ? System.Math.Max( 0, gewichte[i] ) / summe : (i == 0 ? 1.0 : 0.0);
                if( anteil <= 0 )
                    continue;
                var punkt = punkte[i];
                // Any contributing point with a COP or power that is not positive (including NaN)
                // ends the mix: it returns that point's COP, or 0, together with zero power.
                if( !(punkt.Kennwert.Cop > 0) || !(punkt.LeistungMaxKw > 0) )
                    return (punkt.Kennwert.Cop > 0 ? punkt.Kennwert.Cop : 0.0, 0.0);
                wKehrwert += anteil / punkt.Kennwert.Cop;
                lKehrwert += anteil / punkt.LeistungMaxKw;
            }
            // Both results are weighted harmonic means. Equal weights with COP 2 and 4 give
            // 1/(0.25 + 0.125) ≈ 2.67.
            return (wKehrwert > 0 ? 1.0 / wKehrwert : 0.0, lKehrwert > 0 ? 1.0 / lKehrwert : 0.0);
        }
    }
}
