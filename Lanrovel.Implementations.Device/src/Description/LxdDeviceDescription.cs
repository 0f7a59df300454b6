/*
 * Wraps a device element from a description package: exposes its identity, slots and passive
 * modules, merges module descriptions into it, edits its menu tree and answers lookups of
 * strategies and indexed sub-objects. ResolvePreview swaps the preview document for the fully
 * loaded one, then builds the slot and passive-module lists under locks. Merge changes the
 * in-memory document; MergeFinished writes it into a new package in a fresh temporary directory
 * and points EnclosingDocumentPackageFile there, while LoadNewInstance keeps reading the path it
 * captured on its first call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using LanrovelDocumentPackage;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device.Description
{
    internal class LxdDeviceDescription : LxdDescription, IMergeableDeviceDescription
    {
        /// <summary>
        /// Serializes ResolvePreview so that one caller's reload and list builds do not interleave
        /// with another's.
        /// </summary>
        private readonly object identifyModuleLock = new object();

        /// <summary>
        /// Built lazily and once; stays null until the getter or ResolvePreview builds it. The
        /// initialize lock lets only one thread build it, and the assigning lock guards the swap of
        /// the reference and its wrapping into a read-only view.
        /// </summary>
        private List<LxdPassiveDeviceModuleDescription> passiveDeviceModuleDescriptions;
        private readonly object initializePassiveModuleLock = new object();
        private readonly object assigningPassiveModuleLock = new object();

        /// <summary>
        /// Same lazy, two-lock scheme as the passive module list, with one entry per slot instance.
        /// </summary>
        private List<LxdSlotDescription> slotDescriptions;
        private readonly object initializeSlotDescriptionsLock = new object();
        private readonly object assigningSlotDescriptionsLock = new object();

        public LxdDeviceDescription(LXDDevice lxdDevice, FileInfo descriptionFile)
            : base(lxdDevice.EnclosingLXD, descriptionFile)
        {
            Identity = new DescriptionIdentity(lxdDevice.Identity.LanrovelSoftwareIdentification);
            LxdDevice = lxdDevice;
        }

        /// <summary>
        /// Built from the element given to the constructor and not rebuilt by ResolvePreview.
        /// </summary>
        public IDescriptionIdentity Identity { get; private set; }

        public string ProductName
        {
            get { return LxdDevice.Identity.ProductName; }
        }

        public LXDDevice LxdDevice { get; private set; }
        
        public override LXDElement RootElement { get { return LxdDevice; } }

        /// <summary>
        /// Recomputed on each read from LxdDevice, so after ResolvePreview it reflects the fully
        /// loaded document.
        /// </summary>
        public uint IdentificationChecksum
        {
            get
            {
                return LxdDescription.GetChecksum(LxdDevice.Identity.LanrovelSoftwareIdentification);
            }
        }

        public override void ResolvePreview()
        {
            lock (identifyModuleLock)
            {
                base.ResolvePreview();
                if (Lxd != null)
                {
                    LxdDevice = Lxd.Device;
                }
                // Both lists are built only while still null, so lists already built from the
                // preview element are kept.
                InitializeSlotDescriptions();
                InitializePassiveDeviceModuleDescriptions();
            }
        }

        public ReadOnlyCollection<LxdPassiveDeviceModuleDescription> PassiveDeviceModuleDescriptions
        {
            get
            {
                if (passiveDeviceModuleDescriptions == null)
                {
                    InitializePassiveDeviceModuleDescriptions();
                }
                ReadOnlyCollection<LxdPassiveDeviceModuleDescription> result;
                lock(assigningPassiveModuleLock)
                {
                    // ReadOnlyCollection wraps the list without copying it, so callers can read
                    // the entries but cannot add or remove any.
                    result = new ReadOnlyCollection<LxdPassiveDeviceModuleDescription>(passiveDeviceModuleDescriptions);
                }
                return result;
            }
        }

        void InitializePassiveDeviceModuleDescriptions()
        {
            lock (initializePassiveModuleLock)
            {
                if (passiveDeviceModuleDescriptions == null)
                {
                    var descriptions = new List<LxdPassiveDeviceModuleDescription>();
                    // A device without a passive module list gets an empty list rather than null,
                    // so the getter's null check does not trigger another build.
                    if (LxdDevice.PassiveDeviceModuleList != null)
                    {
                        foreach (var passiveDeviceModule in LxdDevice.PassiveDeviceModuleList.PassiveDeviceModules)
                        {
                            var lxdPassiveDeviceModuleDescription =
                                new LxdPassiveDeviceModuleDescription(passiveDeviceModule, EnclosingDocumentPackageFile);
                            descriptions.Add(lxdPassiveDeviceModuleDescription);
                        }
                    }
                    lock (assigningPassiveModuleLock)
                    {
                        passiveDeviceModuleDescriptions = descriptions;
                    }
                }
            }
        }

        public ReadOnlyCollection<LxdSlotDescription> SlotDescriptions
        {
            get
            {
                if (slotDescriptions == null)
                {
                    InitializeSlotDescriptions();
                }
                ReadOnlyCollection<LxdSlotDescription> result;
                lock (assigningSlotDescriptionsLock)
                {
                    result = new ReadOnlyCollection<LxdSlotDescription>(this.slotDescriptions);
                }
                return result;
            }
        }

        void InitializeSlotDescriptions()
        {
            lock (initializeSlotDescriptionsLock)
            {
                if (this.slotDescriptions == null)
                {
                    var descriptions = new List<LxdSlotDescription>();
                    var slotList = LxdDevice.SlotList;
                    if (slotList != null)
                    {
                        foreach (var lxdSlot in slotList.Slots)
                        {
                            // A Multiple slot expands into MaxCount entries numbered from 1:
                            // MaxCount 3 gives indices 1, 2 and 3, and MaxCount 0 gives none. Any
                            // other slot gives one entry without an index.
                            if (lxdSlot.Multiple)
                            {
                                for (var i = 1; i <= lxdSlot.MaxCount; i++)
                                {
                                    descriptions.Add(new LxdSlotDescription(lxdSlot, i));
                                }
                            }
                            else
                            {
                                descriptions.Add(new LxdSlotDescription(lxdSlot));
                            }
                        }
                    }
                    lock (assigningSlotDescriptionsLock)
                    {
                        this.slotDescriptions = descriptions;
                    }
                }
            }
        }

        /// <summary>
        /// Package path that LoadNewInstance loads from. It is captured on the first call and
        /// handed on to each instance created from it.
        /// </summary>
        FileInfo OriginalEnclosingDocumentPackageFile { get; set; }
        
        public IDeviceDescription LoadNewInstance()
        {
            if (OriginalEnclosingDocumentPackageFile == null)
            {
                OriginalEnclosingDocumentPackageFile = EnclosingDocumentPackageFile;
            }
            // Loading from the captured path keeps new instances reading that package even after
            // MergeFinished has pointed EnclosingDocumentPackageFile at a merged copy; a failed
            // load returns null.
            var lxd = LoadLxdFromFile(OriginalEnclosingDocumentPackageFile.FullName);
            return lxd != null ? new LxdDeviceDescription(lxd.Device, OriginalEnclosingDocumentPackageFile) { OriginalEnclosingDocumentPackageFile = OriginalEnclosingDocumentPackageFile } : null;
        }

        public void MergeFinished()
        {
            // Writes the merged in-memory document under its own file name into a fresh GUID-named
            // temporary directory, so the package can take it as its main document.
            var lxdFile = Path.Combine(SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString()).FullName, Lxd.FileName);
            var writer = new LXDWriter();
            writer.Write(Lxd, lxdFile);

            var newTempDirectory = SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString());
            // The new package keeps the old file name but sits in a second fresh directory, so the
            // earlier package file is not written to, and later reloads through ResolvePreview
            // read the merged document.
            EnclosingDocumentPackageFile = new FileInfo(Path.Combine(newTempDirectory.FullName, EnclosingDocumentPackageFile.Name));

            var packageWriter = new LDP();
            packageWriter.Open(EnclosingDocumentPackageFile.FullName, FileAccess.ReadWrite);
            packageWriter.AddMainDocumentFile(lxdFile);
            packageWriter.Close();
        }

        public void Merge(IDeviceModuleDescription moduleDescription, int slotIndex)
        {
            var activeModuleDescription = moduleDescription as LxdActiveDeviceModuleDescription;
            if (activeModuleDescription != null)
            {
                // The device must be fully loaded first, because the module is merged into
                // LxdDevice.EnclosingLXD, which after resolving is the full document rather than
                // the preview.
                if (IsPreview)
                {
                    ResolvePreview();
                }
                if (activeModuleDescription.IsPreview)
                {
                    activeModuleDescription.ResolvePreview();
                }

                var moduleFrom = activeModuleDescription.LxdDeviceModule;

                // A module whose full document could not be loaded is skipped and the device stays
                // unchanged.
                if (moduleFrom == null)
                {
                    return;
                }
                LXDServiceProvider.MergeModule(LxdDevice.EnclosingLXD, moduleFrom, slotIndex);
            }

            // Both type checks run in turn; a description of neither type is ignored.
            var passiveModuleDescription = moduleDescription as LxdPassiveDeviceModuleDescription;
            if (passiveModuleDescription != null)
            {
                if (this.IsPreview)
                {
                    ResolvePreview();
                }
                if (passiveModuleDescription.IsPreview)
                {
                    passiveModuleDescription.ResolvePreview();
                }

                var moduleFrom = passiveModuleDescription.LxdPassiveDeviceModule;
                if (moduleFrom == null) 
                    return;

                LXDServiceProvider.MergeModule(LxdDevice.EnclosingLXD, moduleFrom, slotIndex);
            }
        }

        public void CreateMenuEntry(string menuName, int menuIndex, string subMenuName, int subMenuIndex, int index, int subIndex)
        {
            // The submenu is found or created before the index check, so it exists even when no
            // reference is added.
            var subMenu = FindOrCreateSubMenu(LxdDevice, menuName, menuIndex, subMenuName, subMenuIndex);

            // A reference is added only when the object list has an array or record sub-object at
            // index/subIndex. The reference is constructed with the submenu as its parent.
            if (HasIndexParameter(index, subIndex))
            {
                var objectRef = new LXDObjectRef(subMenu)
                                    {
                                        Index = index,
                                        SubIndex = subIndex,
                                    };
            }
        }

        /// <summary>
        /// True when either an array sub-object or a record sub-object matches the index pair.
        /// </summary>
        public bool HasIndexParameter(int index, int subIndex)
        {
            return FindSingleArraySubObject(LxdDevice, index, subIndex) != null ||
                   FindSingleRecordSubObject(LxdDevice, index, subIndex) != null;
        }

        public string GetIndexParameterValue(int index, int subIndex)
        {
            var singleArraySubObject = FindSingleArraySubObject(LxdDevice, index, subIndex);
            // Only array sub-objects are consulted, so a pair that matches only a record
            // sub-object yields null here even though HasIndexParameter returns true.
            if (singleArraySubObject == null)
            {
                return null;
            }
            return singleArraySubObject.ActualValue;
        }
        
        public LXDParameterGroup GetParameterGroup(string name)
        {
            return LxdDevice.ParameterGroupList.GetParameterGroup(name);
        }

        /// <summary>
        /// Matches top-level submenus, then their child submenus, by name CDATA using exact string
        /// equality. If the top-level menu exists but the child does not, only the child is created
        /// under it; if neither exists, both are created. menuIndex is used only when the top-level
        /// menu has to be created.
        /// </summary>
        private static LXDSubMenu FindOrCreateSubMenu(LXDDevice device, string menuName, int menuIndex, string subMenuName, int subMenuIndex)
        {
            foreach (var subMenu in device.Menu.SubMenus)
            {
                if (subMenu.NameElement != null && subMenu.NameElement.CDATA == menuName)
                {
                    foreach (var subMenuSubMenu in subMenu.SubMenus)
                    {
                        if (subMenuSubMenu.NameElement != null && subMenuSubMenu.NameElement.CDATA == subMenuName)
                        {
                            return subMenuSubMenu;
                        }
                    }
                    return CreateSubMenu(subMenu, subMenuName, subMenuIndex);
                }
            }

            return CreateSubMenu(
                CreateSubMenu(device.Menu, menuName, menuIndex),
                subMenuName,
                subMenuIndex);
        }

        private static LXDSubMenu CreateSubMenu(LXDElement parent, string name, int index)
        {
            // The submenu and its localized Name element are each constructed with their parent
            // passed in, and the name gets a fresh GUID as its RID.
            var menu = new LXDSubMenu(parent)
            {
                Index = index
            };
            new LXDLocalizedElement(menu, "Name")
            {
                RID = Guid.NewGuid().ToString(),
                CDATA = name,
            };
            return menu;
        }

        /// <summary>
        /// Returns the first sub-object with the given SubIndex in the first object with the given
        /// Index that has one. Objects with the right Index but no matching sub-object are passed
        /// over.
        /// </summary>
        private static LXDSingleArraySubObject FindSingleArraySubObject(LXDDevice device, int index, int subIndex)
        {
            foreach (var deviceObject in device.ObjectList.Objects)
            {
                if (deviceObject.Index == index && deviceObject.SubObjectArray != null &&
                    deviceObject.SubObjectArray.SubObjects != null)
                {
                    foreach (var subObject in deviceObject.SubObjectArray.SubObjects.Where(subObject => subObject.SubIndex == subIndex))
                    {
                        return subObject;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as FindSingleArraySubObject, over record sub-objects.
        /// </summary>
        private static LXDSingleRecordSubObject FindSingleRecordSubObject(LXDDevice device, int index, int subIndex)
        {
            foreach (var deviceObject in device.ObjectList.Objects)
            {
                if (deviceObject.Index == index && deviceObject.SubObjectRecord != null &&
                    deviceObject.SubObjectRecord.SubObjects != null)
                {
                    foreach (var subObject in deviceObject.SubObjectRecord.SubObjects.Where(subObject => subObject.SubIndex == subIndex))
                    {
                        return subObject;
                    }
                }
            }
            return null;
        }

        public IList<string> GetStrategyImplementationNames(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            var typeName = type.Name;
            foreach (var attribute in type.GetCustomAttributes(false))
            {
                var strategyAttribute = attribute as StrategyAttribute;
                if (strategyAttribute != null)
                {
                    // When several Strategy attributes carry a name, the last one enumerated wins;
                    // with none, the type's own name is used. For example, a type Foo marked with
                    // a Strategy named Bar is looked up as Bar.
                    if (strategyAttribute.Name != null) typeName = strategyAttribute.Name;
                }
            }

            return GetStrategyImplementationNames(typeName);
        }

        /// <summary>
        /// Looks in the device's strategy list first and returns its implementation names;
        /// otherwise it falls back to the adapter's service implementation as a one-item list.
        /// Returns null when there is no document, no device, or no match in either place.
        /// </summary>
        public IList<string> GetStrategyImplementationNames(string typeName)
        {
            if (typeName == null)
            {
                throw new ArgumentNullException("typeName");
            }
            if (Lxd == null)
            {
                return null;
            }
            if (Lxd.Device == null)
            {
                return null;
            }
            if (Lxd.Device.StrategyList != null)
            {
                var lxdStrategy = Lxd.Device.StrategyList.GetStrategy(typeName);
                if (lxdStrategy != null)
                {
                    return lxdStrategy.ImplementationNames;
                }
            }

            if (Lxd.Device.AdapterUsing == null)
            {
                return null;
            }
            var implementationName = Lxd.Device.AdapterUsing.GetServiceImplementation(typeName);
            if (implementationName == null)
            {
                return null;
            }
            return new List<string> { implementationName };
        }

        public override string ToString()
        {
            // Uses the package file name, which points to the temporary copy after MergeFinished.
            return EnclosingDocumentPackageFile.Name;
        }
    }
}
