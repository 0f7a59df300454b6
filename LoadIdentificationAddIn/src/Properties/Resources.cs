/*
 * Exposes the add-in's localized strings and bitmaps as static properties over the embedded
 * resource set "LoadIdentificationAddIn.Properties.Resources". Every property builds nothing
 * itself: it asks the shared ResourceManager for its key each time it is read, passing the static
 * Culture, so a change of Culture affects every later read in the whole add-in. The
 * ResourceManager is created on the first read of any property and then reused.
 */
namespace LoadIdentificationAddIn.Properties
{
    /// <summary>
    /// The strings and images of the load identification add-in, read from Resources.resx beside this file
    /// (the images are blank placeholders).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read. It is then assigned once and shared by
        /// every property below.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Created lazily by the null-coalescing assignment, with no lock, so two threads reading
        /// it first at the same moment can each build one; the last one assigned is kept. The base
        /// name must equal the embedded resource's full name, or every later lookup fails with
        /// MissingManifestResourceException.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("LoadIdentificationAddIn.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Null by default, and a null culture makes the ResourceManager use the thread's current
        /// UI culture. Setting this also changes which images are returned, because the bitmap
        /// properties pass it too.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is in neither the chosen culture nor its fallbacks.
        /// Callers of this and every other string property receive that null rather than an
        /// exception. It throws InvalidOperationException if the stored value is not a string.
        /// </summary>
        internal static string NichtZugeordnet => ResourceManager.GetString("NichtZugeordnet", Culture);
        internal static string ScopeDelayWarnung => ResourceManager.GetString("ScopeDelayWarnung", Culture);
        internal static string ScopeStartWarnung => ResourceManager.GetString("ScopeStartWarnung", Culture);
        internal static string Als_Vielfaches => ResourceManager.GetString("Als_Vielfaches", Culture);
        internal static string ApplikationChecksummeWarnung => ResourceManager.GetString("ApplikationChecksummeWarnung", Culture);
        internal static string ApplikationNichtErkanntWarnung => ResourceManager.GetString("ApplikationNichtErkanntWarnung", Culture);
        internal static string ApplikationWarnung => ResourceManager.GetString("ApplikationWarnung", Culture);
        internal static string BelegterMessplatzFehler => ResourceManager.GetString("BelegterMessplatzFehler", Culture);
        internal static string Bild_PRBS_kurz => ResourceManager.GetString("Bild_PRBS_kurz", Culture);
        internal static string Bild_PRBS_lang => ResourceManager.GetString("Bild_PRBS_lang", Culture);
        internal static string Bodeplot_DrehzahlRK => ResourceManager.GetString("Bodeplot_DrehzahlRK", Culture);
        internal static string Bodeplot_PositionRK => ResourceManager.GetString("Bodeplot_PositionRK", Culture);
        internal static string Bodeplot_StromRK => ResourceManager.GetString("Bodeplot_StromRK", Culture);
        /// <summary>
        /// The key string is passed exactly as written, so renaming a property without renaming its
        /// resx entry makes the lookup return null.
        /// </summary>
        internal static string C57_2 => ResourceManager.GetString("C57_2", Culture);
        internal static string C6076 => ResourceManager.GetString("C6076", Culture);
        internal static string C6076_i900 => ResourceManager.GetString("C6076_i900", Culture);
        internal static string DO_Parameter_kurz => ResourceManager.GetString("DO_Parameter_kurz", Culture);
        internal static string DO_Parameter_lang => ResourceManager.GetString("DO_Parameter_lang", Culture);
        internal static string DateiLesenFehler => ResourceManager.GetString("DateiLesenFehler", Culture);
        internal static string DateiSpeichernFehler => ResourceManager.GetString("DateiSpeichernFehler", Culture);
        internal static string DateiVersionHinweis => ResourceManager.GetString("DateiVersionHinweis", Culture);
        internal static string Drehmoment => ResourceManager.GetString("Drehmoment", Culture);
        internal static string ErgebnisseBestimmen => ResourceManager.GetString("ErgebnisseBestimmen", Culture);
        internal static string FalscheFirmware1 => ResourceManager.GetString("FalscheFirmware1", Culture);
        internal static string FalscheFirmware2 => ResourceManager.GetString("FalscheFirmware2", Culture);
        internal static string FalscheRegelungsart1 => ResourceManager.GetString("FalscheRegelungsart1", Culture);
        internal static string FalscheRegelungsart2 => ResourceManager.GetString("FalscheRegelungsart2", Culture);
        internal static string FalscheZeichenFehler => ResourceManager.GetString("FalscheZeichenFehler", Culture);
        internal static string FitErgebnis => ResourceManager.GetString("FitErgebnis", Culture);
        internal static string FreierMessplatzFehler => ResourceManager.GetString("FreierMessplatzFehler", Culture);
        internal static string FreigabeNichtMoeglich => ResourceManager.GetString("FreigabeNichtMoeglich", Culture);
        internal static string Frequenz => ResourceManager.GetString("Frequenz", Culture);
        internal static string Hilfedatei => ResourceManager.GetString("Hilfedatei", Culture);
        internal static string Identschritt_DO => ResourceManager.GetString("Identschritt_DO", Culture);
        internal static string Identschritt_RK => ResourceManager.GetString("Identschritt_RK", Culture);
        internal static string Identschritt_SA => ResourceManager.GetString("Identschritt_SA", Culture);
        internal static string Identschritt_SO => ResourceManager.GetString("Identschritt_SO", Culture);
        internal static string Identschritt_SP => ResourceManager.GetString("Identschritt_SP", Culture);
        /// <summary>
        /// Any text formatting these strings may expect is done by the caller. The properties
        /// return the raw resource text.
        /// </summary>
        internal static string InitialeMotorumdrehungen_333 => ResourceManager.GetString("InitialeMotorumdrehungen_333", Culture);
        internal static string InitialeMotorumdrehungen_500 => ResourceManager.GetString("InitialeMotorumdrehungen_500", Culture);
        internal static string Kerbbreite => ResourceManager.GetString("Kerbbreite", Culture);
        internal static string Kerbfrequenz => ResourceManager.GetString("Kerbfrequenz", Culture);
        internal static string Kerbtiefe => ResourceManager.GetString("Kerbtiefe", Culture);
        internal static string KonfigurationFehlerhaftWarnung => ResourceManager.GetString("KonfigurationFehlerhaftWarnung", Culture);
        internal static string MessplatzWarnung => ResourceManager.GetString("MessplatzWarnung", Culture);
        /// <summary>
        /// Each of the numbered measurement keys is looked up separately. Adding another one needs
        /// both a resx entry and a property of its own.
        /// </summary>
        internal static string Messung01 => ResourceManager.GetString("Messung01", Culture);
        internal static string Messung02 => ResourceManager.GetString("Messung02", Culture);
        internal static string Messung03 => ResourceManager.GetString("Messung03", Culture);
        internal static string Messung04 => ResourceManager.GetString("Messung04", Culture);
        internal static string Messung05 => ResourceManager.GetString("Messung05", Culture);
        internal static string Messung06 => ResourceManager.GetString("Messung06", Culture);
        internal static string Messung07 => ResourceManager.GetString("Messung07", Culture);
        internal static string Messung08 => ResourceManager.GetString("Messung08", Culture);
        internal static string Messung09 => ResourceManager.GetString("Messung09", Culture);
        internal static string Messung10 => ResourceManager.GetString("Messung10", Culture);
        internal static string MessungXX => ResourceManager.GetString("MessungXX", Culture);
        internal static string Motordrehzahl => ResourceManager.GetString("Motordrehzahl", Culture);
        internal static string Motorgeschwindigkeit_rpm => ResourceManager.GetString("Motorgeschwindigkeit_rpm", Culture);
        internal static string Motorstrom => ResourceManager.GetString("Motorstrom", Culture);
        internal static string Motorstrom_lang => ResourceManager.GetString("Motorstrom_lang", Culture);
        internal static string Motorumdrehungen => ResourceManager.GetString("Motorumdrehungen", Culture);
        internal static string OsziWirdBenutzt => ResourceManager.GetString("OsziWirdBenutzt", Culture);
        internal static string PDO_abschalten => ResourceManager.GetString("PDO_abschalten", Culture);
        internal static string ParaAenderungHinweis => ResourceManager.GetString("ParaAenderungHinweis", Culture);
        internal static string PdfViewerFehlt => ResourceManager.GetString("PdfViewerFehlt", Culture);
        internal static string Reibmoment => ResourceManager.GetString("Reibmoment", Culture);
        internal static string Reset_Marker => ResourceManager.GetString("Reset_Marker", Culture);
        internal static string Titel_Drehzahl => ResourceManager.GetString("Titel_Drehzahl", Culture);
        internal static string Titel_FFT_SA => ResourceManager.GetString("Titel_FFT_SA", Culture);
        internal static string Titel_FIT_Ergebnis_DMS => ResourceManager.GetString("Titel_FIT_Ergebnis_DMS", Culture);
        internal static string Titel_FIT_Ergebnis_EMS => ResourceManager.GetString("Titel_FIT_Ergebnis_EMS", Culture);
        internal static string Titel_FIT_Ergebnis_Strom => ResourceManager.GetString("Titel_FIT_Ergebnis_Strom", Culture);
        internal static string Titel_FIT_Ergebnis_ZMS => ResourceManager.GetString("Titel_FIT_Ergebnis_ZMS", Culture);
        internal static string Titel_Hauptseite => ResourceManager.GetString("Titel_Hauptseite", Culture);
        internal static string Titel_RK => ResourceManager.GetString("Titel_RK", Culture);
        internal static string Ueberschrift_Bode => ResourceManager.GetString("Ueberschrift_Bode", Culture);
        internal static string Ueberschrift_DO_kurz => ResourceManager.GetString("Ueberschrift_DO_kurz", Culture);
        internal static string Ueberschrift_DO_lang => ResourceManager.GetString("Ueberschrift_DO_lang", Culture);
        internal static string Ueberschrift_Moment => ResourceManager.GetString("Ueberschrift_Moment", Culture);
        internal static string Ueberschrift_Strom => ResourceManager.GetString("Ueberschrift_Strom", Culture);
        internal static string Zeit_ms => ResourceManager.GetString("Zeit_ms", Culture);
        internal static string Zeit_s => ResourceManager.GetString("Zeit_s", Culture);
        internal static string ZustandWarnung => ResourceManager.GetString("ZustandWarnung", Culture);
        internal static string fd_Anpassung => ResourceManager.GetString("fd_Anpassung", Culture);
        /// <summary>
        /// GetObject returns the stored object under the given culture, or null for a missing key.
        /// A null cast to Bitmap stays null, but a value of another type makes this cast throw
        /// InvalidCastException.
        /// </summary>
        internal static System.Drawing.Bitmap Achtung => (System.Drawing.Bitmap)ResourceManager.GetObject("Achtung", Culture);
        internal static System.Drawing.Bitmap DMS_Fit_Example => (System.Drawing.Bitmap)ResourceManager.GetObject("DMS_Fit_Example", Culture);
        internal static System.Drawing.Bitmap Dreieck => (System.Drawing.Bitmap)ResourceManager.GetObject("Dreieck", Culture);
        internal static System.Drawing.Bitmap EMS_Fit_Example => (System.Drawing.Bitmap)ResourceManager.GetObject("EMS_Fit_Example", Culture);
        internal static System.Drawing.Bitmap Formel_DMS_mTz => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_DMS_mTz", Culture);
        internal static System.Drawing.Bitmap Formel_DMS_oTz => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_DMS_oTz", Culture);
        internal static System.Drawing.Bitmap Formel_EMS => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_EMS", Culture);
        internal static System.Drawing.Bitmap Formel_EMS_mTz => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_EMS_mTz", Culture);
        /// <summary>
        /// Like every image property, this reads the resource set again on each access instead of
        /// keeping the bitmap in a field here.
        /// </summary>
        internal static System.Drawing.Bitmap Formel_PT2 => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_PT2", Culture);
        internal static System.Drawing.Bitmap Formel_PT2_mTz => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_PT2_mTz", Culture);
        internal static System.Drawing.Bitmap Formel_ZMS => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_ZMS", Culture);
        internal static System.Drawing.Bitmap Formel_ZMS_mTz => (System.Drawing.Bitmap)ResourceManager.GetObject("Formel_ZMS_mTz", Culture);
        internal static System.Drawing.Bitmap KA_Fit_Example => (System.Drawing.Bitmap)ResourceManager.GetObject("KA_Fit_Example", Culture);
        internal static System.Drawing.Bitmap Ok => (System.Drawing.Bitmap)ResourceManager.GetObject("Ok", Culture);
        internal static System.Drawing.Bitmap PRBS => (System.Drawing.Bitmap)ResourceManager.GetObject("PRBS", Culture);
        internal static System.Drawing.Bitmap PRBS_Drz => (System.Drawing.Bitmap)ResourceManager.GetObject("PRBS_Drz", Culture);
        internal static System.Drawing.Bitmap PRBS_Pos => (System.Drawing.Bitmap)ResourceManager.GetObject("PRBS_Pos", Culture);
        internal static System.Drawing.Bitmap STR_Fit_Example => (System.Drawing.Bitmap)ResourceManager.GetObject("STR_Fit_Example", Culture);
        internal static System.Drawing.Bitmap Sprung => (System.Drawing.Bitmap)ResourceManager.GetObject("Sprung", Culture);
        internal static System.Drawing.Bitmap Trapez => (System.Drawing.Bitmap)ResourceManager.GetObject("Trapez", Culture);
        internal static System.Drawing.Bitmap ZMS_Fit_Example => (System.Drawing.Bitmap)ResourceManager.GetObject("ZMS_Fit_Example", Culture);
    }
}
