using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Common
{
    /// <summary>
    /// Shows either one bitmap or one panel, chosen from the monitored parameter's value by the
    /// entries in AssociatedPanels. Entries are checked in the order they were added, and the first
    /// match wins.
    /// </summary>
    public class BitmapSwitch : UserControl
    {
        /// <summary>
        /// External ParameterMonitor responsible to get all the 'things' done
        /// </summary>
        private ParameterMonitorComponent _parameterMonitor;
        /// <summary>
        /// Internal ParameterMonitor; this is needed so that we do not 'destroy' the BitmapSwitch (ourself)
        /// </summary>
        private ParameterMonitorComponent _internalParameterMonitor;
        
        public BitmapSwitch()
        {
            InitializeComponent();
            // The list starts empty rather than null so SetAssociation can append at once. The
            // result handler still checks for null, because Associations exposes a public setter.
            _associatedPanels = new Associations();
            _associatedPanels.AssociationsToBeUsed = new List<Association>();
            // Owned by this control. Panels shown here are wired to it instead of to the external
            // monitor, and Dispose stops it.
            _internalParameterMonitor = new ParameterMonitorComponent();
        }

        /// <summary>
        /// The ParameterMonitorComponent that shall be used.
        /// </summary>
        public ParameterMonitorComponent ParameterMonitor
        {
            get { return _parameterMonitor; }
            set 
            { 
                _parameterMonitor = value;
                // Forwarded so the watched parameter is read through the same monitor.
                this.parameterValueComponent1.ParameterMonitor = value;
            }
        }

        public string ParameterId
        {
            get { return this.parameterValueComponent1.ParameterId; }
            set 
            { 
                this.parameterValueComponent1.ParameterId = value;
                // The stored monitor is handed over again after the id changes, so setting
                // ParameterId before or after ParameterMonitor ends in the same state.
                this.parameterValueComponent1.ParameterMonitor = _parameterMonitor;
            }
        }


        private Associations _associatedPanels;
        public Associations AssociatedPanels
        {
            get { return _associatedPanels; }
        }

        /// <summary>
        /// This method will set an association for the parameter read.
        /// </summary>
        /// <param name="source">This is a string whether bitmap (resource name of a png picture) or panel (qualified name of the UserControl as Typename/ControlName)
        /// depending on the association type</param>
        /// <param name="typeOfAssociation">Whether to apply the data in value as a bitmap or a panel to be shown</param>
        /// <param name="value">This is the value or bit mask the parameter result is compared with</param>
        /// <param name="kind">Whether to use the parameter result as value or as mask. In general a value is integer (it is a number)</param>
        public void SetAssociation(string source,AssociationType typeOfAssociation,Object value,AssociationKind kind)
        {
            Lanrovel.ParameterDialogs.Devicei900.Common.Association a = new Lanrovel.ParameterDialogs.Devicei900.Common.Association();
            a.Source = source;
            a.TypeOfAssociation = typeOfAssociation;
            a.AssociationToBeUsed = value;
            a.Kind =  kind;
            // Association is a struct, so the list keeps its own copy. A null value makes this the
            // fallback entry, used when no other entry matches; if several are added, the last one
            // wins.
            _associatedPanels.AssociationsToBeUsed.Add(a);
        }
        /// <summary>
        /// Set the bitmap to be shown in aggreementm with the parameter to be checked
        /// </summary>
        /// <param name="value">the fixed value to compare with</param>
        public void SetBitmapAssociation(string source,double value)
        {
            SetAssociation(source, AssociationType.EBitmap, value,AssociationKind.EFixedValue); 
        }
        /// <summary>
        /// Set the bitmap to be shown in aggreementm with the parameter to be checked
        /// </summary>
        /// <param name="value">the bit mask to check</param>
        public void SetBitmapAssociation(string source, UInt16 value)
        {
            // Only the UInt16 overloads create bit-mask entries. A plain integer literal binds to
            // the Int32 overload and becomes a fixed value, so a mask needs an explicit (ushort)
            // cast.
            SetAssociation(source, AssociationType.EBitmap, value,AssociationKind.EBitmask); 
        }

        /// <summary>
        /// Set the bitmap to be shown in aggreementm with the parameter to be checked
        /// </summary>
        /// <param name="value">the fixed value to compare with</param>

        public void SetBitmapAssociation(string source,Int32 value)
        {
            SetAssociation(source, AssociationType.EBitmap, value,AssociationKind.EFixedValue); 
        }

        /// <summary>
        /// Set the panel instead of a bitmap
        /// </summary>
        /// <param name="value">the fixed value to compare with</param>

        public void SetPanelAssociation(string source, double value)
        {
            SetAssociation(source, AssociationType.EPanel, value,AssociationKind.EFixedValue); 
        }

        /// <summary>
        /// Set the panel instead of a bitmap
        /// </summary>
        /// <param name="value">the bit mask to check</param>
        public void SetPanelAssociation(string source,UInt16 value)
        {
            SetAssociation(source, AssociationType.EPanel, value,AssociationKind.EBitmask); 
        }
        /// <summary>
        /// Set the panel instead of a bitmap
        /// </summary>
        /// <param name="value">the fixed value to compare with</param>
        public void SetPanelAssociation(string source,Int32 value)
        {
            SetAssociation(source, AssociationType.EPanel, value,AssociationKind.EFixedValue); 
        }

        /// <summary>
        /// Panels built by SetPanel, keyed by the exact "Type/Control" string, so each key
        /// instantiates its form once and the panel is reused on later switches.
        /// </summary>
        private System.Collections.Generic.Dictionary<String,Panel> _allCreatedPanels=new System.Collections.Generic.Dictionary<string, Panel>();

        /// <summary>
        /// This property will return the current bitmap and set one if needed
        /// </summary>
        private Bitmap _pic;
        /// <summary>
        /// Setting null removes every child control, a panel included. A non-null bitmap reuses the
        /// PictureBox at Controls[0] if there is one; otherwise the children are removed and a new
        /// PictureBox is added.
        /// </summary>
        public Bitmap CurrentPictureBox
        {
            get
            {
                return _pic;
            }
            set
            {
                _pic = value;
                // if no bitmap is given 
                if (_pic == null)
                {
                    // simply delete if there is an existing bitmap
                    this.Controls.Clear();
                }
                // there is a bitmap
                else
                {
                    // if there already is a control
                    if (this.Controls.Count > 0)
                    {
                        // use it and cast
                        PictureBox p = this.Controls[0] as PictureBox;
                        // it is acutally a picture box
                        if (p != null)
                        {
                            p.Image = _pic;
                            return;
                        }
                    }
                    {
                        // otherwise set one
                        this.Controls.Clear();
                        PictureBox p = new PictureBox();
                        // Stretched so any bitmap fills the control. The size is copied once here
                        // and does not follow later resizes.
                        p.SizeMode = PictureBoxSizeMode.StretchImage;
                        p.Image = _pic;
                        p.Size = this.Size;
                        p.Location=new Point(0,0);

                        this.Controls.Add(p);
                    }

                }
            }
        }

        public bool SetBitmapResource(string resourceName)
        {
            // A missing resource, or one that is not a Bitmap, gives null, which clears the
            // display. The return value reports whether a picture is shown.
            Bitmap map = Resource.ResourceManager.GetObject(resourceName) as Bitmap;
            CurrentPictureBox = map;
            return (map != null);
        }

        /// <summary>
        /// This propertye will return / set the current control to be shown
        /// </summary>
        public Panel CurrentPanel
        {
            get
            {
                // Returns null while the first child is a PictureBox rather than a panel.
                if (this.Controls.Count > 0)
                {
                    return this.Controls[0] as Panel;
                }
                else return null;
            }
            set
            {
                PictureBox oldPicture = this.Controls.Count > 0 ? this.Controls[0] as PictureBox : null;
                // Controls.Clear detaches the previous panel without disposing it, so cached
                // panels stay usable.
                this.Controls.Clear();
                if (oldPicture != null)
                {
                    oldPicture.Dispose();
                }
                if (value != null)
                {

                    // Wired before it is added. This reads ParameterMonitor.Device, so
                    // ParameterMonitor must be assigned before any panel is shown.
                    SetParameterMonitor(value);

                    this.Controls.Add(value);
                }

            }
        }

        /// <summary>
        /// Expects "TypeName/ControlName". Null or blank input clears the display and returns
        /// false. A string without exactly one '/', an unknown type or a type that is not a Form
        /// returns false and leaves the display as it was.
        /// </summary>
        public bool SetPanel(string formAndPanelName)
        {
            if (((formAndPanelName == null)) || (formAndPanelName.Trim().Length == 0))
            {
                CurrentPanel = null;
                if (formAndPanelName == null)
                {
                    return false;
                }
            }

            Panel p;

            // try to find this panel locally
            if (_allCreatedPanels.ContainsKey(formAndPanelName))
            {
                // yes it is, but do we need to switch?
                p = _allCreatedPanels[formAndPanelName];
                if (this.CurrentPanel != p)
                {
                    // yes we do
                    this.CurrentPanel = p;
                }
                // A cache hit skips the reflection path and reports success.
                return true;
            }

            // split the type and form name
            String[] t = formAndPanelName.Split('/');
            if (t.Length !=2)
            {
                return false;
            }

            // try to get a type with the name
            Type type = Type.GetType(t[0]);
            if (null == type)
            {
                return false;
            }

            // try to instantiate the type
            Form f = type.InvokeMember(String.Empty, BindingFlags.CreateInstance, null, null, null) as Form;
            
            // if this worked well
            if (null != f)
            {
                // find the panel with th the panel name
                foreach (Control c in f.Controls)
                {
                    // found it
                    if (c.Name == t[1] && c is Panel)
                    {
                        // set the location so that everythingh is in the right area
                        p = c as Panel;
                        // Adding the panel here moves it out of the instantiated form, which is
                        // never shown.
                        this.CurrentPanel = p;
                        p.Location=new Point(0,0);
                        p.Size = this.Size;
                        // Cached only after a successful find, so a failed lookup instantiates the
                        // form again on the next try.
                        _allCreatedPanels.Add(formAndPanelName, p);
                        return true;
                    }                    
                }                
            }
            return false;
        }

        private void SetParameterMonitor(Panel panel)
        {
            
            // The internal monitor is stopped while clients are re-pointed, then initialized for
            // the external monitor's device and restarted, so the panel's controls poll that same
            // device.
            _internalParameterMonitor.Stop(); 
            SetParameterMonitorIntoPanel(panel);
            _internalParameterMonitor.Initialize(this.ParameterMonitor.Device);
            _internalParameterMonitor.Start();

        }

        private void SetParameterMonitorIntoPanel(Panel panel)
        {
            // Recurses into nested panels only; children of other containers are not wired. A
            // nested BitmapSwitch receives the internal monitor through its ParameterMonitor
            // setter and wires its own children.
            foreach(Control c in panel.Controls)
            {
              IParameterMonitorClient pc = c as IParameterMonitorClient;
              if (pc != null)
              {
                pc.ParameterMonitor = _internalParameterMonitor;
              }
              Panel _p = c as Panel;
              if (_p != null)
              {
                this.SetParameterMonitorIntoPanel(_p);
              }
              BitmapSwitch s = c as BitmapSwitch;
              if (s != null)
              {
                s.ParameterMonitor = _internalParameterMonitor;
              }

            }
        }


        /// <summary>
        /// The parameter result has been notified somewhere. Hence it is time to look up the associated data to the result of the parameter
        /// </summary>
        private void parameterValueComponent1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // if we have any associated data
            if (_associatedPanels.AssociationsToBeUsed != null)
            {
                // Tracks the fallback entry, the one whose value is null. With no fallback, type
                // stays ENone, and a value that matches nothing leaves the display unchanged.
                String defaultErrorPanel = null;
                AssociationType type=AssociationType.ENone;
                bool useDefaultErrorPanel = true;
                // run through all association data
                for (short i = 0; i < _associatedPanels.AssociationsToBeUsed.Count; i++)
                {
                    // if we found an errorpanel, this is the default value to show
                    if (_associatedPanels.AssociationsToBeUsed[i].AssociationToBeUsed == null)
                    {
                        defaultErrorPanel = _associatedPanels.AssociationsToBeUsed[i].Source;
                        type = _associatedPanels.AssociationsToBeUsed[i].TypeOfAssociation;
                    }
                    else
                    {

                        // set the panel if this the association is done via a fixed value
                        if (_associatedPanels.AssociationsToBeUsed[i].Kind == AssociationKind.EFixedValue)
                        {
                            // object.Equals on boxed numbers also compares their types: a boxed
                            // Int32 5 does not equal a boxed double 5.0. An entry must therefore
                            // be added with the same numeric type the parameter value has.
                            if (e.ParameterResult.ParameterValue.Value.Equals(_associatedPanels.AssociationsToBeUsed[i].AssociationToBeUsed))
                            {
                                if (_associatedPanels.AssociationsToBeUsed[i].TypeOfAssociation == AssociationType.EBitmap)
                                {
                                    this.SetBitmapResource(_associatedPanels.AssociationsToBeUsed[i].Source);
                                }
                                if (_associatedPanels.AssociationsToBeUsed[i].TypeOfAssociation == AssociationType.EPanel)
                                {
                                    this.SetPanel(_associatedPanels.AssociationsToBeUsed[i].Source);
                                }
                                useDefaultErrorPanel = false;
                                break;
                            }
                        }
                        // set the panel if this the association is done via a bit mask
                        if (_associatedPanels.AssociationsToBeUsed[i].Kind == AssociationKind.EBitmask)
                        {
                            // check for the bit mask
                            if ((((Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) & (Convert.ToUInt32(_associatedPanels.AssociationsToBeUsed[i].AssociationToBeUsed)))) != 0))
                            {
                                if (_associatedPanels.AssociationsToBeUsed[i].TypeOfAssociation == AssociationType.EBitmap)
                                {
                                    this.SetBitmapResource(_associatedPanels.AssociationsToBeUsed[i].Source);
                                }
                                if (_associatedPanels.AssociationsToBeUsed[i].TypeOfAssociation == AssociationType.EPanel)
                                {
                                    this.SetPanel(_associatedPanels.AssociationsToBeUsed[i].Source);
                                }

                                useDefaultErrorPanel = false;
                                break;
                            }
                        }
                    }
                }
                if (useDefaultErrorPanel)
                {
                    if(type == AssociationType.EBitmap)
                    { 
                        this.SetBitmapResource(defaultErrorPanel);
                    }
                    if(type == AssociationType.EPanel)
                    { 
                        this.SetPanel(defaultErrorPanel);
                    }
                }
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // components is always created by InitializeComponent, so the internal monitor is
                // stopped whenever Dispose(true) runs.
                _internalParameterMonitor.Stop();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BitmapSwitch));
            this.parameterValueComponent1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(components);
            this.SuspendLayout();
            // 
            // parameterValueComponent1
            // 
            this.parameterValueComponent1.ParameterId = "";
            this.parameterValueComponent1.ParameterMonitor = null;
            this.parameterValueComponent1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent1_ParameterResultNotified);
            // 
            // BitmapSwitch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BitmapSwitch";
            this.ResumeLayout(false);
        }
        #endregion

        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent1;
        private IContainer components;
    }
}
