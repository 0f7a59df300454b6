/*
 * Builds a dialog whose whole content is set in the constructor. The bitmap supplies both the
 * picture and the window size. A switch on the transfer function kind then writes formatted text
 * into a fixed row of labels and sets whether each label is visible. Every case shares one piece
 * of state, lbNoValidValues: any value a case shows hides it, and a single check after the switch
 * shows it again whenever valid is false. InitializeComponent must run before any of this, because
 * it creates every control and applies the resource layout; nothing updates the labels after
 * construction.
 */
namespace LoadIdentificationAddIn.GUI
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using static Constants;

    /// <summary>
    /// Dialog that shows the formula image of a fitted transfer function with up to eight value
    /// labels below it. The Uebertragungsfunktion kind alone decides which labels appear and which
    /// arguments they read.
    /// </summary>
    public class FormelForm : Form
    {
        /// <summary>
        /// Holds the formula bitmap on the non-null image path; with a null image the constructor
        /// never assigns it. It is added to Controls last, which puts it behind every label in the
        /// z-order.
        /// </summary>
        private PictureBox formelPictureBox1;
        /// <summary>
        /// label1 to label8 are filled in order for each kind, so whenever values are shown label1
        /// holds T1, and a kind uses its first slots in sequence, except where a zero h leaves
        /// label3 empty. Each label's Text is written before the label is made visible, so a shown
        /// label never displays designer text.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Made visible only when the image is null; the image path never touches it, so there it
        /// keeps whatever state the resources give it.
        /// </summary>
        private Label lbPictureNotFoundFormel;
        /// <summary>
        /// Drawn in red, a colour set in InitializeComponent. The first value a case shows hides
        /// it, and the check after the switch shows it when valid is false, so its final state
        /// depends on both steps.
        /// </summary>
        private Label lbNoValidValues;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private IContainer components;

        /// <summary>
        /// The arguments a to h are positional, and their meaning depends on ue. a is always T1 and
        /// b is T2 where shown. c is Th, d is Tm, e is Tex, f is Tc and g is the unitless d. h is
        /// T1 for PT1, T3 for PT3 and Ttot for the kinds ending in _mTz. When valid is false no
        /// value label is shown and lbNoValidValues appears instead. When image is null none of
        /// this runs.
        /// </summary>
        public FormelForm(Bitmap image, string name, bool valid, Uebertragungsfunktion ue, double a, double b, double c, double d, double e, double f, double g, double h) : base()
        {
            // Every control field is null until this call returns, so it has to come before the
            // image check and the label writes.
            this.InitializeComponent();
            // A null image takes the else branch and skips the switch, so name, valid, ue and all
            // value arguments then have no effect on what is shown.
            if (image != null)
            {
                // The window takes the bitmap's size, so the formula image sets the form's
                // dimensions.
                this.Size = image.Size;
                // Bitmap derives from Image, so this cast is an upcast that cannot fail.
                this.formelPictureBox1.Image = (Image) image;
                // The name argument becomes the window caption, and only when an image exists.
                this.Text = name;
                // Only ue picks the case. Within it, valid and, for the _mTz kinds, h decide which
                // of that case's labels appear.
                switch (ue)
                {
                    // Any kind not listed below, including undefined enum values, shows the
                    // formula without value labels. lbNoValidValues is not touched here, so with
                    // valid true it keeps its designer state.
                    default:
                        // Hiding all eight labels here means the formula appears alone even if the
                        // resources left some labels visible.
                        this.label1.Visible = false;
                        this.label2.Visible = false;
                        this.label3.Visible = false;
                        this.label4.Visible = false;
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        break;

                    case Uebertragungsfunktion.PT1:
                    {
                        // Each case only hides lbNoValidValues when it shows a value. Making it
                        // visible for invalid input is left to the single check after the switch.
                        if (valid)
                        {
                            // PT1 reads its only time constant from h, not from a. "000e+0" always
                            // prints three integer digits and an exponent, e.g. 0.0123 gives
                            // "123e-4" and 0.01234 also gives "123e-4"; zero prints as "000e+0".
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", h);
                            // Showing T1 is the only step in the PT1 case that clears the red
                            // notice.
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        // Labels a kind does not use are hidden explicitly, so none keeps its
                        // designer text.
                        this.label2.Visible = false;
                        this.label3.Visible = false;
                        this.label4.Visible = false;
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        break;
                    }
                    // PT2 takes T1 from a and T2 from b. Example: a = 0.5 and b = 12 give "T1 =
                    // 500e-3s" and "T2 = 120e-1s", because the pattern moves the exponent until
                    // exactly three integer digits remain.
                    case Uebertragungsfunktion.PT2:
                    {
                        if (valid)
                        {
                            // string.Format uses the current culture here, but the pattern has no
                            // fractional digits, so no decimal separator ever appears. A negative
                            // value gets a leading minus, e.g. -0.5 gives "T1 = -500e-3s".
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", a);
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        // Every value has its own if (valid) block, so within one call all labels
                        // of a case that do not depend on h are either all shown or all hidden.
                        if (valid)
                        {
                            this.label2.Text = string.Format("T2 = {0:000e+0}s", b);
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }
                        this.label3.Visible = false;
                        this.label4.Visible = false;
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        break;
                    }
                    case Uebertragungsfunktion.PT3:
                    {
                        if (valid)
                        {
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", a);
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        if (valid)
                        {
                            this.label2.Text = string.Format("T2 = {0:000e+0}s", b);
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }
                        if (valid)
                        {
                            // PT3 takes T3 from h, while T1 and T2 come from a and b as in PT2.
                            this.label3.Text = string.Format("T3 = {0:000e+0}s", h);
                            this.label3.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label3.Visible = false;
                        }
                        this.label4.Visible = false;
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        break;
                    }
                    // PT2_mTz is PT2 plus a Ttot value from h on label3; a, b and h are the only
                    // arguments it reads.
                    case Uebertragungsfunktion.PT2_mTz:
                    {
                        if (valid)
                        {
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", a);
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        if (valid)
                        {
                            this.label2.Text = string.Format("T2 = {0:000e+0}s", b);
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }
                        // Ttot is shown only when h is nonzero, even with valid true. Here it is
                        // the last label, so hiding it leaves no gap.
                        if ((h != 0.0) && valid)
                        {
                            // Example: h = 0.0025 prints "Ttot = 250e-5s". A NaN h compares
                            // unequal to 0.0 and would be formatted and shown, while -0.0 equals
                            // 0.0 and hides the label just as 0.0 does.
                            this.label3.Text = string.Format("Ttot = {0:000e+0}s", h);
                            this.label3.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            // This branch also runs when valid is false, so a nonzero h does not
                            // keep Ttot visible for invalid input.
                            this.label3.Visible = false;
                        }
                        this.label4.Visible = false;
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        break;
                    }
                    // EMS_und_PT2 shows T1, T2 and Th from a, b and c on the first three labels,
                    // with no h test.
                    case Uebertragungsfunktion.EMS_und_PT2:
                    {
                        if (valid)
                        {
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", a);
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        if (valid)
                        {
                            this.label2.Text = string.Format("T2 = {0:000e+0}s", b);
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }
                        if (valid)
                        {
                            // c lands on label3 here but on label4 in EMS_und_PT2_mTz, so the same
                            // Th value moves one slot depending on whether the kind has a Ttot
                            // slot.
                            this.label3.Text = string.Format("Th = {0:000e+0}s", c);
                            this.label3.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label3.Visible = false;
                        }
                        this.label4.Visible = false;
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        break;
                    }
                    // Reads a, b, c and h, with Ttot placed between T2 and Th.
                    case Uebertragungsfunktion.EMS_und_PT2_mTz:
                    {
                        if (valid)
                        {
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", a);
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        if (valid)
                        {
                            this.label2.Text = string.Format("T2 = {0:000e+0}s", b);
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }
                        // Same zero rule for h, but Th stays on label4 when Ttot is hidden, so the
                        // third slot stays empty between T2 and Th.
                        if ((h != 0.0) && valid)
                        {
                            this.label3.Text = string.Format("Ttot = {0:000e+0}s", h);
                            this.label3.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label3.Visible = false;
                        }
                        if (valid)
                        {
                            // Unlike Ttot, Th depends only on valid, so with h = 0 and valid true
                            // the visible value labels are label1, label2 and label4.
                            this.label4.Text = string.Format("Th = {0:000e+0}s", c);
                            this.label4.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label4.Visible = false;
                        }
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        break;
                    }
                    // The ZMS kinds fill seven labels. g is printed as d without the seconds unit
                    // that every other value carries.
                    case Uebertragungsfunktion.ZMS_und_PT2:
                    {
                        // ZMS_und_PT2 reads a through g in argument order onto label1 through
                        // label7; h is not read.
                        if (valid)
                        {
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", a);
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        if (valid)
                        {
                            this.label2.Text = string.Format("T2 = {0:000e+0}s", b);
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }
                        if (valid)
                        {
                            this.label3.Text = string.Format("Th = {0:000e+0}s", c);
                            this.label3.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label3.Visible = false;
                        }
                        if (valid)
                        {
                            // Here the argument d feeds Tm, while the label text "d" further down
                            // comes from g.
                            this.label4.Text = string.Format("Tm = {0:000e+0}s", d);
                            this.label4.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label4.Visible = false;
                        }
                        if (valid)
                        {
                            this.label5.Text = string.Format("Tex = {0:000e+0}s", e);
                            this.label5.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label5.Visible = false;
                        }
                        if (valid)
                        {
                            this.label6.Text = string.Format("Tc = {0:000e+0}s", f);
                            this.label6.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label6.Visible = false;
                        }
                        if (valid)
                        {
                            this.label7.Text = string.Format("d = {0:000e+0}", g);
                            this.label7.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label7.Visible = false;
                        }
                        // label8 is not used by this kind and stays hidden.
                        this.label8.Visible = false;
                        break;
                    }
                    // Compared with ZMS_und_PT2, Ttot takes label3 and every later value moves
                    // down one label. This is the only kind that uses label8. A zero h again
                    // leaves label3 empty.
                    case Uebertragungsfunktion.ZMS_und_PT2_mTz:
                    {
                        // Reads all eight arguments, in label order a, b, h, c, d, e, f, g.
                        if (valid)
                        {
                            this.label1.Text = string.Format("T1 = {0:000e+0}s", a);
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }
                        if (valid)
                        {
                            this.label2.Text = string.Format("T2 = {0:000e+0}s", b);
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }
                        if ((h != 0.0) && valid)
                        {
                            this.label3.Text = string.Format("Ttot = {0:000e+0}s", h);
                            this.label3.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label3.Visible = false;
                        }
                        if (valid)
                        {
                            this.label4.Text = string.Format("Th = {0:000e+0}s", c);
                            this.label4.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label4.Visible = false;
                        }
                        if (valid)
                        {
                            this.label5.Text = string.Format("Tm = {0:000e+0}s", d);
                            this.label5.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label5.Visible = false;
                        }
                        if (valid)
                        {
                            this.label6.Text = string.Format("Tex = {0:000e+0}s", e);
                            this.label6.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label6.Visible = false;
                        }
                        if (valid)
                        {
                            this.label7.Text = string.Format("Tc = {0:000e+0}s", f);
                            this.label7.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label7.Visible = false;
                        }
                        if (valid)
                        {
                            // Example: g = 0.7 prints "d = 700e-3", with no unit suffix.
                            this.label8.Text = string.Format("d = {0:000e+0}", g);
                            this.label8.Visible = true;
                            this.lbNoValidValues.Visible = false;
                            // This break only skips the hide below; both paths leave the switch.
                            break;
                        }
                        // Reached only when valid is false, since the valid path breaks out above.
                        this.label8.Visible = false;
                        break;
                    }
                }
                // Runs after every case, including default, so an invalid result always ends with
                // lbNoValidValues visible.
                if (!valid)
                {
                    // This step only ever makes the notice visible and never hides it, so with
                    // valid true the hiding done inside the cases stands.
                    this.lbNoValidValues.Visible = true;
                }
            }
            else
            {
                // Only the not-found label changes here; value labels, lbNoValidValues, title and
                // size stay as the resources set them.
                this.lbPictureNotFoundFormel.Visible = true;
            }
        }

        /// <summary>
        /// Follows the standard disposing pattern: the container is released only on an explicit
        /// dispose, not from a finalizer, and base.Dispose always runs last to release the form and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check lets disposal go ahead when no components container was ever created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and uses ComponentResourceManager to apply size, location, text
        /// and similar properties from the form's resource file. In code it sets only the control
        /// names, the picture box's TabStop and the notice's red colour. SuspendLayout together
        /// with BeginInit and EndInit holds back layout until all properties are in place. Controls
        /// are added from label7 first to the picture box last; since earlier entries sit on top in
        /// the z-order, any label that overlaps the picture draws over it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormelForm));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.lbPictureNotFoundFormel = new Label();
            this.formelPictureBox1 = new PictureBox();
            this.lbNoValidValues = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            ((ISupportInitialize) this.formelPictureBox1).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.lbPictureNotFoundFormel, "lbPictureNotFoundFormel");
            this.lbPictureNotFoundFormel.Name = "lbPictureNotFoundFormel";
            resources.ApplyResources(this.formelPictureBox1, "formelPictureBox1");
            this.formelPictureBox1.Name = "formelPictureBox1";
            this.formelPictureBox1.TabStop = false;
            resources.ApplyResources(this.lbNoValidValues, "lbNoValidValues");
            this.lbNoValidValues.ForeColor = Color.Red;
            this.lbNoValidValues.Name = "lbNoValidValues";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.lbNoValidValues);
            base.Controls.Add(this.lbPictureNotFoundFormel);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.formelPictureBox1);
            base.Name = "FormelForm";
            ((ISupportInitialize) this.formelPictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
