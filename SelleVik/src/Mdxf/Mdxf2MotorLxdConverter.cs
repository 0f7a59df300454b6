/*
 * Reads a motor description in MDXF XML and converts it into an LXD user-motor document, which it
 * can also write to disk. The public Convert checks the file, loads it with schema validation and
 * further checks, and reads the UserPackageId from the first Motor element. It then builds the LXD
 * tree: description info stamped with one creation time, and a motor with compatibility, identity
 * and a motor data set. The data set is filled one partition at a time, and the MotorType read in
 * the first partition decides which missing values later mark the motor incomplete rather than
 * failing. Afterwards partitions and their entries are moved into a fixed order, and Save writes
 * the result under a name built from the creation time.
 */
namespace SelleVik.Mdxf
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;
	using DorsaVo;
	using DorsaVo.Common;

	/// <summary>
	/// Stateless converter made only of static members; the read-only sort tables are the only
	/// shared data, and each conversion builds its own LXD tree.
	/// </summary>
	public class Mdxf2MotorLxdConverter
	{
		/// <summary>
		/// Partition names are passed to both CreateLxdMotorDataItem and
		/// SortMotorDataSetPartitions, so a partition is found for sorting only if both use the
		/// same constant.
		/// </summary>
		public const string LxdMdsPartitionNameAllgemeineDaten = "Allgemeine Daten";
		public const string LxdMdsPartitionNameEinsträngigesErsatzschaltbild = "Einsträngiges Ersatzschaltbild";
		public const string LxdMdsPartitionNameZusätzlicheMotordaten = "Zusätzliche Motordaten";
		public const string LxdMdsPartitionNameThermischerMotorschutz = "Thermischer Motorschutz, I2t";
		public const string LxdMdsPartitionNameS1Kennlinie = "S1-Kennlinie";
		public const string LxdMdsPartitionNameTemperatursensor = "Temperatursensor";
		public const string LxdMdsPartitionNameStromabhängigkeitKtFaktor = "Stromabhängigkeit Kt-Faktor";
		public const string LxdMdsPartitionNameLssSättigungskennlinie = "Lss-Sättigungskennlinie";	// must be used after LxdMdsPartitionNameEinsträngigesErsatzschaltbild
		public const string LxdMdsPartitionNameLhSättigungskennlinie = "Lh-Sättigungskennlinie";	// must be used after LxdMdsPartitionNameEinsträngigesErsatzschaltbild

		/// <summary>
		/// Order that SortPartitionChildElements gives to the entries of the general-data
		/// partition. A name with no matching item in the partition is skipped, so listing an entry
		/// that was never created does no harm.
		/// </summary>
		private static readonly string[] sortedEntriesOfMdsPartitionAllgemeineDaten =
		{
			"Schaltung",
			"PN",
			"nN",
			"IN",
			"fN",
			"UN",
			"cos phi",
			"I0",	// optional
			"Imax",
			"nmax",
			"J"		// optional
		};

		/// <summary>
		/// Entry order for the equivalent-circuit partition. "Ld (absolut)" and "Lq (absolut)" are
		/// created by the converter but are not listed here, so sorting does not move them.
		/// </summary>
		private static readonly string[] sortedEntriesOfMdsPartitionEinsträngigesErsatzschaltbild =
		{
			"Rs (Strang)",
			"Lh",
			"R2' (Strang)",
			"L1s",
			"L2s'",		// only in converted motor data, not present in MDXF
			"IµN (Strang)"
		};

		/// <summary>
		/// Entry order for the thermal-protection partition. The converter itself creates "Q1e/Qe",
		/// "t1" and "t2".
		/// </summary>
		private static readonly string[] sortedEntriesOfMdsPartitionThermischerMotorschutz =
		{
			"Q1e/Qe",
			"Q2e/Qe",	// optional
			"t1",
			"t2"		// optional
		};

		/// <summary>
		/// Entry order for the additional-motor-data partition; the converter creates "Motor Type",
		/// "MN", "Iso.Cl.", "KELL,20°C" and "TCBr".
		/// </summary>
		private static readonly string[] sortedEntriesOfMdsPartitionZusätzlicheMotordaten =
		{
			"Motor Type",
			"MN",
			"Iso.Cl.",
			"KELL,20°C",
			"TCBr",     // optional
			"M0",		// only in converted motor data, not present in MDXF
			"kT0",		// only in converted motor data, not present in MDXF
			"Mmax"		// only in converted motor data, not present in MDXF
		};

		/// <summary>
		/// Entry point for one file: it checks the argument, parses and validates the XML, reads
		/// the package id, and builds the LXD. The returned UserMotorLxd carries the tree, its
		/// creation time and the package id, which may be null or empty. The logFileWriter argument
		/// is not read here.
		/// </summary>
		public static UserMotorLxd Convert(FileInfo mdxfFile, StreamWriter logFileWriter)
		{
			if (mdxfFile == null)
			{
				throw new ArgumentNullException("mdxfFile");
			}
			// Checked before loading so that a missing file gives a FileNotFoundException with a
			// localized message naming the full path, rather than failing inside the XML reader.
			if (!mdxfFile.Exists)
			{
				throw new FileNotFoundException(Definitions.GetFormattedString(MdxfResources.FileNotFound, mdxfFile.FullName));
			}
			// A FileInfo for a root path has no DirectoryName; such input is rejected before any
			// reading starts.
			if (mdxfFile.DirectoryName == null)
			{
				throw new ArgumentException("mdxfFile");
			}

			// The package id is read from the validated document and passed on twice: into the LXD
			// build, where it controls the compatibility entry and the UserPackageId property, and
			// into the returned wrapper.
			var mdxfXmlDocument = LoadMdxfFile(mdxfFile);
			var userPackageId = GetUserPackageId(mdxfXmlDocument);
			var res = Convert(mdxfXmlDocument, mdxfFile, userPackageId);

			// Item1 is the built LXD and Item2 is the timestamp also written into its description
			// info, so Save can later derive the file name from the same moment.
			return new UserMotorLxd(res.Item1, res.Item2, userPackageId);
		}

		/// <summary>
		/// Looks up the first Motor element anywhere in the document. It returns null when there is
		/// none, and an empty string when the element lacks the attribute, because
		/// XmlElement.GetAttribute returns empty for a missing attribute.
		/// </summary>
		private static string GetUserPackageId(XmlDocument mdxfXmlDocument)
		{
			var motorElement = mdxfXmlDocument.SelectSingleNode("//Motor") as XmlElement;
			return motorElement?.GetAttribute("UserPackageId");
		}

		/// <summary>
		/// Loads the file in two stages: schema validation while reading, then
		/// BeyondSchemaValidation on the finished document. An error in either stage ends the
		/// conversion with an exception.
		/// </summary>
		private static XmlDocument LoadMdxfFile(FileInfo mdxfFile)
		{
			// Without a schema set the reader could not validate, so loading stops here with a
			// localized error instead of reading unchecked XML.
			var mdxfSchemaSet = MdxfValidator.SearchMdxfSchema();
			if (mdxfSchemaSet == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.UnableToLocateMdxfSchema));
			}

			// Schema validation runs while XmlDocument.Load pulls nodes through this reader, so
			// errors surface during Load, not afterwards.
			var readerSettings = new XmlReaderSettings
			{
				Schemas = mdxfSchemaSet,
				ValidationType = ValidationType.Schema
			};
			// The handler throws, so the first validation error reported by the reader aborts Load
			// and no partly validated document is returned.
			readerSettings.ValidationEventHandler += XmlReaderSettingsOnValidationEventHandler;
			var xmlDocument = new XmlDocument();
			using (var reader = XmlReader.Create(mdxfFile.FullName, readerSettings))
			{
				xmlDocument.Load(reader);
			}
			// Extra rules are applied only after the whole document has passed schema validation.
			MdxfValidator.BeyondSchemaValidation(xmlDocument);

			return xmlDocument;
		}

		private static void XmlReaderSettingsOnValidationEventHandler(object sender, ValidationEventArgs e)
		{
			throw new XmlSchemaValidationException(
				Definitions.GetFormattedString(MdxfResources.Line) + " " + e.Exception.LineNumber +
				", " + Definitions.GetFormattedString(MdxfResources.Position) + " " + e.Exception.LinePosition + ": " + e.Message, e.Exception);
		}

		/// <summary>
		/// Builds a new LXD for one validated document. Description info, which fixes the creation
		/// time, is created before the motor, and the tuple returns the tree with that time.
		/// </summary>
		private static Tuple<LXD, DateTime> Convert(XmlDocument xmlDocument, FileInfo mdxfFile, string userPackageId)
		{
			// Each converted document is stamped with schema version "1.0" and the language from
			// LXD.CiEnUs.
			var lxd = new LXD
			{
				SchemaVersion = "1.0", Lang = LXD.CiEnUs.ToString()
			};

			var creation = CreateLxdDescriptionInformation(lxd, mdxfFile);
			CreateMotor(lxd, xmlDocument, userPackageId);

			return new Tuple<LXD, DateTime>(lxd, creation);
		}

		/// <summary>
		/// Writes the LXD of a converted motor into targetDirectory and returns the FileInfo of the
		/// written file. A null or empty targetFileName is replaced by a name built from the stored
		/// creation time.
		/// </summary>
		public static FileInfo Save(UserMotorLxd userMotorLxd, FileSystemInfo targetDirectory, string targetFileName)
		{
			var writer = new LXDWriter();

			// The generated name has the form UserMotor_YYYY_MM_DD_hh_mm_ss_fff.lxd, with each
			// field zero-padded, so a month of 3 becomes "03" and 7 milliseconds become "007". Two
			// conversions created in the same millisecond would get the same name.
			if (string.IsNullOrEmpty(targetFileName))
			{
				targetFileName = 
					"UserMotor_" + 
					string.Format("{0:D4}_", userMotorLxd.Creation.Year) + 
					string.Format("{0:D2}_", userMotorLxd.Creation.Month) + 
					string.Format("{0:D2}_", userMotorLxd.Creation.Day) +
					string.Format("{0:D2}_", userMotorLxd.Creation.Hour) +
					string.Format("{0:D2}_", userMotorLxd.Creation.Minute) +
					string.Format("{0:D2}_", userMotorLxd.Creation.Second) +
					string.Format("{0:D3}.lxd", userMotorLxd.Creation.Millisecond);
			}
			
			// The name is joined to the directory's full path as given; nothing here checks that
			// the directory exists or that the file is new.
			var targetLxdFile = new FileInfo(Path.Combine(targetDirectory.FullName, targetFileName));
			writer.Write(userMotorLxd.Lxd, targetLxdFile.FullName);

			return targetLxdFile;
		}

		/// <summary>
		/// Gives the partitions of the motor data set a fixed order: general data, equivalent
		/// circuit, Lss saturation, Lh saturation, temperature sensor, thermal protection, S1
		/// characteristic, additional motor data, then Kt current dependence. Partitions are
		/// created only when their first item is written, so any of them may be absent; absent ones
		/// are left out and the rest keep this relative order. Four of them also have their entries
		/// ordered through SortPartitionChildElements.
		/// </summary>
		public static void SortMotorDataSetPartitions(LXDMotor lxdMotor)
		{
			// Collects the partitions that exist, in the target order, before any index is
			// changed, so the lookups are not affected by moves made during sorting.
			var newOrderOfPartitions = new List<LXDMDSPartition>();

			var lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameAllgemeineDaten);
			if (lxdMdsPartition != null)
			{
				SortPartitionChildElements(lxdMdsPartition, sortedEntriesOfMdsPartitionAllgemeineDaten);
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameEinsträngigesErsatzschaltbild);
			if (lxdMdsPartition != null)
			{
				SortPartitionChildElements(lxdMdsPartition, sortedEntriesOfMdsPartitionEinsträngigesErsatzschaltbild);
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			// The two saturation partitions hold only numbered "L{n}/Ln" items in creation order,
			// so the partition itself is placed but its entries are not reordered.
			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameLssSättigungskennlinie);
			if (lxdMdsPartition != null)
			{
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameLhSättigungskennlinie);
			if (lxdMdsPartition != null)
			{
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameTemperatursensor);
			if (lxdMdsPartition != null)
			{
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameThermischerMotorschutz);
			if (lxdMdsPartition != null)
			{
				SortPartitionChildElements(lxdMdsPartition, sortedEntriesOfMdsPartitionThermischerMotorschutz);
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameS1Kennlinie);
			if (lxdMdsPartition != null)
			{
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameZusätzlicheMotordaten);
			if (lxdMdsPartition != null)
			{
				SortPartitionChildElements(lxdMdsPartition, sortedEntriesOfMdsPartitionZusätzlicheMotordaten);
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			lxdMdsPartition = lxdMotor.MotorDataSet.GetPartition(LxdMdsPartitionNameStromabhängigkeitKtFaktor);
			if (lxdMdsPartition != null)
			{
				newOrderOfPartitions.Add(lxdMdsPartition);
			}

			// Each collected partition is given the index equal to its position in the list,
			// starting at 0. Partitions not named above are not passed to SetIndexOfChild.
			for (var index = 0; index < newOrderOfPartitions.Count; index++)
			{
				var lxdElement = newOrderOfPartitions[index];
				lxdMotor.MotorDataSet.SetIndexOfChild(lxdElement, index);
			}
		}

		/// <summary>
		/// Orders the entries of one partition by the given name list. The approach matches the
		/// partition sort: find the entries in list order, skip the missing ones, then assign
		/// indices 0, 1, 2 and so on.
		/// </summary>
		private static void SortPartitionChildElements(LXDMDSPartition lxdMdsPartition, IReadOnlyList<string> requestedOrderOfPartitionEntries)
		{
			var newOrderOfPartitionEntries = new List<LXDElement>();

			// Iterating over the requested names rather than over the partition's children is what
			// fixes the order; an item whose name is not in the list is never looked up.
			for (var ixdMdsPartitionEntrySortIndex = 0; ixdMdsPartitionEntrySortIndex < requestedOrderOfPartitionEntries.Count; ixdMdsPartitionEntrySortIndex++)
			{
				var lxdMotorDataSetEntry = lxdMdsPartition.GetItem(requestedOrderOfPartitionEntries[ixdMdsPartitionEntrySortIndex]);
				// GetItem returns null for names that were never written, for example "I0" or an
				// optional "J" that was absent in the MDXF, and those names simply leave no gap.
				if (lxdMotorDataSetEntry != null)
				{
					newOrderOfPartitionEntries.Add(lxdMotorDataSetEntry);
				}
			}

			// With two items found, say "PN" and "IN", they are given indices 0 and 1 in that
			// order.
			for (var index = 0; index < newOrderOfPartitionEntries.Count; index++)
			{
				var lxdElement = newOrderOfPartitionEntries[index];
				lxdMdsPartition.SetIndexOfChild(lxdElement, index);
			}
		}

		/// <summary>
		/// Builds the motor element. Compatibility and identity are created before the
		/// UserPackageId property and the data set, and the data set is built last because it also
		/// sorts its partitions.
		/// </summary>
		private static void CreateMotor(LXD lxd, XmlDocument xmlDocument, string userPackageId)
		{
			var lxdMotor = lxd.CreateChild<LXDMotor>();

			// Returns without adding anything when the package id is null or empty, so only
			// packaged motors get a compatibility section.
			CreateLxdCompatibility(lxdMotor, userPackageId);
			CreateLxdMotorIdentity(lxdMotor, xmlDocument);
			// The same null-or-empty test as in CreateLxdCompatibility, so the property and the
			// compatibility entry always appear together.
			if (!string.IsNullOrEmpty(userPackageId))
			{
				lxdMotor.AddProperty("UserPackageId", userPackageId);
			}
			// The data set step may set lxdMotor.InComplete instead of throwing when some values
			// are blank.
			CreateLxdMotorDataSet(lxdMotor, xmlDocument);
		}

		/// <summary>
		/// Adds a compatibility section with one entry of category "Request" named
		/// "MotorsWithUserPackageIdInstallStrategySupported", but only for motors that carry a
		/// package id.
		/// </summary>
		private static void CreateLxdCompatibility(LXDMotor lxdMotor, string userPackageId)
		{
			// An empty package id means the motor is not packaged, so no compatibility element is
			// created at all.
			if (string.IsNullOrEmpty(userPackageId))
			{
				return;
			}

			var lxdCompatibility = lxdMotor.CreateChild<LXDCompatibility>();
			if (!string.IsNullOrEmpty(userPackageId))
			{
				var lxdCompatibilityEntry = lxdCompatibility.CreateChild<LXDCompatibilityEntry>();
				lxdCompatibilityEntry.Category = "Request";
				lxdCompatibilityEntry.Name = "MotorsWithUserPackageIdInstallStrategySupported";
			}
		}

		/// <summary>
		/// Reads the clock once and uses that one value for the description's creation time, the
		/// modification record and the return value, so all three and the generated file name
		/// agree.
		/// </summary>
		private static DateTime CreateLxdDescriptionInformation(LXD lxd, FileInfo mdxfFile)
		{
			// Local time, not UTC, so the generated file name reflects the local clock of the
			// converting machine.
			var creation = DateTime.Now;

			var lxdDescriptionInfo = lxd.CreateChild<LXDDescriptionInfo>();
			lxdDescriptionInfo.TypedDocumentVersion = new Version(1, 0, 0, 0);
			lxdDescriptionInfo.TypedCreation = creation;

			CreateLxdModification(creation, lxdDescriptionInfo, mdxfFile);

			return creation;
		}

		/// <summary>
		/// Records one modification entry whose text names the current user, the MDXF file name
		/// without its directory, and the file's last write time. That time is formatted with the
		/// sortable pattern yyyy-MM-ddTHH:mm:ss.
		/// </summary>
		private static void CreateLxdModification(DateTime creation, LXDDescriptionInfo lxdDescriptionInfo, FileInfo mdxFile)
		{
			var lxdModification = lxdDescriptionInfo.CreateChild<LXDModification>();
			lxdModification.TypedDateTime = creation;

			// The write time is read from the file system at conversion time, so it is the MDXF
			// file's modification time, not the moment of conversion.
			var mdxFileLastWriteTime = File.GetLastWriteTime(mdxFile.FullName);
			// Built by plain concatenation, so the file name appears inside literal double quotes
			// even if it contains spaces.
			lxdModification.Text = "Generated by " + Environment.UserName +
			                       " from \"" + Path.GetFileName(mdxFile.FullName) +
			                       "\" saved at " +
			                       mdxFileLastWriteTime.ToString(new DateTimeFormatInfo().SortableDateTimePattern);
		}

		/// <summary>
		/// Fills the identity from MotorIdentity: Manufacturer becomes VendorName, MotorFamily
		/// becomes ProductFamily and MotorName becomes ProductName, each trimmed. ProductInfoText
		/// comes from GetKennung. A missing or empty Manufacturer, MotorFamily or MotorName throws;
		/// the order number, device family, product number and revision elements are created empty.
		/// </summary>
		private static void CreateLxdMotorIdentity(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument)
		{
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString("{0}: {1}", MdxfResources.MissingElement, "DocumentElement"));
			}

			var lxdMotorIdentity = lxdMotor.CreateChild<LXDMotorIdentity>();
			// Every motor produced by this converter is flagged as a user motor.
			lxdMotorIdentity.UserMotor = true;
			// OrderNumber exists but has an empty CDATA, because the MDXF data read here holds no
			// order number.
			lxdMotorIdentity.CreateChild<LXDElement>("OrderNumber").CDATA = string.Empty;

			var mdxfMotorIdentity = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/MotorIdentity");
			if (mdxfMotorIdentity == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorIdentity"));
			}

			var mfrNode = mdxfMotorIdentity.SelectSingleNode("Manufacturer");
			var mfrElement = mfrNode as XmlElement;
			// The emptiness test uses the untrimmed text, so a whitespace-only Manufacturer passes
			// and becomes an empty VendorName after Trim.
			if (mfrElement == null || string.IsNullOrEmpty(mfrElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "Manufacturer"));
			}
			lxdMotorIdentity.CreateChild<LXDElement>("VendorName").CDATA = mfrElement.InnerText.Trim();

			// DeviceFamily gets its resource id but an empty value, since no MDXF field is mapped
			// to it.
			var deviceFamilyElement = lxdMotorIdentity.CreateChild<LXDLocalizedElement>("DeviceFamily");
			deviceFamilyElement.RID = "DeviceFamily";
			deviceFamilyElement.CDATA = string.Empty;

			var motorFamilyNode = mdxfMotorIdentity.SelectSingleNode("MotorFamily");
			var motorFamilyElement = motorFamilyNode as XmlElement;
			if (motorFamilyElement == null || string.IsNullOrEmpty(motorFamilyElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "MotorFamily"));
			}
			var productFamilyElement = lxdMotorIdentity.CreateChild<LXDLocalizedElement>("ProductFamily");
			productFamilyElement.RID = "ProductFamily";
			productFamilyElement.CDATA = motorFamilyElement.InnerText.Trim();

			var productInfoTextElement = lxdMotorIdentity.CreateChild<LXDLocalizedElement>("ProductInfoText");
			productInfoTextElement.RID = "ProductInfoText";
			// GetKennung can throw for a missing property group, so identity creation also fails
			// on documents that lack the common-data or equivalent-circuit groups.
			productInfoTextElement.CDATA = GetKennung(mdxfXmlDocument);

			var motorNameNode = mdxfMotorIdentity.SelectSingleNode("MotorName");
			var motorNameElement = motorNameNode as XmlElement;
			if (motorNameElement == null || string.IsNullOrEmpty(motorNameElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "MotorName"));
			}
			var productNameElement = lxdMotorIdentity.CreateChild<LXDLocalizedElement>("ProductName");
			productNameElement.RID = "ProductName";
			productNameElement.CDATA = motorNameElement.InnerText.Trim();

			// ProductNumber and ProductRevision are created with no content set.
			lxdMotorIdentity.CreateChild<LXDElement>("ProductNumber");
			lxdMotorIdentity.CreateChild<LXDElement>("ProductRevision");
		}

		/// <summary>
		/// Builds a short type code of the form "XY-?-Z" from MotorType and Circuit. X is "S" for
		/// the two servo types and "N" otherwise; Y is "A" for asynchronous servo and three-phase
		/// AC and "S" otherwise; Z is "S" for Star and "D" for any other circuit. For example, a
		/// Synchronous servo motor in Star gives "SS-?-S", and a Three-phase AC motor in Delta
		/// gives "NA-?-D".
		/// </summary>
		private static string GetKennung(XmlDocument mdxfXmlDocument)
		{
			var result = string.Empty;
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}

			var mdxfPropertyGroupCommonData = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_CommonData");
			if (mdxfPropertyGroupCommonData == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_CommonData"));
			}
			var mdxfMotorTypeNode = mdxfPropertyGroupCommonData.SelectSingleNode("MotorType");
			if (mdxfMotorTypeNode == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorType"));
			}
			// The text is not trimmed here, so " Star" or a type with surrounding spaces fails the
			// exact comparisons below and falls into the "otherwise" letters.
			var mdxfMotorType = mdxfMotorTypeNode.InnerText;
			// An empty MotorType or Circuit returns the empty string instead of a partial code, so
			// ProductInfoText is then empty.
			if (string.IsNullOrEmpty(mdxfMotorType))
			{
				return result;
			}

			var mdxfPropertyGroupEquivalentCircuit = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_EquivalentCircuit");
			if (mdxfPropertyGroupEquivalentCircuit == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_EquivalentCircuit"));
			}
			var mdxfCircuitNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("Circuit");
			if (mdxfCircuitNode == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "Circuit"));
			}
			// Circuit is read only after MotorType is known to be non-empty, so an empty MotorType
			// returns before the equivalent-circuit group is checked.
			var mdxfCircuit = mdxfCircuitNode.InnerText;
			if (string.IsNullOrEmpty(mdxfCircuit))
			{
				return result;
			}

			// Exact, case-sensitive comparisons: any MotorType other than the two servo spellings,
			// including a misspelled one, yields "N".
			if (mdxfMotorType.Equals("Synchronous servo motor") ||
			    mdxfMotorType.Equals("Asynchronous servo motor"))
			{
				result += "S";
			}
			else
			{
				result += "N";
			}

			// The second letter separates asynchronous from synchronous: only asynchronous servo
			// and three-phase AC give "A", so an unknown type gets "NS".
			if (mdxfMotorType.Equals("Asynchronous servo motor") ||
			    mdxfMotorType.Equals("Three-phase AC motor"))
			{
				result += "A";
			}
			else
			{
				result += "S";
			}

			// The middle "-?-" is a fixed literal; no input value is placed there.
			result += "-?-";

			// Only the exact text "Star" gives "S"; "Delta" and any other non-empty value give
			// "D".
			if (mdxfCircuit.Equals("Star"))
			{
				result += "S";
			}
			else
			{
				result += "D";
			}

			return result;
		}

		#region create motor data set
		/// <summary>
		/// Creates the empty data set first, because every CreateLxdMotorDataItem call writes into
		/// lxdMotor.MotorDataSet. It then fills the partitions in a creation order that differs
		/// from the final order set by the sort at the end.
		/// </summary>
		private static void CreateLxdMotorDataSet(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument)
		{
			lxdMotor.CreateChild<LXDMotorDataSet>();

			// Mdxf tag MotorType treated during CreateMdsPartitionAllgemeineDaten is necessary
			// to determine which MDXF tags are treated strictly in the following partitions.
			// Therefore it must be passed ...
			string mdxfMotorType;
			// The out value is the trimmed MotorType. It can be empty when the element holds only
			// whitespace; the later partitions then treat the motor as neither asynchronous nor
			// synchronous servo.
			CreateMdsPartitionAllgemeineDaten(lxdMotor, mdxfXmlDocument, out mdxfMotorType);

			// For the two asynchronous types a missing mutual inductance, rotor resistance or
			// magnetising current marks the motor incomplete; for other types these values are
			// simply left out.
			CreateMdsPartitionEinsträngigesErsatzschaltbild(lxdMotor, mdxfXmlDocument, mdxfMotorType);
			CreateMdsPartitionLhSättigungskennlinie(lxdMotor, mdxfXmlDocument, mdxfMotorType);
			// This partition throws when its property group is absent, whatever the motor type,
			// unlike the Lh saturation partition before it.
			CreateMdsPartitionLssSättigungskennlinie(lxdMotor, mdxfXmlDocument);
			CreateMdsPartitionS1Kennlinie(lxdMotor, mdxfXmlDocument);
			CreateMdsPartitionTemperatursensor(lxdMotor, mdxfXmlDocument);
			CreateMdsPartitionThermischerMotorschutz(lxdMotor, mdxfXmlDocument);
			// zusätzliche Motordaten: MDXF tag MotorType ist also zwingend notwendig.
			CreateMdsPartitionZusätzlicheMotordaten(lxdMotor, mdxfXmlDocument, mdxfMotorType);
			CreateMdsPartitionStromabhängigkeitKtFaktor(lxdMotor, mdxfXmlDocument);

			// LXD tag ordering for partitions might be different from the creation order above
			SortMotorDataSetPartitions(lxdMotor);
		}

		/// <remarks>
		/// Remarks from MDSxf specification:
		/// 
		/// '- Pos. 1 rated power PN
		/// - Pos. 2 rated speed nN
		/// - Pos. 3 rated current
		/// - Pos. 4 rated input frequency f1
		/// - Pos. 5 rated voltage U1
		/// - Pos. 6 rated cosine phi
		/// - Pos. 7 ultimate current
		/// - Pos. 8 ultimate speed nmax
		/// - Pos. 9 optional moment of inertia of the rotor JM'
		/// - no-load current optional
		/// 
		/// - Circuit with possible entries 'Star' or 'Delta'
		/// -------------------------------------
		/// Motor type selections for motor data sets:
		///  - Asynchronous servo motor
		///  - Synchronous servo motor
		///  - Three-phase AC motor'
		/// </remarks>
		private static void CreateMdsPartitionAllgemeineDaten(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument, out string mdxfMotorType)
		{
			// Maps the common-data and circuit values to general-data items with fixed decimal
			// places: PN 2, nN 0, IN 3, fN 1, UN 0, cos phi 2, Imax 1, nmax 0 and J 2. Each
			// mandatory value follows one pattern: a missing element or empty text throws, while
			// text made only of whitespace is trimmed to empty, sets InComplete and writes no
			// item.
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var mdxfPropertyGroupCommonData = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_CommonData");
			if (mdxfPropertyGroupCommonData == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_CommonData"));
			}
			var mdxfPropertyGroupEquivalentCircuit = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_EquivalentCircuit");
			if (mdxfPropertyGroupEquivalentCircuit == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_EquivalentCircuit"));
			}

			// MotorType is read here only to return it; the general-data partition holds no motor
			// type item.
			var mdxfMotorTypeNode = mdxfPropertyGroupCommonData.SelectSingleNode("MotorType");
			var mdxfMotorTypeElement = mdxfMotorTypeNode as XmlElement;
			if (mdxfMotorTypeElement == null || string.IsNullOrEmpty(mdxfMotorTypeElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "MotorType"));
			}
			// The trimmed value is passed to the later partitions, which compare it with exact
			// strings such as "Asynchronous servo motor".
			mdxfMotorType = mdxfMotorTypeElement.InnerText.Trim();

			var mdxfCircuitNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("Circuit");
			var mdxfCircuitElement = mdxfCircuitNode as XmlElement;
			if (mdxfCircuitElement == null || string.IsNullOrEmpty(mdxfCircuitElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "Circuit"));
			}
			// Reached only when the raw text is non-empty, so this branch catches whitespace-only
			// text, for example a Circuit element holding a single space.
			if (string.IsNullOrEmpty(mdxfCircuitElement.InnerText.Trim()))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				// Only the exact text "Star" becomes "Stern"; "Delta" and any other value become
				// "Dreieck". No unit is stored for the circuit.
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"Schaltung",
					mdxfCircuitElement.InnerText.Trim().Equals("Star") ? "Stern" : "Dreieck",
					null);
			}

			// The same pattern repeats for each mandatory common-data value below; only the item
			// name, decimal count and unit change.
			var mdxfRatedPowerNode = mdxfPropertyGroupCommonData.SelectSingleNode("RatedPower");
			var mdxfRatedElement = mdxfRatedPowerNode as XmlElement;
			if (mdxfRatedElement == null || string.IsNullOrEmpty(mdxfRatedElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "RatedPower"));
			}
			// Trimming matters twice: it exposes whitespace-only text for the incomplete branch,
			// and it gives the number parser clean input.
			var mdxfRatedPower = mdxfRatedElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfRatedPower))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				// Reformatted to two decimals in invariant culture, so "3" becomes "3.00", and
				// "7,5", which the invariant parse rejects, stays as text until the comma is
				// replaced with a dot.
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"PN",
					CreateNumericValueWithDecimalDigits(mdxfRatedPower, 2),
					"kW");
			}

			var mdxfRatedSpeedNode = mdxfPropertyGroupCommonData.SelectSingleNode("RatedSpeed");
			var mdxfRatedSpeedElement = mdxfRatedSpeedNode as XmlElement;
			if (mdxfRatedSpeedElement == null || string.IsNullOrEmpty(mdxfRatedSpeedElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "RatedSpeed"));
			}
			var mdxfRatedSpeed = mdxfRatedSpeedElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfRatedSpeed))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"nN",
					CreateNumericValueWithDecimalDigits(mdxfRatedSpeed, 0),
					"rpm");
			}

			// IN keeps three decimals, so "12.5" is written as "12.500".
			var mdxfRatedCurrentNode = mdxfPropertyGroupCommonData.SelectSingleNode("RatedCurrent");
			var mdxfRatedCurrentElement = mdxfRatedCurrentNode as XmlElement;
			if (mdxfRatedCurrentElement == null || string.IsNullOrEmpty(mdxfRatedCurrentElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "RatedCurrent"));
			}
			var mdxfRatedCurrent = mdxfRatedCurrentElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfRatedCurrent))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				// The unit strings here are written to the LXD item as plain text and are not
				// checked against the value.
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"IN",
					CreateNumericValueWithDecimalDigits(mdxfRatedCurrent, 3),
					"A");
			}

			var mdxfRatedFrequencyNode = mdxfPropertyGroupCommonData.SelectSingleNode("RatedFrequency");
			var mdxfRatedFrequencyElement = mdxfRatedFrequencyNode as XmlElement;
			if (mdxfRatedFrequencyElement == null || string.IsNullOrEmpty(mdxfRatedFrequencyElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "RatedFrequency"));
			}
			var mdxfRatedFrequency = mdxfRatedFrequencyElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfRatedFrequency))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"fN",
					CreateNumericValueWithDecimalDigits(mdxfRatedFrequency, 1),
					"Hz");
			}

			var mdxfRatedVoltageNode = mdxfPropertyGroupCommonData.SelectSingleNode("RatedVoltage");
			var mdxfRatedVoltageElement = mdxfRatedVoltageNode as XmlElement;
			if (mdxfRatedVoltageElement == null || string.IsNullOrEmpty(mdxfRatedVoltageElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "RatedVoltage"));
			}
			var mdxfRatedVoltage = mdxfRatedVoltageElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfRatedVoltage))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"UN",
					CreateNumericValueWithDecimalDigits(mdxfRatedVoltage, 0),
					"V");
			}

			var mdxfRatedCosinePhiNode = mdxfPropertyGroupCommonData.SelectSingleNode("RatedCosinePhi");
			var mdxfRatedCosinePhiElement = mdxfRatedCosinePhiNode as XmlElement;
			if (mdxfRatedCosinePhiElement == null || string.IsNullOrEmpty(mdxfRatedCosinePhiElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "RatedCosinePhi"));
			}
			var mdxfRatedCosinePhi = mdxfRatedCosinePhiElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfRatedCosinePhi))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				// cos phi is stored without a unit, so null is passed for itemUnit.
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"cos phi",
					CreateNumericValueWithDecimalDigits(mdxfRatedCosinePhi, 2),
					null);
			}

			// Imax keeps one decimal, so "40" becomes "40.0".
			var mdxfUltimateMotorCurrentNode = mdxfPropertyGroupCommonData.SelectSingleNode("UltimateMotorCurrent");
			var mdxfUltimateMotorCurrentElement = mdxfUltimateMotorCurrentNode as XmlElement;
			if (mdxfUltimateMotorCurrentElement == null || string.IsNullOrEmpty(mdxfUltimateMotorCurrentElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "UltimateMotorCurrent"));
			}
			var mdxfUltimateMotorCurrent = mdxfUltimateMotorCurrentElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfUltimateMotorCurrent))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"Imax",
					CreateNumericValueWithDecimalDigits(mdxfUltimateMotorCurrent, 1),
					"A");
			}

			var mdxfUltimateMotorSpeedNode = mdxfPropertyGroupCommonData.SelectSingleNode("UltimateMotorSpeed");
			var mdxfUltimateMotorSpeedElement = mdxfUltimateMotorSpeedNode as XmlElement;
			if (mdxfUltimateMotorSpeedElement == null || string.IsNullOrEmpty(mdxfUltimateMotorSpeedElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "UltimateMotorSpeed"));
			}
			var mdxfUltimateMotorSpeed = mdxfUltimateMotorSpeedElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfUltimateMotorSpeed))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"nmax",
					CreateNumericValueWithDecimalDigits(mdxfUltimateMotorSpeed, 0),
					"rpm");
			}

			// optional
			var mdxfMomentOfInertiaNode = mdxfPropertyGroupCommonData.SelectSingleNode("MomentOfInertia");
			// Moment of inertia is optional: a missing or empty element writes no "J" item and
			// leaves InComplete unchanged.
			var mdxfMomentOfInertiaElement = mdxfMomentOfInertiaNode as XmlElement;
			if (mdxfMomentOfInertiaElement != null && !string.IsNullOrEmpty(mdxfMomentOfInertiaElement.InnerText))
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameAllgemeineDaten,
					"J",
					CreateNumericValueWithDecimalDigits(mdxfMomentOfInertiaElement.InnerText.Trim(), 2),
					"kgcm²");
			}
		}

		/// <remarks>
		/// MDSxf remarks:
		/// 
		/// '- Pos. 1 winding resistance RS in Ohm per phase
		/// - Pos. 2 main inductance Lh in mH
		/// - Pos. 3 optional secondary resistance R2 in Ohm per phase 
		/// - Pos. 4 optional secondary leakage inductance L2sigma in mH 
		/// - Pos. 5 optional primary leakage inductance L1sigma in mH
		/// - Pos. 6 optional magnetising current per phase in A
		/// - Pos. 7 optional absolute longitudinal inductance in mH
		/// - Pos. 8 optional absolute transverse inductance in mH'
		/// </remarks>
		private static void CreateMdsPartitionEinsträngigesErsatzschaltbild(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument, string mdxfMotorType)
		{
			// Maps the equivalent-circuit group to per-phase items: Rs with 4 decimals, Lh 1, R2'
			// 4, L1s 3, IµN 2, and Ld and Lq 3 each. StatorResistance and StatorLeakageInductance
			// are mandatory and throw when missing or empty. MutualInductance, RotorResistance and
			// MagnetisingCurrent are required only for asynchronous types and otherwise skipped,
			// and LdAbsolut and LqAbsolut are written only when present.
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var mdxfPropertyGroupEquivalentCircuit = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_EquivalentCircuit");
			if (mdxfPropertyGroupEquivalentCircuit == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_EquivalentCircuit"));
			}

			// Stator resistance uses four decimals, so "0.5" is written as "0.5000".
			var statorResistanceNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("StatorResistance");
			var statorResistanceElement = statorResistanceNode as XmlElement;
			if (statorResistanceElement == null || string.IsNullOrEmpty(statorResistanceElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "StatorResistance"));
			}
			var mdxfStatorResistance = statorResistanceElement.InnerText.Trim();

			// Whitespace-only text reaches this branch, because the check above used the untrimmed
			// text.
			if (string.IsNullOrEmpty(mdxfStatorResistance))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameEinsträngigesErsatzschaltbild,
					"Rs (Strang)",
					CreateNumericValueWithDecimalDigits(mdxfStatorResistance, 4),
					"Ohm");
			}

			// For the optional values the string stays null unless the element holds text, so
			// missing elements and whitespace-only elements are handled alike below.
			string mdxfMutualInductance = null;
			var mdxfMutualInductanceNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("MutualInductance");
			var mdxfMutualInductanceElement = mdxfMutualInductanceNode as XmlElement;
			if (mdxfMutualInductanceElement != null && !string.IsNullOrEmpty(mdxfMutualInductanceElement.InnerText))
			{
				mdxfMutualInductance = mdxfMutualInductanceElement.InnerText.Trim();
			}

			// With MutualInductance absent, a synchronous servo motor gets no "Lh" item and stays
			// complete, while an asynchronous servo or three-phase AC motor is flagged incomplete.
			if (string.IsNullOrEmpty(mdxfMutualInductance))
			{
				if (!string.IsNullOrEmpty(mdxfMotorType) &&
					(mdxfMotorType.Equals("Asynchronous servo motor") ||
					 mdxfMotorType.Equals("Three-phase AC motor")))
				{
					// Tag "MutualInductance" is only mandatory, if MotorType is of 
					// asynchronous servo motor or motor is a three phase AC motor.
					lxdMotor.InComplete = true;
				}
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameEinsträngigesErsatzschaltbild,
					"Lh",
					CreateNumericValueWithDecimalDigits(mdxfMutualInductance, 1),
					"mH");
			}

			// handle R2 
			string mdxfR2 = null;
			// RotorResistance is written under the item name "R2' (Strang)" and follows the same
			// rule as MutualInductance.
			var mdxfSecondaryResistanceNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("RotorResistance");
			var mdxfSecondaryResistanceElement = mdxfSecondaryResistanceNode as XmlElement;
			if (mdxfSecondaryResistanceElement != null && !string.IsNullOrEmpty(mdxfSecondaryResistanceElement.InnerText))
			{
				mdxfR2 = mdxfSecondaryResistanceElement.InnerText.Trim();
			}
			// Tag "RotorResistance" is only mandatory, if MotorType is of 
			// 	Asynchronous servo motor or Three-phase AC motor.

			if (string.IsNullOrEmpty(mdxfR2))
			{
				if (!string.IsNullOrEmpty(mdxfMotorType) &&
					(mdxfMotorType.Equals("Asynchronous servo motor") ||
					 mdxfMotorType.Equals("Three-phase AC motor")))
				{
					lxdMotor.InComplete = true;
				}
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameEinsträngigesErsatzschaltbild,
					"R2' (Strang)",
					CreateNumericValueWithDecimalDigits(mdxfR2, 4),
					"Ohm");
			}

			// Unlike the neighbouring values, stator leakage inductance is mandatory for every
			// motor type.
			var mdxfStatorLeakageInductanceNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("StatorLeakageInductance");
			var mdxfStatorLeakageInductanceElement = mdxfStatorLeakageInductanceNode as XmlElement;
			if (mdxfStatorLeakageInductanceElement == null || string.IsNullOrEmpty(mdxfStatorLeakageInductanceElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "StatorLeakageInductance"));
			}
			var mdxfStatorLeakageInductance = mdxfStatorLeakageInductanceElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfStatorLeakageInductance))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameEinsträngigesErsatzschaltbild,
					"L1s",
					CreateNumericValueWithDecimalDigits(mdxfStatorLeakageInductance, 3),
					"mH");
			}

			// The magnetising current becomes "IµN (Strang)" with two decimals, so "3.1" is
			// written as "3.10".
			string mdxfMagnetisingCurrent = null;
			var mdxfMagnetisingCurrentNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("MagnetisingCurrent");
			var mdxfMagnetisingCurrentElement = mdxfMagnetisingCurrentNode as XmlElement;
			if (mdxfMagnetisingCurrentElement != null && !string.IsNullOrEmpty(mdxfMagnetisingCurrentElement.InnerText))
			{
				mdxfMagnetisingCurrent = mdxfMagnetisingCurrentElement.InnerText.Trim();
			}

			if (string.IsNullOrEmpty(mdxfMagnetisingCurrent))
			{
				if (!string.IsNullOrEmpty(mdxfMotorType) &&
					(mdxfMotorType.Equals("Asynchronous servo motor") ||
					 mdxfMotorType.Equals("Three-phase AC motor")))
				{
					// Tag "MagnetisingCurrent" is only mandatory, if MotorType is of 
					// 	Asynchronous servo motor or Three-phase AC motor.
					lxdMotor.InComplete = true;
				}
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameEinsträngigesErsatzschaltbild,
					"IµN (Strang)",
					CreateNumericValueWithDecimalDigits(mdxfMagnetisingCurrent, 2),
					"A");
			}

			// Ld and Lq never affect InComplete; when absent, no item is written.
			string mdxfLdAbsolut = null;
			var mdxfLdAbsolutNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("LdAbsolut");
			var mdxfLdAbsolutElement = mdxfLdAbsolutNode as XmlElement;
			if (mdxfLdAbsolutElement != null && !string.IsNullOrEmpty(mdxfLdAbsolutElement.InnerText))
			{
				mdxfLdAbsolut = mdxfLdAbsolutElement.InnerText.Trim();
			}

			// These items are not in the sort table for this partition, so sorting leaves their
			// position unchanged.
			if (!string.IsNullOrEmpty(mdxfLdAbsolut))
			{
				// Note: according to the MDXF specification is tag "LdAbsolut" not mandatory
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameEinsträngigesErsatzschaltbild,
					"Ld (absolut)",
					CreateNumericValueWithDecimalDigits(mdxfLdAbsolut, 3),
					"mH");
			}

			string mdxfLqAbsolut = null;
			var mdxfLqAbsolutNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("LqAbsolut");
			var mdxfLqAbsolutElement = mdxfLqAbsolutNode as XmlElement;
			if (mdxfLqAbsolutElement != null && !string.IsNullOrEmpty(mdxfLqAbsolutElement.InnerText))
			{
				mdxfLqAbsolut = mdxfLqAbsolutElement.InnerText.Trim();
			}

			if (!string.IsNullOrEmpty(mdxfLqAbsolut))
			{
				// Note: according to the MDXF specification is tag "LqAbsolut" not mandatory
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameEinsträngigesErsatzschaltbild,
					"Lq (absolut)",
					CreateNumericValueWithDecimalDigits(mdxfLqAbsolut, 3),
					"mH");
			}
		}

		/// <remarks>
		/// MDSxf remarks:
		/// 
		/// - 'The saturation characteristic, equalized by L∆h/Lhn, is mapped with 
		/// Saturation_Lh (1..17) (optional)
		/// </remarks>
		private static void CreateMdsPartitionLhSättigungskennlinie(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument, string mdxfMotorType)
		{
			// Copies up to 17 Lh saturation points into items "L1/Ln" to "L17/Ln", with unit "%"
			// and the trimmed text as value, not reformatted. The property group is mandatory only
			// for asynchronous servo and three-phase AC motors; for other types a missing or empty
			// group adds nothing.
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var mdxfPropertyGroupSaturationLh = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_Saturation_Lh");
			// An empty group still passes this check for asynchronous types; it only has to exist.
			if (!string.IsNullOrEmpty(mdxfMotorType) && 
				(mdxfMotorType.Equals("Asynchronous servo motor") || 
				mdxfMotorType.Equals("Three-phase AC motor")))
			{	
				// Saturation_Lh is mandatory for asynchronous motors.
				if (mdxfPropertyGroupSaturationLh == null)
				{
					throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_Saturation_Lh"));
				}
			}
			// A group with no child nodes returns early, so no partition is created and the sort
			// step finds none.
			if (mdxfPropertyGroupSaturationLh == null || mdxfPropertyGroupSaturationLh.ChildNodes.Count == 0)
			{
				return;
			}

			// Each index is looked up by name, so gaps are allowed: with only Saturation_Lh1 and
			// Saturation_Lh3 present, items "L1/Ln" and "L3/Ln" are written and index 2 is
			// skipped.
			for (var index = 1; index <= 17; index++)
			{
				var mdxfSaturationLh = string.Format("Saturation_Lh{0}", index);
				var mdxfSaturationLhNode = mdxfPropertyGroupSaturationLh.SelectSingleNode(mdxfSaturationLh);
				var mdxfSaturationLhElement = mdxfSaturationLhNode as XmlElement;
				if (mdxfSaturationLhElement == null || string.IsNullOrEmpty(mdxfSaturationLhElement.InnerText))
				{
					continue;
				}

				// The item names match those in the Lss partition, but they go to a different
				// partition, so neither overwrites the other.
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameLhSättigungskennlinie,
					string.Format("L{0}/Ln", index),
					mdxfSaturationLhElement.InnerText.Trim(),
					"%");
			}
		}

		/// <remarks>
		/// MDSxf remarks:
		/// 
		/// - 'The saturation characteristic, equalized by L∆hs/Lsn, is mapped with 
		/// Saturation_Lss (1..17) (optional)
		/// </remarks>
		private static void CreateMdsPartitionLssSättigungskennlinie(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument)
		{
			// Copies up to 17 Lss saturation points into items "L1/Ln" to "L17/Ln" in their own
			// partition. The property group must exist for every motor type, but it may be empty.
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var propertyGroupSaturationLss = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_Saturation_Lss");
			if (propertyGroupSaturationLss == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_Saturation_Lss"));
			}
			// An existing but empty group adds nothing and leaves InComplete unchanged.
			if (propertyGroupSaturationLss.ChildNodes.Count == 0)
			{
				return;
			}
			// Values are trimmed but not reformatted; a comma is still turned into a dot when the
			// item is written.
			for (var index = 1; index <= 17; index++)
			{
				var mdxfSaturationLss = string.Format("Saturation_Lss{0}", index);
				var mdxfSaturationLssNode = propertyGroupSaturationLss.SelectSingleNode(mdxfSaturationLss);
				var mdxfSaturationLssElement = mdxfSaturationLssNode as XmlElement;
				if (mdxfSaturationLssElement == null || string.IsNullOrEmpty(mdxfSaturationLssElement.InnerText))
				{
					continue;
				}

				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameLssSättigungskennlinie,
					string.Format("L{0}/Ln", index),
					mdxfSaturationLssElement.InnerText.Trim(),
					"%");
			}
		}

		/// <remarks>
		/// MDSxf remarks:
		/// '- Pos. 1 cut-in speed
		/// - Pos. 2 initial value at cut-in speed
		/// - Pos. 3 end speed
		/// - Pos. 4 end value at end speed
		/// '- Cut-in speed, speed, at which the current derating characteristic of the motor utilisation set starts
		/// - Initial value, current derating (in %) at cut-in speed
		/// - End speed, speed, at which the current derating characteristic of the motor reaches the end value
		/// - End value, end value of the current derating (in %) at end speed
		/// </remarks>
		private static void CreateMdsPartitionS1Kennlinie(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument)
		{
			// Copies the four speed/current-derating pairs of the motor utilization group into the
			// S1 partition. I2t_xN becomes "nN/nn" and I2t_yN becomes "IN/In", both in "%". A
			// missing group throws, while a missing or empty point is skipped.
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var mdxfPropertyGroupMotorUtilization = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_MotorUtilization");
			if (mdxfPropertyGroupMotorUtilization == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_MotorUtilization"));
			}

			// Speed and derating values are handled separately, so a point with only I2t_x2
			// present writes "n2/nn" without "I2/In".
			for (var index = 1; index <= 4; index++)
			{
				// speed values
				var mdxfSpeedValue = string.Format("I2t_x{0}", index);
				var mdxfSpeedValueNode = mdxfPropertyGroupMotorUtilization.SelectSingleNode(mdxfSpeedValue);
				var mdxfSpeedValueElement = mdxfSpeedValueNode as XmlElement;
				if (mdxfSpeedValueElement != null && !string.IsNullOrEmpty(mdxfSpeedValueElement.InnerText))
				{
					CreateLxdMotorDataItem(
						lxdMotor.MotorDataSet,
						LxdMdsPartitionNameS1Kennlinie,
						string.Format("n{0}/nn", index),
						mdxfSpeedValueElement.InnerText.Trim(),
						"%");
				}

				// equal values
				var mdxfEqualValue = string.Format("I2t_y{0}", index);
				var mdxfEqualValueNode = mdxfPropertyGroupMotorUtilization.SelectSingleNode(mdxfEqualValue);
				var mdxfEqualValueElement = mdxfEqualValueNode as XmlElement;
				if (mdxfEqualValueElement != null && !string.IsNullOrEmpty(mdxfEqualValueElement.InnerText))
				{
					CreateLxdMotorDataItem(
						lxdMotor.MotorDataSet,
						LxdMdsPartitionNameS1Kennlinie,
						string.Format("I{0}/In", index),
						mdxfEqualValueElement.InnerText.Trim(),
						"%");
				}
			}
		}

		/// <remarks>
		/// MDSxf remarks:
		/// 
		/// - Temperature sensor type:
		///  - PTC/TK
		///  - PT100
		///  - KTY
		/// -------------------------------------
		/// - Temperature sensor types
		///  - Sensorless
		///  - TK1
		///  - TK3
		///  - TK6
		///  - PT100
		///  - KT81
		///  - KTY83
		///  - KTY84 '
		/// </remarks>
		private static void CreateMdsPartitionTemperatursensor(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument)
		{
			// Writes the sensor type text into a "Sensor" item without a unit. A missing or empty
			// monitoring group writes nothing.
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var mdxfPropertyGroupMotorTemperature = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_MotorTemperatureMonitoring");
			if (mdxfPropertyGroupMotorTemperature == null || mdxfPropertyGroupMotorTemperature.ChildNodes.Count == 0)
			{
				return;
			}

			var mdxfSensorNode = mdxfPropertyGroupMotorTemperature.SelectSingleNode("TemperatureSensorType");
			var mdxfSensorElement = mdxfSensorNode as XmlElement;
			// Only the element's presence is checked, so an empty TemperatureSensorType element
			// produces a "Sensor" item with an empty value.
			if (mdxfSensorElement != null)
			{
				var mdxfTemperatureSensor = mdxfSensorElement.InnerText.Trim();

				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameTemperatursensor,
					"Sensor",
					mdxfTemperatureSensor,
					null);
			}
		}

		/// <remarks>
		/// MDSxf remarks:
		/// 
		/// - Pos. 1 influence of the winding in the overall conversion I2t
		/// - Pos. 2 time constant of the motor winding
		/// - Pos. 3 time constant of the motor laminations
		/// --------------------
		/// - influence of the winding in the overall conversion per I2t in % 
		/// - Default value: 55.30612 % (digital motors), 0.0% (analog motors)
		/// - time constant of the motor winding in min value pair (copper) 
		/// - Default value: 2.49 min (digital motors), 0.25 min' (analog motors)
		/// - time constant of the motor laminations in min value pair (iron) 
		/// - Default value: 11.36 min (digital motors), 10.0 min (analog motors)
		/// </remarks>
		private static void CreateMdsPartitionThermischerMotorschutz(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument)
		{
			// Reads three thermal values from the motor utilization group: the winding influence
			// becomes "Q1e/Qe" with 0 decimals and the winding and lamination time constants
			// become "t1" and "t2" with 1 decimal each. Here a missing element throws, while an
			// element with empty or whitespace text marks the motor incomplete. This is the
			// opposite of the general-data rule, where empty text throws.
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var mdxfPropertyGroupMotorUtilization = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_MotorUtilization");
			// The S1 partition runs earlier and throws when this group is absent, so in the
			// sequence used by CreateLxdMotorDataSet this return is reached only for a group
			// without children.
			if (mdxfPropertyGroupMotorUtilization == null || mdxfPropertyGroupMotorUtilization.ChildNodes.Count == 0)
			{
				return;
			}

			var mdxfInfluenceOfWindingNode = mdxfPropertyGroupMotorUtilization.SelectSingleNode("I2t_InfluenceOfWinding");
			var mdxfInfluenceOfWindingElement = mdxfInfluenceOfWindingNode as XmlElement;
			if (mdxfInfluenceOfWindingElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "I2t_InfluenceOfWinding"));
			}
			var mdxfInfluenceOfWinding = mdxfInfluenceOfWindingElement.InnerText.Trim();

			// Q1e/Qe uses zero decimals, so "55.3" is written as "55".
			if (string.IsNullOrEmpty(mdxfInfluenceOfWinding))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameThermischerMotorschutz,
					"Q1e/Qe",
					CreateNumericValueWithDecimalDigits(mdxfInfluenceOfWinding, 0),
					"%");
			}

			// The time constants keep one decimal, so "2.49" is written as "2.5".
			var mdxfWindingNode = mdxfPropertyGroupMotorUtilization.SelectSingleNode("I2t_ThermalTimeConstantWinding");
			var mdxfWindingElement = mdxfWindingNode as XmlElement;
			if (mdxfWindingElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "I2t_ThermalTimeConstantWinding"));
			}

			var mdxfIt2ThermalTimeConstantWinding = mdxfWindingElement.InnerText.Trim();
			if (string.IsNullOrEmpty(mdxfIt2ThermalTimeConstantWinding))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameThermischerMotorschutz,
					"t1",
					CreateNumericValueWithDecimalDigits(mdxfIt2ThermalTimeConstantWinding, 1),
					"min");
			}

			var mdxfLaminationsNode = mdxfPropertyGroupMotorUtilization.SelectSingleNode("I2t_ThermalTimeConstantLaminations");
			var mdxfLaminationsElement = mdxfLaminationsNode as XmlElement;
			if (mdxfLaminationsElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "I2t_ThermalTimeConstantLaminations"));
			}

			var mdxfIt2ThermalTimeConstantLaminations = mdxfLaminationsElement.InnerText.Trim();
			if (string.IsNullOrEmpty(mdxfIt2ThermalTimeConstantLaminations))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet,
					LxdMdsPartitionNameThermischerMotorschutz,
					"t2",
					CreateNumericValueWithDecimalDigits(mdxfIt2ThermalTimeConstantLaminations, 1),
					"min");
			}
		}

		/// <remarks>
		/// MDSxf remarks:
		/// 
		/// - 'The motor type can be entered in 'group motor type':
		///  -	'Asynchronous motors'
		///  -	'Synchronous servo motor'
		///  -	'Asynchronous servo motors'
		/// </remarks>
		private static void CreateMdsPartitionZusätzlicheMotordaten(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument, string mdxfMotorType)
		{
			// 	additional motor data:
			//  - Motor type
			//  - Rated torque and insulation class
			//  - EMF constant
			//  - Temperature coefficient of the magnets

			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			// Fills the additional data: the motor type label, the rated torque "MN" with 3
			// decimals, the insulation class, the EMF constant "KELL,20°C" with 1 decimal, and the
			// magnet temperature coefficient "TCBr" with 3 decimals. RatedTorque and
			// InsulationClass are mandatory and throw when missing or empty. The EMF constant is
			// optional but marks a synchronous servo motor incomplete when absent, and TCBr is
			// written only when the magnets group exists.
			var mdxfPropertyGroupCommonData = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_CommonData");
			if (mdxfPropertyGroupCommonData == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_CommonData"));
			}

			// LXD tag "Motor Type" for the motor data sets:
			//  - 'Servo-SM'
			//  - 'Servo-ASM'
			//  - 'ASM'

			// use LXD tag "Motor Type" not to be mandatory in UI, but motor type from MDXF mandatory
			if (string.IsNullOrEmpty(mdxfMotorType))
			{
			    // The type is empty only when the MotorType element held just whitespace, since
			    // the general-data step already throws on a missing or truly empty one.
			    lxdMotor.InComplete = true;
			}
			else
			{
    			// Maps the three accepted spellings to the labels "Servo-SM", "Servo-ASM" and
    			// "ASM"; the comparison is exact and case-sensitive.
    			if (mdxfMotorType.Equals("Synchronous servo motor"))
    			{
    				CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameZusätzlicheMotordaten, "Motor Type", "Servo-SM", null);
    			}
                else if (mdxfMotorType.Equals("Asynchronous servo motor"))
    			{
    				CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameZusätzlicheMotordaten, "Motor Type", "Servo-ASM", null);
    			}
    			else if (mdxfMotorType.Equals("Three-phase AC motor"))
    			{
    				CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameZusätzlicheMotordaten, "Motor Type", "ASM", null);
    			}
    			else
    			{
    				// Any other non-empty MotorType stops the conversion here, with a message that
    				// is not localized, unlike the other errors in this class.
    				throw new Exception("Invalid entry for MotorType");
    			}
			}

			// Rated torque keeps three decimals, so "9.5" is written as "9.500".
			var mdxfRatedTorqueNode = mdxfPropertyGroupCommonData.SelectSingleNode("RatedTorque");
			var mdxfRatedTorqueElement = mdxfRatedTorqueNode as XmlElement;
			if (mdxfRatedTorqueElement == null || string.IsNullOrEmpty(mdxfRatedTorqueElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "RatedTorque"));
			}
			var mdxfRatedTorque = mdxfRatedTorqueElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfRatedTorque))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameZusätzlicheMotordaten, "MN", CreateNumericValueWithDecimalDigits(mdxfRatedTorque, 3), "Nm");
			}

			var mdxfInsulationClassNode = mdxfPropertyGroupCommonData.SelectSingleNode("InsulationClass");
			var mdxfInsulationClassElement = mdxfInsulationClassNode as XmlElement;
			if (mdxfInsulationClassElement == null || string.IsNullOrEmpty(mdxfInsulationClassElement.InnerText))
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "InsulationClass"));
			}
			var mdxfInsulationClass = mdxfInsulationClassElement.InnerText.Trim();

			if (string.IsNullOrEmpty(mdxfInsulationClass))
			{
				lxdMotor.InComplete = true;
			}
			else
			{
				// The insulation class is copied as text without reformatting or unit.
				CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameZusätzlicheMotordaten, "Iso.Cl.", mdxfInsulationClass, null);
			}

			// optional according to description is:
			//		"Characteristic constant at 20 °C at magnetisation temperature (EMF constant; EMF constant at 20 °C). If you specify the EMF 
			// 		constant incorrect, the position and speed controller do not work at all or only really bad, because the detected voltage is 
			// 		not added to the output voltage."
			string mdxfEmfConstant = null;
			// The EMF constant is read from the equivalent-circuit group, not from common data, so
			// the group is looked up again here.
			var mdxfPropertyGroupEquivalentCircuit = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_EquivalentCircuit");
			if (mdxfPropertyGroupEquivalentCircuit == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "PropertyGroup_EquivalentCircuit"));
			}
			var mdxfEmfConstantNode = mdxfPropertyGroupEquivalentCircuit.SelectSingleNode("EmfConstant");
			var mdxfEmfConstantElement = mdxfEmfConstantNode as XmlElement;
			if (mdxfEmfConstantElement != null && !string.IsNullOrEmpty(mdxfEmfConstantElement.InnerText))
			{
				mdxfEmfConstant = mdxfEmfConstantElement.InnerText.Trim();
			}

			// For asynchronous types a missing EMF constant is ignored; only a synchronous servo
			// motor is then flagged incomplete.
			if (string.IsNullOrEmpty(mdxfEmfConstant))
			{
				// Note: a missing EMF constant flags the resulting LXD user motor 
				//		 as incomplete for synchronous servo motors.
				if (!string.IsNullOrEmpty(mdxfMotorType) && mdxfMotorType.Equals("Synchronous servo motor"))
				{
					lxdMotor.InComplete = true;
				}
			}
			else
			{
				CreateLxdMotorDataItem(
					lxdMotor.MotorDataSet, 
					LxdMdsPartitionNameZusätzlicheMotordaten, 
					"KELL,20°C",
					CreateNumericValueWithDecimalDigits(mdxfEmfConstant, 1),
					"V/1000rpm");
			}

			// The magnets group is optional, but once it exists the temperature coefficient inside
			// it becomes mandatory and its absence throws.
			var mdxfPropertyGroupBehaviorOfMagnets = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_BehaviorOfMagnets") as XmlElement;
			if (mdxfPropertyGroupBehaviorOfMagnets != null)
			{
				var mdxfMagnetsTemperatureCoefficientNode = mdxfPropertyGroupBehaviorOfMagnets.SelectSingleNode("Magnets_TemperatureCoefficient");
				var mdxfMagnetsTemperatureCoefficientElement = mdxfMagnetsTemperatureCoefficientNode as XmlElement;
				if (mdxfMagnetsTemperatureCoefficientElement == null || string.IsNullOrEmpty(mdxfMagnetsTemperatureCoefficientElement.InnerText))
				{
					throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingOrInvalidEntry, "Magnets_TemperatureCoefficient"));
				}
				// Not trimmed, but the Float number style used for parsing accepts leading and
				// trailing whitespace, so numeric text still gets three decimals.
				var mdxfMagnetsTemperatureCoefficient = mdxfMagnetsTemperatureCoefficientElement.InnerText;

				CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameZusätzlicheMotordaten, "TCBr", CreateNumericValueWithDecimalDigits(mdxfMagnetsTemperatureCoefficient, 3), "%/°C");
			}
		}

		/// <summary>
		/// Copies up to four current/kT point pairs from the magnets group into the Kt partition.
		/// MagnetCurrentCharacteristic_xN becomes "IN/I0" and _yN becomes "kTN/kT0", both in "%"
		/// and not reformatted. A missing group adds nothing, and missing or empty points are
		/// skipped one by one.
		/// </summary>
		private static void CreateMdsPartitionStromabhängigkeitKtFaktor(LXDMotor lxdMotor, XmlDocument mdxfXmlDocument)
		{
			if (mdxfXmlDocument?.DocumentElement == null)
			{
				throw new Exception(Definitions.GetFormattedString(MdxfResources.MissingElement, "MotorDataExchangeFormat"));
			}
			var mdxfPropertyGroupBehaviorOfMagnets = mdxfXmlDocument.DocumentElement.SelectSingleNode("Motor/PropertyGroup_BehaviorOfMagnets");
			if (mdxfPropertyGroupBehaviorOfMagnets == null)
			{
				return;
			}

			// As in the S1 partition, the x and y values of a point are independent, so a lone y3
			// produces only "kT3/kT0".
			for (var index = 1; index <= 4; index++)
			{
				// current values
				var mdxfCurrentValue = string.Format("MagnetCurrentCharacteristic_x{0}", index);
				var mdxfCurrentValueNode = mdxfPropertyGroupBehaviorOfMagnets.SelectSingleNode(mdxfCurrentValue);
				var mdxfCurrentValueElement = mdxfCurrentValueNode as XmlElement;
				if (mdxfCurrentValueElement != null && !string.IsNullOrEmpty(mdxfCurrentValueElement.InnerText))
				{
					CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameStromabhängigkeitKtFaktor, string.Format("I{0}/I0", index), mdxfCurrentValueElement.InnerText.Trim(), "%");
				}

				// equal values
				var mdxfEqualValue = string.Format("MagnetCurrentCharacteristic_y{0}", index);
				var mdxfEqualValueNode = mdxfPropertyGroupBehaviorOfMagnets.SelectSingleNode(mdxfEqualValue);
				var mdxfEqualValueElement = mdxfEqualValueNode as XmlElement;
				if (mdxfEqualValueElement != null && !string.IsNullOrEmpty(mdxfEqualValueElement.InnerText))
				{
					CreateLxdMotorDataItem(lxdMotor.MotorDataSet, LxdMdsPartitionNameStromabhängigkeitKtFaktor, string.Format("kT{0}/kT0", index), mdxfEqualValueElement.InnerText.Trim(), "%");
				}
			}
		}
		#endregion

		/// <summary>
		/// Central writer for every motor data item. It looks up or creates the partition by name,
		/// removes an existing item with the same name, and writes the value with each comma
		/// replaced by a dot. Because partitions are created only here, a partition exists only
		/// once at least one item has been written to it.
		/// </summary>
		private static void CreateLxdMotorDataItem(LXDMotorDataSet lxdMotorDataSet, string partitionName, string itemName, 
			string itemValue, string itemUnit) 
		{
			// Both checks throw ArgumentNullException, including for an empty partition name.
			if (lxdMotorDataSet == null)
			{
				throw new ArgumentNullException("lxdMotorDataSet");
			}
			if (string.IsNullOrEmpty(partitionName))
			{
				throw new ArgumentNullException("partitionName");
			}

			// in case of double assignments only the last entry takes precedence over previous entries
			var partition = lxdMotorDataSet.GetPartition(partitionName) ?? lxdMotorDataSet.CreatePartition(partitionName);
			// With an existing item removed first, writing "PN" twice leaves only the second
			// value.
			var motorDataItem = partition.GetItem(itemName);
			if (motorDataItem != null)
			{
				partition.RemoveChild(motorDataItem);
			}
			// LXD standard wants "." for decimal point in all locales -> partially generic approach here
			partition.CreateMotorDataItem(itemName, itemValue.Replace(",", "."), itemUnit);
		}

		/// <summary>
		/// Normalizes a numeric string to a fixed number of decimals using invariant culture. Text
		/// that fails to parse is returned unchanged.
		/// </summary>
		private static string CreateNumericValueWithDecimalDigits(string input, int decimals) 
		{
			double doubleValue;
			// With NumberStyles.Float, "3.14159" and 2 decimals gives "3.14", and "1e3" with 0
			// decimals gives "1000". "1,5" fails because thousands separators are not allowed, so
			// it comes back unchanged, and the caller then turns it into "1.5".
			return double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue)
				? doubleValue.ToString("F" + decimals.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)
				: input;
		}
	}
}
