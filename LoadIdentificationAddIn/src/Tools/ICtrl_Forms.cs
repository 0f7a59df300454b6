/*
 * Arranges a progress dialog: a heading label at the top, the progress bar 2 pixels below it, a
 * status label 5 pixels below the bar, and a form that auto-sizes around the three.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Services.GciManager;
using Lanrovel.Model.GciManager;
using Lanrovel.Services.Device;     //Hier sind die Geräteklassen zu finden (z.B. IDeviceDescription)
using Lanrovel.Model.Device;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ProjectManager;





namespace LoadIdentificationAddIn.Tools
{
    class ICtrl_Forms
    {
        public static void InitForm(Form f, Label pBarUeberschrift, Label Ausgabe, ProgressBar Fortschritt, int Steps)
        { 
            //--- Überschrift über PBar ----------------------------------------------------------------
            pBarUeberschrift.AutoSize = true;
            pBarUeberschrift.Location = new Point(0, 0);

            //--- Fortschrittbalken --------------------------------------------------------------------
            Fortschritt.Location = new Point(0, pBarUeberschrift.Bottom + 2);
            Fortschritt.Size = new Size(222, 23);
            // Integer division: 3 steps give a Step of 33, so three PerformStep calls reach 99;
            // more than 100 steps give 0, and 0 steps throws DivideByZeroException.
            Fortschritt.Step = 100 / Steps;

            //--- Status-Ausgabe-Beschriftung unter PBar ------------------------------------------------
            Ausgabe.AutoSize = true;
            Ausgabe.Location = new Point(0, Fortschritt.Bottom + 5);

            //--- Form -------------------------------------------------------------------------------
            f.Size = new Size(10, 10);
            f.AutoSize = true;

            //--- Elemente hinzufügen -------------------------------------------------------------------
            f.Controls.Add(pBarUeberschrift);
            f.Controls.Add(Fortschritt);
            f.Controls.Add(Ausgabe);

            //--- Anordnen ------------------------------------------------------------------------------
            f.ResumeLayout(false);
            f.PerformLayout();

        }
    }
}
