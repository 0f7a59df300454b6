/*
 * Backs the motor description editor window. Initialize unpacks a package into an LXD model and
 * loads the stored motor data into a tree of property groups. The OK command validates those
 * properties and writes them back. Saving runs in a fixed order: UpdateData fills the in-memory
 * LXD, then UpdateOrCreateLxd, UpdateOrCreateLdp and UpdateOrCreateLpk each write a temporary file
 * and merge it into the working file that the next step reads. The fields data, lxdMotor and
 * createNewPackage are shared across these steps and decide whether a fresh LXD is built or the
 * loaded one is patched. A user package id is mirrored by a compatibility entry on the motor, and
 * loading refuses any description whose compatibility entries are not all in the supported list.
 */
namespace Lanrovel.MotorDescriptionEditor.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Input;
    using System.Xml.Schema;
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.ManualDeviceControl.Gui.Common;
    using Lanrovel.MotorDescriptionEditor.Contract;
    using Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations;
    using Lanrovel.MotorDescriptionEditor.ViewModel.Validator;
    using Lanrovel.Model.PackageBuilder;
    using Lanrovel.Model.Packages;
    using Lanrovel.Services.PackageBuilder;
    using Lanrovel.Services.Packages;
    using DorsaVo;
    using DorsaVo.Common;
    using IPackage = Lanrovel.Model.PackageBuilder.IPackage;
    using IPackageManifest = Lanrovel.Model.Packages.IPackageManifest;
    using IPackageModule = Lanrovel.Model.PackageBuilder.IPackageModule;

    /// <summary>
    /// ViewModel for Main window of application
    /// </summary>
    internal class MotorDescriptionEditorViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Static, so each new instance replaces the tracer that every instance uses. The
        /// constructor assigns it before anything else runs, so the other methods can trace from
        /// the start.
        /// </summary>
        private static ITracing tracing;
        private ICommand cancelCommand;
        /// <summary>
        /// contentList and dialogType are written together by ValidateAllData and read together by
        /// OnOkCommandExcecute, which shows contentList in a dialog of type dialogType.
        /// </summary>
        private List<string> contentList;
        /// <summary>
        /// Holds the working, temporary and package files of the description being edited.
        /// Initialize sets it, and every save step and DataCleanup read it, so none of them may run
        /// before Initialize.
        /// </summary>
        private LxdData data;
        private DialogType dialogType;
        private bool isInfoVisible;
        /// <summary>
        /// The motor element that the save steps edit. UpdateData assigns it, either through
        /// CreateNewLxdModel or from the loaded LXD. The compatibility, identity and user package
        /// id code then works on this field.
        /// </summary>
        private LXDMotor lxdMotor;
        private Property manufacturer;
        private Property motorFamily;
        private Property motorName;
        private Property userPackageId;
        private ICommand oKCommand;
        /// <summary>
        /// Built once by InitializePropertyGroups. Properties with a partition id are matched
        /// against motor data set partitions of the same id, both when loading in Initialize and
        /// when saving in UpdateData.
        /// </summary>
        internal Package package;
        private bool userPackageIdSet;

        /// <summary>
        /// Starts true, so an editor initialized without a package file name always builds a fresh
        /// LXD on save. Initialize overwrites it only when a file name is given.
        /// </summary>
        private bool createNewPackage = true;
        private string descriptionVersion = string.Empty;
        private string fileCreation = string.Empty;
        private string lastModified = string.Empty;

        /// <summary>
        /// Name of the compatibility entry that a motor with a user package id carries. Paired with
        /// category Request, it is also the single entry that LxdCompatibilityEntryIsSupported
        /// accepts.
        /// </summary>
        private const string MotorsWithUserPackageIdInstallStrategySupported = "MotorsWithUserPackageIdInstallStrategySupported";
        private const string CompatibilityCategoryRequest = "Request";

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor to MotorDescriptionEditorViewModel
        /// </summary>
        public MotorDescriptionEditorViewModel()
        {
            // Every instance overwrites the shared static tracer here.
            tracing = SystemManager.GetTracing(this);

            // The property groups are built first. The four identity properties created below are
            // not part of that package; ValidateAllData checks them on their own and reports
            // problems with them as errors.
            InitializePropertyGroups();

            // MotorName
            this.motorName = new Property(string.Empty, "MotorName", "ProductName", param => true, null);
            // The limit of 25 matches the length to which Initialize truncates the product name,
            // family and vendor read from an existing LXD.
            this.motorName.AddValidator(new StringLengthValidator(0, 25));

            // MotorFamiliy
            this.motorFamily = new Property(string.Empty, "MotorFamily", "ProductFamily", param => true, null);
            this.motorFamily.AddValidator(new StringLengthValidator(0, 25));

            // Manufacturer
            this.manufacturer = new Property(string.Empty, "Manufacturer", "VendorName", param => true, null);
            this.manufacturer.AddValidator(new StringLengthValidator(0, 25));
            // Manufacturer is the only identity property that gets a second validator in addition
            // to its length limit.
            this.manufacturer.AddValidator(new ContentValidator("Lanrovel"));

            // User package id
            this.userPackageId = new Property(string.Empty, "UserPackageId", "UserPackageId", param => false, null);
            // The limit of 128 matches the truncation Initialize applies to a loaded user package
            // id. Unlike the three identity properties above, this one is given a condition that
            // is always false.
            this.userPackageId.AddValidator(new StringLengthValidator(0, 128));
        }
        #endregion

        #region Items

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    // Created lazily on first access and reused afterwards, so bindings see one
                    // command instance. Cancel can always run; it writes nothing and only raises
                    // the close event.
                    this.cancelCommand = new RelayCommand(this.OnCancelCommandExcecute, param => true);
                }

                return this.cancelCommand;
            }
        }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <value>The groups.</value>
        public List<PropertyGroup> Groups
        {
            // ToList builds a new list on every read, so a binding gets a snapshot of the groups
            // in package order rather than a live collection.
            get { return this.package.ToList(); }
        }

        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        /// <value>The manufacturer.</value>
        public Property Manufacturer
        {
            get
            {
                return this.manufacturer;
            }

            set
            {
                this.manufacturer = value;
                this.InvokePropertyChanged("Manufacturer");
            }
        }

        /// <summary>
        /// Gets or sets the motor family.
        /// </summary>
        /// <value>The motor family.</value>
        public Property MotorFamily
        {
            get
            {
                return this.motorFamily;
            }

            set
            {
                this.motorFamily = value;
                this.InvokePropertyChanged("MotorFamily");
            }
        }

        /// <summary>
        /// Gets or sets the name of the motor.
        /// </summary>
        /// <value>The name of the motor.</value>
        public Property MotorName
        {
            get
            {
                return this.motorName;
            }

            set
            {
                this.motorName = value;
                this.InvokePropertyChanged("MotorName");
            }
        }

        /// <summary>
        /// Gets or sets the user package id.
        /// </summary>
        /// <value>The user package id</value>
        public Property UserPackageId
        {
            get
            {
                return this.userPackageId;
            }

            set
            {
                this.userPackageId = value;
                this.InvokePropertyChanged("UserPackageId");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [user package id set].
        /// </summary>
        /// <value><c>true</c> if [user package id set]; otherwise, <c>false</c>.</value>
        public bool UserPackageIdSet
        {
            get
            {
                return this.userPackageIdSet;
            }

            set
            {
                this.userPackageIdSet = value;
                this.InvokePropertyChanged("UserPackageIdSet");
            }
        }

        /// <summary>
        /// Gets label of description version
        /// </summary>
        public string DescriptionVersion
        {
            get
            {
                return this.descriptionVersion;
            }

            private set
            {
                this.descriptionVersion = value;
                this.InvokePropertyChanged("DescriptionVersion");
            }
        }

        /// <summary>
        /// Gets label of description version
        /// </summary>
        public string DescriptionVersionLabel
        {
            get
            {
                return Properties.Resources.DescriptionVersion;
            }
        }

        /// <summary>
        /// Gets label of last modified
        /// </summary>
        public string LastModifiedLabel
        {
            get
            {
                return Properties.Resources.LastModified;
            }
        }

        /// <summary>
        /// Gets label of created at
        /// </summary>
        public string FileCreationLabel
        {
            get
            {
                return Properties.Resources.CreatedAt;
            }
        }

        /// <summary>
        /// Gets date of creation of pkg file
        /// </summary>
        public string FileCreation
        {
            get
            {
                return this.fileCreation;
            }

            private set
            {
                this.fileCreation = value;
                this.InvokePropertyChanged("FileCreation");
            }
        }

        /// <summary>
        /// Gets date of last modified of pkg file
        /// </summary>
        public string LastModified
        {
            get
            {
                return this.lastModified;
            }

            private set
            {
                this.lastModified = value;
                this.InvokePropertyChanged("LastModified");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the label showing label and value for description version, created at and last modified is visible
        /// </summary>
        public bool IsInfoVisible
        {
            get
            {
                return this.isInfoVisible;
            }

            private set
            {
                this.isInfoVisible = value;
                this.InvokePropertyChanged("IsInfoVisible");
            }
        }

        /// <summary>
        /// Gets the ok command.
        /// </summary>
        /// <value>The ok command.</value>
        public ICommand OKCommand
        {
            get
            {
                if (this.oKCommand == null)
                {
                    // The can-execute check always returns true. Validation therefore happens only
                    // inside OnOkCommandExcecute, after the user presses OK.
                    this.oKCommand = new RelayCommand(this.OnOkCommandExcecute, this.CanOkCommandExecute);
                }

                return this.oKCommand;
            }
        }

        /// <summary>
        /// Gets the ok label.
        /// </summary>
        /// <value>
        /// The ok label.
        /// </value>
        public string OK
        {
            get
            {
                return Properties.Resources.OK;
            }
        }

        /// <summary>
        /// Gets the cancel label.
        /// </summary>
        /// <value>
        /// The cancel label.
        /// </value>
        public string Cancel
        {
            get
            {
                return Properties.Resources.Cancel;
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string WindowTitle
        {
            get
            {
                return Properties.Resources.WindowTitle;
            }
        }

        /// <summary>
        /// Gets the saved package file path.
        /// </summary>
        /// <value>
        /// The saved package file path.
        /// </value>
        public string SavedPackageFilePath { get; private set; }

        /// <summary>
        /// Occurs when the main window shall be closed.
        /// </summary>
        public event EventHandler closeWindow;

        /// <summary>
        /// Gets the available user package ids from the existing motors that are currently in the Les.
        /// </summary>
        private List<string> CurrentlyExistingUserPackageIds
        {
            get
            {
                var result = new List<string>();

                // When no repository service is available, an empty list is returned, so
                // GetUserPackageIdsOfOtherMotors then reports no ids of other motors.
                IModuleRepositoryAccess modRepoAccess = SystemManager.GetService<IModuleRepositoryAccess>();
                if (modRepoAccess == null)
                {
                    return result;
                }

                // Only installed packages of the UserMotorDescription kind are examined. A
                // manifest without a UserPackageId property contributes nothing, and an id used by
                // several packages appears once per package.
                IEnumerable<IPackageManifest> motorPackages = modRepoAccess.GetInstalledPackages("UserMotorDescription");
                foreach (IPackageManifest motorPackage in motorPackages)
                {
                    if (motorPackage.Properties.Keys.Contains("UserPackageId"))
                    {
                        result.Add(motorPackage.Properties["UserPackageId"]);
                    }
                }

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Instantiates the complete property container.
        /// </summary>
        private void InitializePropertyGroups()
        {
            // The package must exist before any group is requested. Each group is then fetched by
            // a fixed key and filled in display order.
            this.package = new Package();

            PropertyGroup commonData = this.package.GetPropertyGroup("PropertyGroup_CommonData");

            // Each StringPropertyType pairs a display text from SelectionListValues with a value
            // from SelectionListLXDValues. The dependency conditions, UpdateData and
            // GenrateProductInfoText compare ActualValue against SelectionListLXDValues, so the
            // second argument is the value those checks see.
            var motorTypes = new List<StringPropertyType>()
            {
                new StringPropertyType(Properties.SelectionListValues.CommonData_MotorType1, Properties.SelectionListLXDValues.Default.CommonData_MotorType1),
                new StringPropertyType(Properties.SelectionListValues.CommonData_MotorType2, Properties.SelectionListLXDValues.Default.CommonData_MotorType2),
                new StringPropertyType(Properties.SelectionListValues.CommonData_MotorType3, Properties.SelectionListLXDValues.Default.CommonData_MotorType3)
            };

            // Kept in a local because the equivalent-circuit and Lh saturation properties below
            // receive it as their dependency. Its first entry serves as both the initial value and
            // the initial selection.
            var motorType = new SelectionProperty("Zusätzliche Motordaten", "MotorType", "Motor Type", param => true, motorTypes[0].ActualValue)
            {
                SelectionList = motorTypes,
                SelectedPropertyValue = motorTypes[0]
            };

            commonData.Add(motorType);

            // A null final argument gives the property no dependency. Accordingly, every condition
            // in this block is a constant rather than a check on another property.
            commonData.Add(new DecimalProperty("Allgemeine Daten", "RatedPower", "PN", param => true, null));
            commonData.Add(new DecimalProperty("Allgemeine Daten", "RatedSpeed", "nN", param => true, null));
            commonData.Add(new DecimalProperty("Allgemeine Daten", "RatedCurrent", "IN", param => true, null));
            commonData.Add(new DecimalProperty("Allgemeine Daten", "RatedFrequency", "fN", param => true, null));
            commonData.Add(new DecimalProperty("Allgemeine Daten", "RatedVoltage", "UN", param => true, null));
            commonData.Add(new DecimalProperty("Allgemeine Daten", "RatedCosinePhi", "cos phi", param => true, null));
            commonData.Add(new DecimalProperty("Zusätzliche Motordaten", "RatedTorque", "MN", param => true, null));
            // MomentOfInertia is the only property of this group whose condition is constantly
            // false; all the others here use true.
            commonData.Add(new DecimalProperty("Allgemeine Daten", "MomentOfInertia", "J", param => false, null));
            commonData.Add(new DecimalProperty("Allgemeine Daten", "UltimateMotorCurrent", "Imax", param => true, null));
            commonData.Add(new DecimalProperty("Allgemeine Daten", "UltimateMotorSpeed", "nmax", param => true, null));

            var insulationClasses = new List<StringPropertyType>()
            {
                new StringPropertyType(Properties.SelectionListValues.CommonData_InsulationClass1,Properties.SelectionListLXDValues.Default.CommonData_InsulationClass1),
                new StringPropertyType(Properties.SelectionListValues.CommonData_InsulationClass2,Properties.SelectionListLXDValues.Default.CommonData_InsulationClass2),
                new StringPropertyType(Properties.SelectionListValues.CommonData_InsulationClass3,Properties.SelectionListLXDValues.Default.CommonData_InsulationClass3),
                new StringPropertyType(Properties.SelectionListValues.CommonData_InsulationClass4,Properties.SelectionListLXDValues.Default.CommonData_InsulationClass4),
                new StringPropertyType(Properties.SelectionListValues.CommonData_InsulationClass5,Properties.SelectionListLXDValues.Default.CommonData_InsulationClass5),
                new StringPropertyType(Properties.SelectionListValues.CommonData_InsulationClass6,Properties.SelectionListLXDValues.Default.CommonData_InsulationClass6),
                new StringPropertyType(Properties.SelectionListValues.CommonData_InsulationClass7,Properties.SelectionListLXDValues.Default.CommonData_InsulationClass7),
            };

            // The insulation class follows the motor type pattern, with the first list entry as
            // its default value and selection.
            commonData.Add(new SelectionProperty("Zusätzliche Motordaten", "InsulationClass", "Iso.Cl.", param => true, insulationClasses[0].ActualValue)
            {
                SelectionList = insulationClasses,
                SelectedPropertyValue = insulationClasses[0]
            });

            PropertyGroup eqCircuit = this.package.GetPropertyGroup("PropertyGroup_EquivalentCircuit");

            var circuitMotorTypes = new List<StringPropertyType>()
            {
                new StringPropertyType(Properties.SelectionListValues.EquivalentCircuit_Circuit1, Properties.SelectionListLXDValues.Default.EquivalentCircuit_Circuit1),
                new StringPropertyType(Properties.SelectionListValues.EquivalentCircuit_Circuit2, Properties.SelectionListLXDValues.Default.EquivalentCircuit_Circuit2)
            };

            // Circuit is the second selection that GenrateProductInfoText reads by name. Its first
            // entry is the default, so a new description starts with that suffix.
            eqCircuit.Add(new SelectionProperty("Allgemeine Daten", "Circuit", "Schaltung", param => true, circuitMotorTypes[0].ActualValue)
            {
                SelectionList = circuitMotorTypes,
                SelectedPropertyValue = circuitMotorTypes[0]
            });
            eqCircuit.Add(new DecimalProperty("Einsträngiges Ersatzschaltbild", "StatorResistance", "Rs (Strang)", param => true, null));
            eqCircuit.Add(new DecimalProperty("Einsträngiges Ersatzschaltbild", "StatorLeakageInductance", "L1s", param => true, null));
            // The condition casts the dependency to SelectionProperty and is true only while the
            // motor type holds the second or third LXD value. For example, with the first motor
            // type selected, Lh, R2' and IµN evaluate false while EmfConstant below evaluates
            // true.
            eqCircuit.Add(new DecimalProperty(
                "Einsträngiges Ersatzschaltbild",
                "MutualInductance",
                "Lh",
                param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2
                        || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3,
                motorType));

            eqCircuit.Add(new DecimalProperty(
                "Einsträngiges Ersatzschaltbild",
                "RotorResistance",
                "R2' (Strang)",
                param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2
                        || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3,
                motorType));
            eqCircuit.Add(new DecimalProperty(
                "Einsträngiges Ersatzschaltbild",
                "MagnetisingCurrent",
                "IµN (Strang)",
                param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2
                        || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3,
                motorType));
            // EmfConstant uses the opposite condition: it is true only for the first motor type,
            // the one for which the three properties above are false.
            eqCircuit.Add(new DecimalProperty(
                "Zusätzliche Motordaten",
                "EmfConstant",
                "KELL,20°C",
                param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType1,
                motorType));
            // Ld and Lq are unconditional entries whose condition is constantly false and which
            // have no dependency.
            eqCircuit.Add(new DecimalProperty("Einsträngiges Ersatzschaltbild", "LdAbsolut", "Ld (absolut)", param => false, null));
            eqCircuit.Add(new DecimalProperty("Einsträngiges Ersatzschaltbild", "LqAbsolut", "Lq (absolut)", param => false, null));

            PropertyGroup saturationLss = this.package.GetPropertyGroup("PropertyGroup_Saturation_Lss");
            // All 17 Lss points start at "100" and have a constant true condition. Because they
            // have values, a new description writes every one of them in UpdateData even if the
            // user never touches them.
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss1", "L1/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss2", "L2/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss3", "L3/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss4", "L4/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss5", "L5/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss6", "L6/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss7", "L7/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss8", "L8/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss9", "L9/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss10", "L10/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss11", "L11/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss12", "L12/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss13", "L13/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss14", "L14/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss15", "L15/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss16", "L16/Ln", param => true, 100.ToString(), null));
            saturationLss.Add(new DecimalProperty("Lss-Sättigungskennlinie", "Saturation_Lss17", "L17/Ln", param => true, 100.ToString(), null));

            PropertyGroup saturationLh = this.package.GetPropertyGroup("PropertyGroup_Saturation_Lh");
            // The 17 Lh points also start at "100", but they share the equivalent-circuit
            // condition on motorType, which is true only for the second and third motor type.
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh1", "L1/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh2", "L2/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh3", "L3/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh4", "L4/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh5", "L5/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh6", "L6/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh7", "L7/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh8", "L8/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh9", "L9/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh10", "L10/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh11", "L11/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh12", "L12/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh13", "L13/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh14", "L14/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh15", "L15/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh16", "L16/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));
            saturationLh.Add(new DecimalProperty("Lh-Sättigungskennlinie", "Saturation_Lh17", "L17/Ln", param => ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType2 || ((SelectionProperty)param.Dependency).SelectedPropertyValue.ActualValue == Properties.SelectionListLXDValues.Default.CommonData_MotorType3, 100.ToString(), motorType));

            PropertyGroup motorUtilization = this.package.GetPropertyGroup("PropertyGroup_MotorUtilization");
            // The defaults are formatted with the current culture, so in a culture with a decimal
            // comma 0.1 becomes "0,1". UpdateData later parses values with
            // CultureSettings.RegionalSettings before writing them in invariant form.
            motorUtilization.Add(new DecimalProperty("Thermischer Motorschutz, I2t", "I2t_InfluenceOfWinding", "Q1e/Qe", param => true, 0.ToString(), null));
            motorUtilization.Add(new DecimalProperty("Thermischer Motorschutz, I2t", "I2t_ThermalTimeConstantWinding", "t1", param => true, 0.1.ToString(), null));
            motorUtilization.Add(new DecimalProperty("Thermischer Motorschutz, I2t", "I2t_ThermalTimeConstantLaminations", "t2", param => true, 5d.ToString(), null));
            // A header row: a plain Property flagged IsHeader with an empty display name. It
            // separates the three I2t constants from the four x/y pairs that follow.
            motorUtilization.Add(new Property(string.Empty, "I2t_Characteristic_Headline", string.Empty, param => false, null) { IsHeader = true });
            // The S1 characteristic is stored as four (x, y) pairs, each with a condition that is
            // constantly false.
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_x1", "n1/nn", param => false, null));
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_y1", "I1/In", param => false, null));
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_x2", "n2/nn", param => false, null));
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_y2", "I2/In", param => false, null));
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_x3", "n3/nn", param => false, null));
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_y3", "I3/In", param => false, null));
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_x4", "n4/nn", param => false, null));
            motorUtilization.Add(new DecimalProperty("S1-Kennlinie", "I2t_y4", "I4/In", param => false, null));

            PropertyGroup motorTemperatureMonitoring = this.package.GetPropertyGroup("PropertyGroup_MotorTemperatureMonitoring");
            var temperaturSensorTypes = new List<StringPropertyType>()
            {
                new StringPropertyType(Properties.SelectionListValues.MotorTemperatureMonitoring_TemperatureSensorType1, Properties.SelectionListLXDValues.Default.MotorTemperatureMonitoring_TemperatureSensorType1),
                new StringPropertyType(Properties.SelectionListValues.MotorTemperatureMonitoring_TemperatureSensorType2, Properties.SelectionListLXDValues.Default.MotorTemperatureMonitoring_TemperatureSensorType2),
                new StringPropertyType(Properties.SelectionListValues.MotorTemperatureMonitoring_TemperatureSensorType3, Properties.SelectionListLXDValues.Default.MotorTemperatureMonitoring_TemperatureSensorType3),
                new StringPropertyType(Properties.SelectionListValues.MotorTemperatureMonitoring_TemperatureSensorType4, Properties.SelectionListLXDValues.Default.MotorTemperatureMonitoring_TemperatureSensorType4),
                new StringPropertyType(Properties.SelectionListValues.MotorTemperatureMonitoring_TemperatureSensorType5, Properties.SelectionListLXDValues.Default.MotorTemperatureMonitoring_TemperatureSensorType5)
            };

            // The default is the fifth entry, at index 4. UpdateData skips creating a temperature
            // partition while this value is selected, so a new description gets that partition
            // only after another sensor type is chosen.
            motorTemperatureMonitoring.Add(new SelectionProperty("Temperatursensor", "TemperatureSensorType", "Sensor", param => false, temperaturSensorTypes[4].ActualValue)
            {
                SelectionList = temperaturSensorTypes,
                SelectedPropertyValue = temperaturSensorTypes[4] 
            });

            PropertyGroup behaviourOfMagnets = this.package.GetPropertyGroup("PropertyGroup_BehaviorOfMagnets");
            behaviourOfMagnets.Add(new DecimalProperty("Zusätzliche Motordaten", "Magnets_TemperatureCoefficient", "TCBr", param => false, null));
            // A second header row, placed between the magnet temperature coefficient and the four
            // x/y pairs of the current characteristic.
            behaviourOfMagnets.Add(new Property(string.Empty, "MagnetCurrentCharacteristic_Headline", string.Empty, param => false, null) { IsHeader = true });
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_x1", "I1/I0", param => false, null));
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_y1", "kT1/kT0", param => false, null));
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_x2", "I2/I0", param => false, null));
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_y2", "kT2/kT0", param => false, null));
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_x3", "I3/I0", param => false, null));
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_y3", "kT3/kT0", param => false, null));
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_x4", "I4/I0", param => false, null));
            behaviourOfMagnets.Add(new DecimalProperty("Stromabhängigkeit Kt-Faktor", "MagnetCurrentCharacteristic_y4", "kT4/kT0", param => false, null));
        }

        /// <summary>
        /// Called when [cancel command excecute], closes the main window.
        /// </summary>
        /// <param name="arg">The argument.</param>
        private void OnCancelCommandExcecute(object arg)
        {
            // Nothing is written; the only effect is raising closeWindow.
            this.CloseWindow();
        }

        /// <summary>
        /// Called when [ok command excecute], saves the data and closes the main window.
        /// </summary>
        /// <param name="arg">The argument.</param>
        private void OnOkCommandExcecute(object arg)
        {
            tracing.EnterMethod();
            // A failed validation does not always stop the save. Errors block it, while warnings
            // (mandatory group values left empty) open a dialog the user can confirm to save
            // anyway.
            if (!this.Validate())
            {
                // The dialog lists contentList under dialogType, both set by the Validate call
                // just above.
                MDEDialogResult result = ((IDialogService)new DialogService()).ShowDialog(this.dialogType, this.contentList);

                if (this.dialogType == DialogType.Error)
                {
                    tracing.Debug("Invalid data");

                    tracing.LeaveMethod();
                    return;
                }

                // For a warning, only an explicit Cancel stops. Any other result falls through to
                // saving the incomplete description, which UpdateData then marks InComplete.
                if (result == MDEDialogResult.Cancel)
                {
                    tracing.Debug("Invalid data");

                    tracing.LeaveMethod();
                    return;
                }
            }

            try
            {
                // The four steps depend on one another's output. UpdateOrCreateLxd writes the
                // model UpdateData filled, UpdateOrCreateLdp packs the WorkingLxdFile that step
                // set, and UpdateOrCreateLpk builds from the WorkingLdpFile set before it.
                // Reordering them would read files not yet written.
                this.UpdateData(this.data);
                this.UpdateOrCreateLxd(this.data);
                this.UpdateOrCreateLdp(this.data);

                // True when a new package file was written or the comparison changed the existing
                // one. SavedPackageFilePath then holds that file's full path, and it is null when
                // nothing changed.
                if (this.UpdateOrCreateLpk(this.data))
                {
                    this.SavedPackageFilePath = this.data.LpkFile.FullName;
                    tracing.Info("Package created");
                }
                else
                {
                    this.SavedPackageFilePath = null;
                    tracing.Info("Package unchanged");
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                // The exception is rethrown after tracing. The finally block below still closes
                // the window first, and LeaveMethod is not traced on this path.
                throw;
            }
            finally
            {
                // Runs on both success and failure, so the window closes after any save attempt.
                // Only the two validation exits above leave it open.
                this.CloseWindow();
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Saves the data of the to package. Either updates an existing package, or creates a new package.
        /// </summary>
        /// <param name="lxdPackage">The path to the lxd file.</param>
        private void UpdateData(LxdData lxdPackage)
        {
            // in this case create new package
            if (this.data.Lxd == null || this.createNewPackage)
            {
                // create new LXD package
                lxdPackage.Lxd = this.CreateNewLxdModel();
            }
            else
            {
                // Motor samanager doesn't work properly without motor identity
                this.lxdMotor = lxdPackage.Lxd.Motor;
                // The condition above reads this.data while the branches use lxdPackage.
                // OnOkCommandExcecute passes this.data, so both name the same object.
                // this.lxdMotor must be assigned before this call, because UpdateLxdMotorIdentity
                // reads the field.
                this.UpdateLxdMotorIdentity(this.lxdMotor);
            }

            // Add the user package id to the motor
            LXDProperty userPackageIdProperty = this.lxdMotor.GetProperty("UserPackageId");
            // An empty or null id takes the else branch and deletes any stored property. A
            // non-empty id creates the property when it is absent and always overwrites its value.
            if (!string.IsNullOrEmpty(this.UserPackageId.Value))
            {
                if (userPackageIdProperty == null)
                {
                    userPackageIdProperty = this.lxdMotor.CreateChild<LXDProperty>();
                    userPackageIdProperty.Name = "UserPackageId";
                }

                userPackageIdProperty.Value = this.UserPackageId.Value;

                // Set the position of the user package id to the second child after the motor identity, so that the mdemanager is able to understand the user package id
                int indexForUserPackageId = this.lxdMotor.IndexOfChild(this.lxdMotor.MotorIdentity) + 1;
                // For example, if MotorIdentity sits at child index 2, IndexOfChild returns 2 and
                // the property is moved to index 3, directly behind the identity.
                this.lxdMotor.SetIndexOfChild(userPackageIdProperty, indexForUserPackageId);
            }
            else
            {
                if (userPackageIdProperty != null)
                {
                    // A cleared id drops the property, so the id a description was loaded with is
                    // not written again.
                    this.lxdMotor.RemoveChild(userPackageIdProperty);
                }
            }

            // Add or delete the install strategy based on the situation
            this.UpdateCompatibilityEntries();

            // A property takes part if it has a partition id and is either dirty or, in a new
            // description, has a value. For example, when editing, an untouched RatedPower is
            // skipped and its stored item stays as loaded. A property that is not a ViewModelBase
            // counts only through the create-mode value test. Grouping lets each partition be
            // looked up once.
            foreach (var partitionData in this.package.PropertyGroups.SelectMany(pg => pg.Properties).Where(p => !string.IsNullOrEmpty(p.PartitionId) && (((p as ViewModelBase)?.IsDirty == true) || (p.Value != null && this.createNewPackage == true))).GroupBy(x => x.PartitionId))
            {
                if (!lxdPackage.Lxd.Motor.MotorDataSet.HasPartition(partitionData.Key))
                {
                    // This check runs only when the partition does not exist yet, so an existing
                    // temperature partition is still updated whatever sensor type is selected.
                    var temperaturSensorType = partitionData.SingleOrDefault(p => p.Name == "TemperatureSensorType");

                    if (temperaturSensorType != null
                        && temperaturSensorType.Value?.ToString() == Properties.SelectionListLXDValues.Default.MotorTemperatureMonitoring_TemperatureSensorType5)
                    {
                        // For example, in a new description with the sensor left at its default,
                        // no partition is created and none of that group's values are written.
                        continue;
                    }

                    lxdPackage.Lxd.Motor.MotorDataSet.CreatePartition(partitionData.Key);
                }

                LXDMDSPartition partition = lxdPackage.Lxd.Motor.MotorDataSet.GetPartition(partitionData.Key);
                foreach (var cdata in partitionData)
                {
                    LXDMotorDataItem item = partition.GetItem(cdata.LxdName);
                    if (cdata.Value != null)
                    {
                        string valueString = string.Empty;
                        if (cdata is DecimalProperty)
                        {
                            // For example, "1,5" under regional settings with a decimal comma
                            // becomes 1.5 and is written as "1.5". Only a sign and a decimal point
                            // are allowed, so a group separator or exponent throws
                            // FormatException. That exception is traced in OnOkCommandExcecute and
                            // ends the save with the window closed.
                            valueString = decimal.Parse(cdata.Value.ToString(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureSettings.RegionalSettings).ToString(CultureSettings.InvariantSettings);
                        }
                        else
                        {
                            // Other property kinds are written as their value's ToString result
                            // without culture conversion.
                            valueString = cdata.Value.ToString();
                        }

                        // A missing item is created with the property's unit. An existing item
                        // only has its value replaced.
                        if (item == null)
                        {
                            partition.CreateMotorDataItem(cdata.LxdName, valueString, cdata.Unit);
                        }
                        else
                        {
                            item.Value = valueString;
                        }
                    }
                    else
                    {
                        // A cleared value removes its item only when an existing description is
                        // being updated; a new description simply never gets the item. Once all
                        // values of the partition are applied, a partition left without items is
                        // removed, so no empty partition is left behind.
                        if (!this.createNewPackage)
                        {
                            partition.RemoveItem(cdata.LxdName);
                        }
                    }
                }

                if (!this.createNewPackage && partition.Items.Count == 0)
                {
                    lxdPackage.Lxd.Motor.MotorDataSet.RemovePartition(partitionData.Key);
                }
            }

            // Sorting runs after every partition has been created or removed, so the written order
            // does not depend on the order in which the loop visited the partition ids.
            SelleVik.Mdxf.Mdxf2MotorLxdConverter.SortMotorDataSetPartitions(this.lxdMotor);

            // to remove attribute(s) in case of updating an incompleted lxd
            if (this.lxdMotor.HasAttribute("InComplete"))
            {
                // The flag is cleared before it is recomputed, so a description that is now
                // complete loses a mark left by an earlier save.
                this.lxdMotor.RemoveAttribute("InComplete");
            }

            // Check If its an imcompleted lxd
            if (this.package.PropertyGroups.SelectMany(prop => prop.Properties).Any(p => p.IsMandatory && p.Value == null))
            {
                // Only properties of the package groups count here. A mandatory group property
                // without a value marks the whole motor incomplete, while the identity properties
                // play no part.
                this.lxdMotor.InComplete = true;
            }

            // A new modification entry is added on every save, stamped with local time, the editor
            // assembly version and the machine name. DescriptionInformation must already exist;
            // for new models, CreateLxdDescription provides it.
            LXDModification modification = lxdPackage.Lxd.DescriptionInformation.CreateChild<LXDModification>();
            modification.TypedDateTime = DateTime.Now;
            modification.Text = string.Format(Properties.Resources.SavedWithMotorDescEditor, this.GetType().Assembly.GetName().Version, Environment.MachineName);
        }

        /// \copydoc MVVMBase.ViewModelBase.Validate()
        public override bool Validate(bool notifyError = false)
        {
            try
            {
                // ValidateAllData replaces contentList, so the count reflects only this run. Any
                // exception raised while validating makes the result false.
                this.ValidateAllData();

                if (this.contentList.Count == 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                // When an exception is caught, dialogType has already been reset to Error, so
                // OnOkCommandExcecute takes its error exit and saves nothing.
                return false;
            }
        }

        /// <summary>
        /// Validate name, family and manufacturer also the groups after update command executed
        /// </summary>
        private void ValidateAllData()
        {
            // Both fields are reset at the start. When nothing is found, dialogType stays Error
            // over an empty list, and Validate then returns true without a dialog.
            this.contentList = new List<string>();
            this.dialogType = DialogType.Error;
            List<string> errors = new List<string>();

            // MotorName
            if (this.MotorName.IsMandatory && this.MotorName.Value == null)
            {
                // Each identity property yields at most one message. A null value on a mandatory
                // property is reported as missing; otherwise a non-empty ErrorString is reported.
                // Both kinds count as errors.
                errors.Add(string.Format("\"{0}\" {1}", this.MotorName.DisplayName, Properties.Resources.missing));
            }
            else if (!string.IsNullOrEmpty(this.MotorName.ErrorString))
            {
                errors.Add(string.Format("\"{0}\"", this.MotorName.ErrorString));
            }

            // Family
            if (this.MotorFamily.IsMandatory && this.motorFamily.Value == null)
            {
                errors.Add(string.Format("\"{0}\" {1}", this.MotorFamily.DisplayName, Properties.Resources.missing));
            }
            else if (!string.IsNullOrEmpty(this.MotorFamily.ErrorString))
            {
                errors.Add(string.Format("\"{0}\"", this.MotorFamily.ErrorString));
            }

            // Manufacturer
            if (this.Manufacturer.IsMandatory && this.Manufacturer.Value == null)
            {
                errors.Add(string.Format("\"{0}\" {1}", this.Manufacturer.DisplayName, Properties.Resources.missing));
            }
            else if (!string.IsNullOrEmpty(this.Manufacturer.ErrorString))
            {
                errors.Add(string.Format("\"{0}\"", this.Manufacturer.ErrorString));
            }

            foreach (var group in this.package.PropertyGroups)
            {
                // Each group is validated before the scans below read ErrorString and Value from
                // the group properties.
                group.Validate();
            }

            // collect error messages
            foreach (var prop in this.package.PropertyGroups.SelectMany(p => p.Properties).Where(pr => !string.IsNullOrEmpty(pr.ErrorString)))
            {
                // The group name is used as a prefix when one exists. For example, group "X" and
                // message "m" give "\"X / m\"", and a property without a group gives "\"m\"".
                string groupName = prop.Group != null ? prop.Group.DisplayName + " / " : string.Empty;
                errors.Add(string.Format("\"{0}{1}\"", groupName, prop.ErrorString));
            }

            // collect missing mandatory properties
            List<string> warnings = new List<string>();
            // Missing mandatory values in the groups become warnings, which the user may confirm.
            // Missing identity values above are errors instead.
            foreach (var prop in this.package.PropertyGroups.SelectMany(p => p.Properties).Where(pr => pr.IsMandatory && pr.Value == null))
            {
                string groupName = prop.Group != null ? prop.Group.DisplayName + " / " : string.Empty;
                warnings.Add(string.Format("\"{0}{1}\" {2}", groupName, prop.DisplayName, Properties.Resources.missing));
            }

            // Errors win over warnings. For example, one error and three warnings produce an error
            // dialog with just the single error, and the warnings are discarded.
            if (errors.Count > 0)
            {
                this.dialogType = DialogType.Error;
                this.contentList = errors;
            }
            else if (warnings.Count > 0)
            {
                this.dialogType = DialogType.Warning;
                this.contentList = warnings;
            }
        }

        /// <summary>
        /// Updates or patches an ldp file with the specified lxd.
        /// </summary>
        /// <param name="lxdPackage">The lxd package(pkg) containing the working and temporary directory and files.</param>
        private void UpdateOrCreateLdp(LxdData lxdPackage)
        {
            // create new LDP file in temporary path
            LanrovelDocumentPackage.LDP ldp = new LanrovelDocumentPackage.LDP();
            // The temporary LDP is rebuilt on every save around WorkingLxdFile, which
            // UpdateOrCreateLxd has just set, so this step must run after it.
            lxdPackage.TempLdpFile = new FileInfo(Path.Combine(lxdPackage.TempDirectory.FullName, lxdPackage.LdpFileName));
            ldp.Create(lxdPackage.TempLdpFile.FullName, "LDP/Motor");
            ldp.AddMainDocumentFile(lxdPackage.WorkingLxdFile.FullName);
            ldp.Close();

            // With no working LDP yet (for example, a description not loaded from a package), the
            // temporary file is copied in and overwrites any file already at that path. Otherwise
            // the temporary LDP is compared against the working one and merged into it.
            if (lxdPackage.WorkingLdpFile == null)
            {
                // copy file from temporary path to working path
                lxdPackage.WorkingLdpFile = new FileInfo(Path.Combine(lxdPackage.WorkingDirectory.FullName, lxdPackage.LdpFileName));
                lxdPackage.TempLdpFile.CopyTo(lxdPackage.WorkingLdpFile.FullName, true);
            }
            else
            {
                // compare and update working ldp file
                LanrovelDocumentPackage.LDPServiceProvider.CompareAndUpdateLdp(lxdPackage.TempLdpFile, lxdPackage.WorkingLdpFile, lxdPackage.WorkingDirectory);
            }
        }

        /// <summary>
        /// Updates or patches an .pkg file with the specified ldp.
        /// </summary>
        /// <param name="lxdPackage">The lxd package(pkg) containing the working and temporary directory and files.</param>
        /// <returns>True, if pgk file was updated.</returns>
        private bool UpdateOrCreateLpk(LxdData lxdPackage)
        {
            // The temporary package goes to the temp directory. The build strategy is chosen from
            // the working LDP, so UpdateOrCreateLdp must have set that file first.
            lxdPackage.TempLpkFile = new FileInfo(Path.Combine(lxdPackage.TempDirectory.FullName, lxdPackage.LpkFileName));
            IBuildupPackageStrategy strategy = Les.PackageBuilder.GetStrategy(lxdPackage.WorkingLdpFile);

            // Create a new package
            if (strategy == null)
            {
                // Without a strategy no package can be built. The exception reaches
                // OnOkCommandExcecute, which traces it, closes the window and rethrows.
                throw new Exception(Properties.Resources.ErrWhileCreatingPackageMissingStrategy);
            }

            IResult<IPackage> create = Les.PackageBuilder.CreatePackage(lxdPackage.WorkingLdpFile, strategy);

            if (create.HasError)
            {
                // The error object is formatted into the resource text with the invariant culture.
                throw new Exception(string.Format(CultureInfo.InvariantCulture, Properties.Resources.ErrWhileCreatingPackage, create.ErrorObject));
            }

            // This local shadows the package field that holds the property groups; it refers only
            // to the built package.
            IPackage package = create.ResultObject;
            Les.PackageBuilder.Save(package, lxdPackage.TempLpkFile);

            // When there is no package file yet, or it no longer exists, the temporary package is
            // copied into LpkDirectory and the method reports a change.
            if (lxdPackage.LpkFile == null || !lxdPackage.LpkFile.Exists)
            {
                lxdPackage.LpkFile = new FileInfo(Path.Combine(lxdPackage.LpkDirectory.FullName, lxdPackage.LpkFileName));
                lxdPackage.TempLpkFile.CopyTo(lxdPackage.LpkFile.FullName, true);
                return true;
            }
            else
            {
                // Otherwise the existing package is compared with the temporary one.
                // PackageUpdated decides whether OnOkCommandExcecute records a saved path or null.
                return Les.PackageBuilder.CompareAndUpdate(lxdPackage.TempLpkFile, lxdPackage.LpkFile).PackageUpdated;
            }
        }

        /// <summary>
        /// Writes the lxd of <paramref name="lxdPackage"/> to a temporary lxd file. Afterwards a comparison of the newly
        /// written lxd (temporary lxd) and the working lxd file is made and the working lxd file is updated or patched.
        /// </summary>
        /// <param name="lxdPackage">The lxd package(pkg) containing the working and temporary directory and files.</param>
        private void UpdateOrCreateLxd(LxdData lxdPackage)
        {
            // write temp lxd
            lxdPackage.TempLxdFile = new FileInfo(Path.Combine(lxdPackage.TempDirectory.FullName, lxdPackage.LxdFileName));
            // The whole in-memory model is written, not only the changed parts. The merge below
            // decides what reaches the working file.
            LXDWriter writer = new LXDWriter();
            writer.Write(lxdPackage.Lxd, lxdPackage.TempLxdFile.FullName);

            // The schema is loaded from LXD.xsd in the directory of the editor assembly on every
            // save and handed to the comparison.
            XmlSchema xmlSchema = LXDValidator.LoadXmlSchema(Path.Combine(Path.GetDirectoryName(typeof(MotorDescriptionEditorViewModel).Assembly.Location), "LXD.xsd"));

            // if no working lxd file exsist
            if (lxdPackage.WorkingLxdFile == null)
            {
                // For a new description this only assigns the target path in the working
                // directory; nothing is written to it here.
                lxdPackage.WorkingLxdFile = new FileInfo(Path.Combine(lxdPackage.WorkingDirectory.FullName, lxdPackage.LxdFileName));
            }

            // The working LXD produced by this comparison is the one UpdateOrCreateLdp packs next.
            LXDServiceProvider.CompareAndUpdateLXDFile(
                lxdPackage.TempLxdFile,
                lxdPackage.WorkingLxdFile,
                LXDServiceProvider.LXDCompareMode.SmartCompare,
                LXDServiceProvider.LXDUpdateMode.Auto,
                xmlSchema);
        }

        /// <summary>
        /// Closes applications main window.
        /// </summary>
        private void CloseWindow()
        {
            // Without subscribers the null-conditional call does nothing, and the window stays
            // open.
            this.closeWindow?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Clears all the temporary files and folders, while closing.
        /// </summary>
        internal void DataCleanup()
        {
            // Depends on Initialize having assigned data.
            this.data.Cleanup();
        }

        /// <summary>
        /// Gets the complete list of userpackage ids without the user archive id to check the uniqueness of the userPackageId.
        /// </summary>
        /// <param name="userPackageIdOfPresentMotor">The user package id of present motor.</param>
        /// <returns>The list of the existing user package ids from the other motors.</returns>
        internal IEnumerable<string> GetUserPackageIdsOfOtherMotors(string userPackageIdOfPresentMotor)
        {
            // The property builds a new list on every read, so removing from it here never affects
            // later calls.
            List<string> userPackageIdsFromOtherMotors = this.CurrentlyExistingUserPackageIds;
            if (userPackageIdsFromOtherMotors.Contains(userPackageIdOfPresentMotor))
            {
                // List.Remove drops only the first occurrence. For example, ["A","B","A"] with "A"
                // becomes ["B","A"], so an id shared by two installed packages still shows up.
                userPackageIdsFromOtherMotors.Remove(userPackageIdOfPresentMotor);
            }

            return userPackageIdsFromOtherMotors;
        }

        /// <summary>
        /// Initializes the view model with the data of the specified package.
        /// </summary>
        /// <param name="packageDirectory">The package directory.</param>
        /// <param name="packageFileName">The package file name.</param>
        /// <param name="createNew">if set to <c>true</c> [create new].</param>
        /// <returns>
        /// boolean value indicating whether the package data could be loaded
        /// </returns>
        public bool Initialize(string packageDirectory, string packageFileName, bool createNew)
        {
            tracing.EnterMethod();
            try
            {
                // Unlike the file name, the directory is required even when creating a new
                // description.
                if (packageDirectory == null)
                {
                    ArgumentNullException ex = new ArgumentNullException("packageDirectory");
                    tracing.Exception(ex);
                    throw ex;
                }

                // A blank file name is accepted only together with createNew; editing needs a
                // package to load.
                if (string.IsNullOrWhiteSpace(packageFileName) && !createNew)
                {
                    throw new ArgumentNullException("packageFileName");
                }

                // For a new description the file name is withheld from this LxdData. Any named
                // package is read separately below, only as a source of values.
                this.data = LxdData.Create(packageDirectory, createNew ? string.Empty : packageFileName);

                // A referenced package has its LDP and then its LXD extracted before anything
                // reads WorkingLxdFile. A package that does not exist at the location aborts
                // initialization.
                if (this.data.LpkFile != null)
                {
                    if (this.data.LpkFile.Exists)
                    {
                        this.ExportLdpFromLpk(this.data);
                        this.ExportLxdFromLdp(this.data);
                    }
                    else
                    {
                        Exception ex = new Exception(Properties.Resources.NoLpkFileExistAtLocation);
                        tracing.Exception(ex);
                        throw ex;
                    }
                }

                // With no file name, nothing is loaded, createNewPackage keeps its initial true,
                // and the editor starts from the defaults.
                if (!string.IsNullOrWhiteSpace(packageFileName))
                {
                    // Load data form working directory and create new package
                    this.createNewPackage = createNew;
                    DorsaVo.LXD lxd = null;
                    if (this.createNewPackage)
                    {
                        // The named package serves as a template. It is extracted into a separate
                        // LxdData, its LXD is read, and that working directory is deleted. The
                        // result is not stored in this.data.Lxd, so UpdateData builds a fresh
                        // model while the loaded values still fill the properties.
                        var tmpLxdData = LxdData.Create(packageDirectory, packageFileName);

                        if (tmpLxdData != null)
                        {
                            if (tmpLxdData.LpkFile.Exists)
                            {
                                this.ExportLdpFromLpk(tmpLxdData);
                                this.ExportLxdFromLdp(tmpLxdData);
                            }

                            LXDReader lxdReader = new LXDReader();
                            lxd = lxdReader.Read(tmpLxdData.WorkingLxdFile.FullName);

                            tmpLxdData.WorkingDirectory.Delete(true);
                        }
                    }
                    else
                    {
                        // When editing, the loaded LXD is kept in this.data.Lxd so that UpdateData
                        // patches it instead of building a new one.
                        if (this.data.WorkingLxdFile != null)
                        {
                            LXDReader lxdReader = new LXDReader();
                            lxd = lxdReader.Read(this.data.WorkingLxdFile.FullName);
                            this.data.Lxd = lxd;
                        }
                    }

                    // All group properties are grouped by partition id, and the query is evaluated
                    // lazily by the foreach below.
                    var partitionGroup = from x in this.package.PropertyGroups.SelectMany(prop => prop.Properties)
                                         group x by x.PartitionId;

                    if (lxd != null)
                    {
                        // A single unsupported compatibility entry rejects the description before
                        // any value is loaded.
                        if (!AllCompatibilityEntriesAreSupported(lxd))
                        {
                            return false;
                        }

                        foreach (var partitionData in partitionGroup)
                        {
                            // Partitions the file lacks leave their properties at the defaults set
                            // in InitializePropertyGroups.
                            if (lxd.Motor.MotorDataSet.HasPartition(partitionData.Key))
                            {
                                var motorDataSetPartition = lxd.Motor.MotorDataSet.GetPartition(partitionData.Key);
                                // Within this loop, data is the current property and shadows the
                                // LxdData field; DataCleanup below still uses this.data.
                                foreach (var data in partitionData)
                                {
                                    LXDMotorDataItem item = motorDataSetPartition.GetItem(data.LxdName);
                                    if (item != null)
                                    {
                                        if (data.GetType() == typeof(DecimalProperty))
                                        {
                                            decimal value;
                                            // Stored values are parsed with the invariant culture,
                                            // as UpdateData writes them. For example, "12.5" loads
                                            // and "12,5" fails, which cleans up and reports
                                            // failure. A parsed value is cut to the property's
                                            // allowed digits by TruncateDecimal.
                                            if (decimal.TryParse(item.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureSettings.InvariantSettings, out value))
                                            {
                                                data.InititalValueFromLXD = this.TruncateDecimal(value, (data as DecimalProperty).AllowedDigitsAfterDecimalPoint);
                                            }
                                            else
                                            {
                                                this.DataCleanup();
                                                return false;
                                            }
                                        }
                                        else if (data is SelectionProperty)
                                        {
                                            // The selection is applied only when a list entry's
                                            // ActualValue equals the stored value and is not
                                            // blank; otherwise the working data is cleaned up and
                                            // loading fails.
                                            var matchingValue = ((SelectionProperty)data).SelectionList.SingleOrDefault(p => p.ActualValue == item.Value);
                                            if (!string.IsNullOrWhiteSpace(matchingValue.ActualValue))
                                            {
                                                if (!matchingValue.Equals(default(StringPropertyType)))
                                                {
                                                    ((SelectionProperty)data).SelectedPropertyValue = matchingValue;
                                                }
                                            }
                                            else
                                            {
                                                this.DataCleanup();
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        LXDMotor motor = lxd?.Motor;
                        if (motor?.MotorIdentity != null && !this.createNewPackage)
                        {
                            // The identity is shown only when editing, and is cut to the 25
                            // characters the validators allow. For example, a 30-character product
                            // name keeps its first 25 characters.
                            this.MotorName.InititalValueFromLXD = this.GetTruncatedString(motor.MotorIdentity.ProductName, 25);
                            this.MotorFamily.InititalValueFromLXD = this.GetTruncatedString(motor.MotorIdentity.ProductFamily, 25);
                            this.Manufacturer.InititalValueFromLXD = this.GetTruncatedString(motor.MotorIdentity.VendorName, 25);
                            // The pattern gives month/day/year with a 24-hour time, followed by
                            // the current culture's AM/PM designator.
                            this.FileCreation = this.data.CreatedAt.ToString("MM/dd/yyyy HH:mm:ss tt", CultureInfo.CurrentCulture);
                            this.LastModified = this.data.LastModifiedAt.ToString("MM/dd/yyyy HH:mm:ss tt", CultureInfo.CurrentCulture);
                            this.DescriptionVersion = this.data.PackageVersion.ToString();
                            this.IsInfoVisible = true;
                        }

                        // Only an edited description keeps its user package id, so a description
                        // created from another package starts with an empty id and
                        // UserPackageIdSet false.
                        if (!createNew)
                        {
                            LXDProperty userPackageIdProperty = motor?.GetProperty("UserPackageId");
                            if (userPackageIdProperty != null && userPackageIdProperty?.Value != null)
                            {
                                // The value is read through GetPropertyValue and cut to 128
                                // characters, the limit of the UserPackageId validator.
                                this.UserPackageId.InititalValueFromLXD = this.GetTruncatedString(motor.GetPropertyValue("UserPackageId"), 128);
                                this.UserPackageIdSet = true;
                            }
                            else
                            {
                                this.UserPackageId.InititalValueFromLXD = string.Empty;
                                this.UserPackageIdSet = false;
                            }
                        }
                        else
                        {
                            this.UserPackageId.InititalValueFromLXD = string.Empty;
                            this.UserPackageIdSet = false;
                        }
                    }
                }

                tracing.LeaveMethod();
                // True is also returned when no file name was given and nothing was loaded.
                return true;
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);

                // Clean if initialization failed.
                this.DataCleanup();
                // Any failure triggers DataCleanup, then the exception is rethrown with its
                // original stack.
                throw ;
            }                       
        }

        /// <summary>
        /// Decides if all Compatible entries in an already existing lxd file are supported by
        /// this editor version. If not, editing must be dissallowed.
        /// </summary>
        /// <param name="lxd">THe already existing lxd file</param>
        /// <returns>True if all Compatible entries in an already existing lxd file are supported</returns>
        private static bool AllCompatibilityEntriesAreSupported(DorsaVo.LXD lxd)
        {
            if (lxd?.Motor?.Compatibility?.Entries == null)
            {
                // A description without compatibility entries is always accepted.
                return true;
            }

            // check each compatible entry in the lxd file if it is supported by this editor
            foreach (LXDCompatibilityEntry entry in lxd.Motor.Compatibility.Entries)
            {
                // Each entry is checked by category and name. The first entry not in the supported
                // list makes the whole description unsupported.
                if (!LxdCompatibilityEntryIsSupported(entry.Category, entry.Name))
                {
                    return false;
                }
            }

            // every compatible entry is supported
            return true;
        }

        /// <summary>
        /// Gets the list of all currently supported lxd compatibility entries.
        /// </summary>
        private static IList<Tuple<string, string>> SupportedLxdCompatibilityEntries => new List<Tuple<string, string>>()
        {
            new Tuple<string, string>(CompatibilityCategoryRequest, MotorsWithUserPackageIdInstallStrategySupported), // category, name
        };

        /// <summary>
        /// Checks if a certain lxd compatibility entry is currently supported by this editor version.
        /// </summary>
        /// <param name="category">The category of the lxd compatibility entry</param>
        /// <param name="name">The name of the lxd compatibility entry</param>
        /// <returns>true if this lxd compatibility entry is supported by the editor</returns>
        public static bool LxdCompatibilityEntryIsSupported(string category, string name)
        {
            // Both parts must match exactly, using ordinal, case-sensitive comparison. For
            // example, ("Request", the install-strategy name) is supported, while ("request", same
            // name) is not.
            foreach (Tuple<string, string> compatibilityEntry in SupportedLxdCompatibilityEntries)
            {
                if (compatibilityEntry.Item1.Equals(category) && compatibilityEntry.Item2.Equals(name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Add or delete the install strategy compatibility entry based on the user_package_id property
        /// </summary>
        private void UpdateCompatibilityEntries()
        {
            // Removal also deletes the compatibility element once it has no entries left.
            if (string.IsNullOrEmpty(this.UserPackageId.Value))
            {
                // If there is no user package id we can remove the compatibility entries in the lxd
                RemoveCompatibilityEntry(this.lxdMotor, MotorsWithUserPackageIdInstallStrategySupported);
            }
            else
            {
                // If there is a userpackage id we have to make sure, that there are the necessary compatibility entries in the lxd
                LXDCompatibilityEntry entry = SearchCompatibilityEntry(this.lxdMotor, MotorsWithUserPackageIdInstallStrategySupported);

                // The lookup matches by name only, so an entry with that name under any category
                // counts as present and no second one is added.
                if (entry == null)
                {
                    AddCompatibilityEntry(this.lxdMotor, CompatibilityCategoryRequest, MotorsWithUserPackageIdInstallStrategySupported);
                }
            }
        }

        /// <summary>
        /// Searches a compatibility entry in a lxd file
        /// </summary>
        /// <param name="lxdMotor">The motor update strgy, which contains the compatibility parts</param>
        /// <param name="name">The name of the compatibility entry, which shall be searched</param>
        /// <returns>The compatibility search result</returns>
        private static LXDCompatibilityEntry SearchCompatibilityEntry(DorsaVo.LXDMotor lxdMotor, string name)
        {
            if (lxdMotor?.Compatibility?.Entries == null)
            {
                return null;
            }

            // Search complete list of compatibility entries for required value
            foreach (LXDCompatibilityEntry entry in lxdMotor.Compatibility.Entries)
            {
                // The first entry whose name matches exactly, with ordinal comparison, is
                // returned; its category is not checked.
                if (entry.Name.Equals(name))
                {
                    return entry;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a compatibility entry to a lxd file
        /// </summary>
        /// <param name="lxdMotor">The motor update strategy, which shall contain the compatibility parts</param>
        /// <param name="category">The category of the compatibility entry, which shall be added</param>
        /// <param name="name">The name of the compatibility entry, which shall be added</param>
        private static void AddCompatibilityEntry(DorsaVo.LXDMotor lxdMotor, string category, string name)
        {
            if (lxdMotor.Compatibility == null)
            {
                lxdMotor.CreateChild<LXDCompatibility>();
            }

            // The compatibility element is moved to be the motor's first child, whether it was
            // just created or already existed. An existing element keeps its earlier entries and
            // gets one more.
            lxdMotor.SetIndexOfChild(lxdMotor.Compatibility, 0);

            // Add compatibility entry for install strategies at motor
            LXDCompatibilityEntry entry = lxdMotor.Compatibility.CreateChild<LXDCompatibilityEntry>();
            entry.Category = category;
            entry.Name = name;
        }

        /// <summary>
        /// Remove a compatibility entry from a lxd file
        /// </summary>
        /// <param name="lxdMotor">The motor update strgy, which contains the compatibility parts</param>
        /// <param name="name">The name of the compatibility entry which shall be removed</param>
        private static void RemoveCompatibilityEntry(DorsaVo.LXDMotor lxdMotor, string name)
        {
            LXDCompatibilityEntry entry = SearchCompatibilityEntry(lxdMotor, name);

            // Only the first entry with that name is removed.
            if (entry != null)
            {
                lxdMotor.Compatibility.RemoveChild(entry);
            }

            // Once it is empty, the compatibility element itself is removed, so a motor without a
            // user package id keeps no compatibility element.
            if (lxdMotor.Compatibility != null && lxdMotor.Compatibility.Entries.Count == 0)
            {
                lxdMotor.RemoveChild(lxdMotor.Compatibility);
            }
        }

        /// <summary>
        /// truncate a decimal value to the passed precision
        /// </summary>
        /// <param name="value">The decimal value</param>
        /// <param name="precision">Precision of digits required after decimal</param>
        /// <returns>Returns Truncated decimal value</returns>
        private decimal TruncateDecimal(decimal value, int precision)
        {
            // A non-zero precision rounds with Math.Round, which by default rounds midpoints to
            // even. For example, 1.235 at 2 digits gives 1.24, and 1.245 also gives 1.24.
            if (precision != 0)
            {
                return Math.Round(value, precision);
            }

            // Only precision 0 reaches this point, so step is 1 and Math.Truncate cuts toward
            // zero. For example, 2.7 gives 2 and -2.7 gives -2.
            decimal step = (decimal)Math.Pow(10, precision);
            decimal truncated = Math.Truncate(step * value);
            return truncated / step;
        }

        /// <summary>
        /// Gets the truncated string.
        /// </summary>
        /// <param name="strValue">The string value.</param>
        /// <param name="allowedLength">Length of the allow.</param>
        /// <returns>resultant string</returns> 
        private string GetTruncatedString(string strValue, int allowedLength)
        {
            string result = string.Empty;
            // Only longer strings are cut. For example, "ABCDEFG" with length 5 gives "ABCDE".
            // Null, whitespace-only and short strings are returned unchanged.
            if (!string.IsNullOrWhiteSpace(strValue) && strValue.Length > allowedLength)
            {
                result = strValue.Substring(0, allowedLength);
            }
            else
            {
                result = strValue;
            }

            return result;
        }

        /// <summary>
        /// creates description information
        /// </summary>
        /// <param name="lxd">contains LXD UserMotorDescription</param>
        private void CreateLxdDescription(LXD lxd)
        {
            LXDDescriptionInfo description = lxd.CreateChild<LXDDescriptionInfo>();
            description.TypedDocumentVersion = new Version(1, 0, 0, 0);
            description.TypedCreation = DateTime.Now;
        }

        /// <summary>
        /// Determines whether [can ok command execute] [the specified argument].
        /// </summary>
        /// <param name="args">action args</param>
        /// <returns>True on success</returns>
        private bool CanOkCommandExecute(object args)
        {
            // Always true, so the OK button is never disabled; validation happens only when the
            // command runs.
            return true;
        }

        /// <summary>
        /// creates lxd motor
        /// </summary>
        /// <param name="lxd">lxd file content</param>
        private void CreateLxdMotor(LXD lxd)
        {
            // Assigns this.lxdMotor, which UpdateData reads right after CreateNewLxdModel returns.
            // The children are created in the order compatibility, identity, then data set.
            this.lxdMotor = lxd.CreateChild<LXDMotor>();

            this.CreateLxdCompatibilityEntries(this.lxdMotor);

            this.CreateLxdMotorIdentity(this.lxdMotor);

            this.CreateLxdMotorDataSet(this.lxdMotor);
        }

        /// <summary>
        /// Creates the motors compatibility entries
        /// </summary>
        /// <param name="lxdMotor">The hole lxdMotor update strategy, which contains the compatibility entries part</param>
        private void CreateLxdCompatibilityEntries(LXDMotor lxdMotor)
        {
            // On a freshly created motor there is nothing to remove. When an id is present, the
            // entry is added here, and the later UpdateCompatibilityEntries call in UpdateData
            // finds it and adds no duplicate.
            RemoveCompatibilityEntry(lxdMotor, MotorsWithUserPackageIdInstallStrategySupported);

            if (!string.IsNullOrEmpty(this.UserPackageId.Value))
            {
                AddCompatibilityEntry(lxdMotor, CompatibilityCategoryRequest, MotorsWithUserPackageIdInstallStrategySupported);
            }
        }

        /// <summary>
        /// createsd the lxd motor dataset
        /// </summary>
        /// <param name="lxdMotor">form which dataset has to be created</param>
        private void CreateLxdMotorDataSet(LXDMotor lxdMotor)
        {
            // The data set starts empty; UpdateData creates its partitions from the property
            // groups.
            lxdMotor.CreateChild<LXDMotorDataSet>();
        }

        /// <summary>
        /// creates the motor identity of the Lxd Motor
        /// </summary>
        /// <param name="lxdMotor">The LXDMotor.</param>
        private void CreateLxdMotorIdentity(LXDMotor lxdMotor)
        {
            LXDMotorIdentity motorIdentity = lxdMotor.CreateChild<LXDMotorIdentity>();
            // The identity is always flagged as a user motor, on creation here and again in
            // UpdateLxdMotorIdentity.
            motorIdentity.UserMotor = true;

            // OrderNumber and DeviceFamily are written empty, and ProductNumber and
            // ProductRevision are created without content. Only vendor, family, info text and name
            // carry editor values.
            motorIdentity.CreateChild<LXDElement>("OrderNumber").CDATA = string.Empty;
            motorIdentity.CreateChild<LXDElement>("VendorName").CDATA = this.Manufacturer.Value;
            LXDLocalizedElement element = motorIdentity.CreateChild<LXDLocalizedElement>("DeviceFamily");
            element.RID = "DeviceFamily";
            element.CDATA = string.Empty;
            LXDLocalizedElement family = motorIdentity.CreateChild<LXDLocalizedElement>("ProductFamily");
            family.RID = "ProductFamily";
            family.CDATA = this.MotorFamily.Value;
            LXDLocalizedElement infoText = motorIdentity.CreateChild<LXDLocalizedElement>("ProductInfoText");
            infoText.RID = "ProductInfoText";
            // The info text is derived from the current motor type and circuit selections through
            // GenrateProductInfoText.
            infoText.CDATA = this.GenrateProductInfoText();
            LXDLocalizedElement name = motorIdentity.CreateChild<LXDLocalizedElement>("ProductName");
            name.RID = "ProductName";
            name.CDATA = this.MotorName.Value;
            motorIdentity.CreateChild<LXDElement>("ProductNumber");
            motorIdentity.CreateChild<LXDElement>("ProductRevision");

        }

        /// <summary>
        /// Updates the motors identity in the lxd
        /// </summary>
        /// <param name="lxdMotor">The hole LXDMotor</param>
        private void UpdateLxdMotorIdentity(LXDMotor lxdMotor)
        {
            // Reads this.lxdMotor rather than its argument. UpdateData assigns the same motor to
            // the field just before calling, so both refer to one object.
            LXDMotorIdentity motorIdentity = this.lxdMotor.MotorIdentity;
            motorIdentity.UserMotor = true;
            motorIdentity.GetFirstChildWith("VendorName").CDATA = this.Manufacturer.Value;
            motorIdentity.GetFirstChildWith("ProductFamily").CDATA = this.MotorFamily.Value;
            motorIdentity.GetFirstChildWith("ProductName").CDATA = this.MotorName.Value;
            // The info text is recomputed on every save, so a changed motor type or circuit also
            // reaches a description that already exists.
            motorIdentity.GetFirstChildWith("ProductInfoText").CDATA = this.GenrateProductInfoText();
        }

        /// <summary>
        /// Create ProductInfoText CDATA for MotorIdentity
        /// </summary>
        private string GenrateProductInfoText()
        {
            string productInfoText = string.Empty;
            // Both selections are looked up by name across all groups, taking the first match. If
            // either is not found, the info text stays empty.
            IProperty motorType = this.package.PropertyGroups.SelectMany(pg => pg.Properties).FirstOrDefault(p => p.Name == "MotorType");
            IProperty circuitType = this.package.PropertyGroups.SelectMany(pg => pg.Properties).FirstOrDefault(p => p.Name == "Circuit");

            if (motorType != null && circuitType != null)
            {
                string prefix = "?";
                string part_1;
                string part_2;
                string suffix = string.Empty;
                // The first motor type gives "SS" and the second gives "SA". Every other value
                // falls into the last branch and gives "NA".
                if (motorType.Value.ToString() == Properties.SelectionListLXDValues.Default.CommonData_MotorType1)
                {
                    part_1 = "S";
                    part_2 = "S";
                }
                else if (motorType.Value.ToString() == Properties.SelectionListLXDValues.Default.CommonData_MotorType2)
                {
                    part_1 = "S";
                    part_2 = "A";
                }
                else
                {
                    part_1 = "N";
                    part_2 = "A";
                }

                // Circuit1 gives suffix "S" and Circuit2 gives "D". Any other value leaves the
                // suffix empty.
                if (circuitType.Value.ToString() == Properties.SelectionListLXDValues.Default.EquivalentCircuit_Circuit1)
                {
                    suffix = "S";
                }
                else if (circuitType.Value.ToString() == Properties.SelectionListLXDValues.Default.EquivalentCircuit_Circuit2)
                {
                    suffix = "D";
                }

                // For example, the first motor type with Circuit2 gives "SS-?-D", and the third
                // motor type with an unmatched circuit gives "NA-?-".
                productInfoText = part_1 + part_2 + "-" + prefix + "-" + suffix;
            }

            return productInfoText;
        }

        /// <summary>
        /// creates lxd model
        /// </summary>
        /// <returns>Creates new LXD model</returns>
        private LXD CreateNewLxdModel()
        {
            // The description info is created before the motor so that DescriptionInformation
            // exists for the modification entry UpdateData adds. The motor identity takes the
            // current property values, which is why this runs at save time.
            LXD lxd = new LXD();
            lxd.SchemaVersion = "1.0";
            lxd.Lang = "en-US";
            this.CreateLxdDescription(lxd);

            this.CreateLxdMotor(lxd);

            return lxd;
        }

        /// <summary>
        /// udpates the existing ldp file with the lpk file.
        /// </summary>
        /// <param name="lxdPackage">The lxd package.</param>
        private void ExportLdpFromLpk(LxdData lxdPackage)
        {
            IResult<IPackage> open = Les.PackageBuilder.OpenPackage(lxdPackage.LpkFile);
            // The manifest's version and timestamps are kept in LxdData for the info labels
            // Initialize fills when editing.
            lxdPackage.PackageVersion = open.ResultObject.PackageManifest.Version;
            lxdPackage.CreatedAt = open.ResultObject.PackageManifest.CreatedAt;
            lxdPackage.LastModifiedAt = open.ResultObject.PackageManifest.UpdatedAt;
            // Only the first package module is exported; break ends the loop after one pass. With
            // no modules, WorkingLdpFile keeps its previous value.
            foreach (IPackageModule module in open.ResultObject.PackageModules)
            {
                lxdPackage.WorkingLdpFile = Les.PackageBuilder.ExportPackageModule(open.ResultObject, module, lxdPackage.WorkingDirectory);
                break;
            }
        }

        /// <summary>
        /// udpates the existing lxd file with the existing ldp file.
        /// </summary>
        /// <param name="lxdPackage">The lxd package.</param>
        private void ExportLxdFromLdp(LxdData lxdPackage)
        {
            LanrovelDocumentPackage.LDP ldp = new LanrovelDocumentPackage.LDP();

            // The LDP is opened read-only. Only its first main document is exported, and
            // WorkingLxdFile is pointed at the exported file in the working directory.
            ldp.Open(lxdPackage.WorkingLdpFile.FullName, FileAccess.Read);
            foreach (string documentFileName in ldp.GetMainDocumentNames())
            {
                ldp.ExportMainDocument(documentFileName, lxdPackage.WorkingDirectory.FullName);
                lxdPackage.WorkingLxdFile = new FileInfo(Path.Combine(lxdPackage.WorkingDirectory.FullName, documentFileName));
                break;
            }

            // Closed only after the export, so the exported document is complete before Initialize
            // reads WorkingLxdFile.
            ldp.Close();
        }
    }
}
