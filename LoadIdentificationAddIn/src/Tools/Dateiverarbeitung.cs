/*
 * Saves and restores the data of a CurrentCtrlDataStorage as semicolon-separated text files in its
 * foldername. write_data_to_file writes one label;value line per device and motor parameter.
 * read_ICtrlData reads that same file back purely by position, so both methods must list the
 * values in exactly the same order and count. write_nachbildung appends a 160-row table that
 * places two measured passes from CurrentCtrlScopeData beside simulated curves taken from the
 * storage. read_ICtrlData also derives StromAmplitude and Motor_Nennfluss from the loaded values.
 */
using System;

using System.Windows.Forms;
using System.IO;
using LoadIdentificationAddIn.ContainerClasses;

namespace LoadIdentificationAddIn.Tools
{
    class Dateiverarbeitung
    {

        public static void write_nachbildung(CurrentCtrlDataStorage ICtrlData, CurrentCtrlScopeData scopedata)
        {
            // The second argument true opens the file for appending, so each call adds another
            // header line and 160 more rows after earlier output; foldername is joined without a
            // separator, so it has to end with one.
            using (StreamWriter writer = new StreamWriter(ICtrlData.foldername + "c#_Nachbildung.csv", true))
            {

                Double time = 0;


                writer.WriteLine("Time ; " +
                                 "Iststrom vor Optimierung ; Sollstrom gemessen ; DircetVoltage vor Optimierung ; " +
                                 "Iststrom mit Optimierung ; DircetVoltage mit Optimierung ; " +
                                 "Regleroptimierung_approximiert; Ist_approximiert ; Uout_ctrl_sim(out_ctrl[0]) ; " +
                                 "i_anteil_sim ; p_anteil_sim ; U_WRK_sim ; " +
                                 "daten_kanal1 (imr) ; daten_kanal2 (fluss) ; daten_kanal3 (umr)");


                // Exactly 160 rows are written, so Passes needs at least two entries whose
                // ActualDirectCurrent, DirectCurrentSet and DirectVoltage arrays hold at least 160
                // samples, and each Nachbildung_get method must accept indices 0 to 159; the
                // column order must match the header above.
                for (int i= 0; i<160; i++)
                {
                    writer.WriteLine(time.ToString() + ";" +
                                     scopedata.Passes[0].ActualDirectCurrent[i].ToString() + ";" +
                                     scopedata.Passes[0].DirectCurrentSet[i].ToString() + ";" +
                                     scopedata.Passes[0].DirectVoltage[i].ToString() + ";" +

                                     scopedata.Passes[1].ActualDirectCurrent[i].ToString() + ";" +
                                     scopedata.Passes[1].DirectVoltage[i].ToString() + ";" +

                                     ICtrlData.Nachbildung_getSprung_optimiert(i) + ";" +
                                     ICtrlData.Nachbildung_get_Istverlauf_approx(i) + ";" +
                                     ICtrlData.Nachbildung_get_Uout_ctrl_sim(i) + ";" +

                                     ICtrlData.Nachbildung_get_i_anteil_sim(i) + ";" +
                                     ICtrlData.Nachbildung_get_p_anteil_sim(i) + ";" +
                                     ICtrlData.Nachbildung_get_U_WRK_sim(i) + ";" +

                                     ICtrlData.Nachbildung_get_daten_kanal_1(i) + ";" +
                                     ICtrlData.Nachbildung_get_daten_kanal_2(i) + ";" +
                                     ICtrlData.Nachbildung_get_daten_kanal_3(i));
                    // Time advances by 1/16 per row, so the 160 rows span 0 to 9.9375.
                    time += (1 / 16d);

                }
            }
        }

        public static void write_data_to_file(CurrentCtrlDataStorage ICtrlData)
        {
            // Without the append flag the file is overwritten, so it holds only the latest
            // parameter set. Each line is a label, one semicolon, then the value in
            // current-culture format; a value that is empty or contains a semicolon or line break
            // would shift every field read_ICtrlData reads after it.
            using (StreamWriter writer = new StreamWriter(ICtrlData.foldername + "c#_devicedata.csv"))
            {
                writer.WriteLine("ICtrlData.Geraet_Regelungsart;" + ICtrlData.Geraet_Regelungsart.ToString());
                writer.WriteLine("ICtrlData.Geraet_Devicename;" + ICtrlData.Geraet_Devicename);
                writer.WriteLine("ICtrlData.Geraet_SetSchaltfrequenz();" + ICtrlData.Gereaet_GetSchaltfrequenz());
                writer.WriteLine("ICtrlData.Geraet_maxUCtrl;" + ICtrlData.Geraet_maxUCtrl.ToString());
                writer.WriteLine("ICtrlData.Geraet_VpIRegler;" + ICtrlData.Geraet_VpIRegler.ToString());
                writer.WriteLine("ICtrlData.Geraet_TnIRegler;" + ICtrlData.Geraet_TnIRegler.ToString());
                writer.WriteLine("ICtrlData.Motor_Hauptinduktivitaet;" + ICtrlData.Motor_Hauptinduktivitaet.ToString());
                writer.WriteLine("ICtrlData.Motor_Rotorwiderstand;" + ICtrlData.Motor_Rotorwiderstand.ToString());
                writer.WriteLine("ICtrlData.Motor_Staenderwiderstand;" + ICtrlData.Motor_Staenderwiderstand.ToString());
                writer.WriteLine("ICtrlData.Motor_Streuinduktivitaet;" + ICtrlData.Motor_Streuinduktivitaet.ToString());
                writer.WriteLine("ICtrlData.Motor_Nennstrom;" + ICtrlData.Motor_Nennstrom.ToString());
                writer.WriteLine("ICtrlData.Motor_Nennfrequenz;" + ICtrlData.Motor_Nennfrequenz.ToString());
                writer.WriteLine("ICtrlData.Motor_Nennspannung;" + ICtrlData.Motor_Nennspannung.ToString());
                writer.WriteLine("ICtrlData.Motor_CosPhi;" + ICtrlData.Motor_CosPhi.ToString());
                writer.WriteLine("ICtrlData.Geraet_Set_nenn_Geraetestrom();" + ICtrlData.Geraet_Get_maxCurrent789().ToString());

                for (int i = 0; i < 16; i++)
                {
                    writer.WriteLine("ICtrlData.Geraet_Set_WRK_I(" + i.ToString() + ");" + ICtrlData.Geraet_Get_WRK_I(i).ToString());
                    writer.WriteLine("ICtrlData.Geraet_Set_WRK_U(" + i.ToString() + ");" + ICtrlData.Geraet_Get_WRK_U(i).ToString());
                }

                writer.WriteLine("ICtrlData.Motor_ImaxLssSat;" + ICtrlData.Motor_ImaxLssSat.ToString());

                // Seventeen support points follow, Lss then Lh per index; with the 15 scalars
                // before the loops, ImaxLssSat and the trigger offset, the file holds 83 values.
                for (int i = 0; i < 17; i++)
                {
                    writer.WriteLine("ICtrlData.Motor_SetLssKennlinie(" + i.ToString() + ");" + ICtrlData.Motor_GetLssKennlinie(i).ToString());
                    writer.WriteLine("ICtrlData.Motor_SetLhKennlinie(" + i.ToString() + ");" + ICtrlData.Motor_GetLhKennlinie(i).ToString());
                }
                writer.WriteLine("ICtrlData.triggerOffset ; " + ICtrlData.triggeroffset.ToString());
            }
        }

        public static void read_ICtrlData(CurrentCtrlDataStorage ICtrlData)
        {

            // Splitting on both semicolons and CRLF yields a flat label, value, label, value
            // sequence; RemoveEmptyEntries drops the empty piece after the final line break.
            // Parsing uses the current culture, so the file must be read under the number format
            // it was written with.
            string[] splitarray = File.ReadAllText(ICtrlData.foldername + "c#_devicedata.csv").Split(new string[] { ";", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            
            // Every odd index holds a value, so the 166 tokens of a complete file give 83 values;
            // this relies on each line producing exactly two tokens.
            String[] zwischenspeicher = new string[splitarray.Length/2];
            int speicher_counter = 0;

            //Lege die Daten aus Filtermaske in neuen Array
            for (int i = 1; i < splitarray.Length; i+=2)
            {
                zwischenspeicher[speicher_counter] = System.Convert.ToString(splitarray[i]);
                speicher_counter++;
            }

            // Each pre-increment of speicher moves to the next value in writer order, so adding or
            // removing a field here needs the same change in write_data_to_file.
            int speicher = 0;
            ICtrlData.Geraet_Regelungsart                   = System.Convert.ToInt32(zwischenspeicher[speicher]);
            ICtrlData.Geraet_Devicename                     = zwischenspeicher[++speicher];
            ICtrlData.Geraet_SetSchaltfrequenz(zwischenspeicher[++speicher]);
            ICtrlData.Geraet_maxUCtrl                       = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Geraet_VpIRegler                      = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Geraet_TnIRegler                      = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Motor_Hauptinduktivitaet              = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Motor_Rotorwiderstand                 = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Motor_Staenderwiderstand              = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Motor_Streuinduktivitaet              = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Motor_Nennstrom                       = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            // Derived right after Nennstrom is read: the peak of a sinusoid with that RMS value,
            // e.g. 10 gives about 14.14.
            ICtrlData.StromAmplitude                        = Math.Sqrt(2) * ICtrlData.Motor_Nennstrom;
            ICtrlData.Motor_Nennfrequenz                    = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Motor_Nennspannung                    = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Motor_CosPhi                          = System.Convert.ToDouble(zwischenspeicher[++speicher]);
            ICtrlData.Geraet_Set_nenn_Geraetestrom(System.Convert.ToInt32(zwischenspeicher[++speicher]));

            for (int i = 0; i < 16; i++)
            {
                speicher++;
                ICtrlData.Geraet_Set_WRK_I(i, System.Convert.ToDouble(zwischenspeicher[speicher]));
                speicher++;
                ICtrlData.Geraet_Set_WRK_U(i, System.Convert.ToDouble(zwischenspeicher[speicher]));
            }

            ICtrlData.Motor_ImaxLssSat = System.Convert.ToDouble(zwischenspeicher[++speicher]);

            for (int i = 0; i < 17; i++)
            {
                speicher++;
                ICtrlData.Motor_SetLssKennlinie(i, System.Convert.ToDouble(zwischenspeicher[speicher]));
                speicher++;
                ICtrlData.Motor_SetLhKennlinie(i, System.Convert.ToDouble(zwischenspeicher[speicher]));
            }

            ICtrlData.triggeroffset = System.Convert.ToInt32(zwischenspeicher[++speicher]);

            // Computed last because it needs cos phi, voltage, current, frequency, stator
            // resistance and leakage inductance all loaded first.
            ICtrlData.Motor_Nennfluss = Manager.ICtrlManager.Berechnung_Nennfluss(   ICtrlData.Motor_CosPhi,
                                                                                    ICtrlData.Motor_Nennspannung,
                                                                                    ICtrlData.Motor_Nennstrom, 
                                                                                    ICtrlData.Motor_Nennfrequenz,
                                                                                    ICtrlData.Motor_Staenderwiderstand,
                                                                                    ICtrlData.Motor_Streuinduktivitaet);
        }
    }
}
