/*
 * Writes a PSF parameter file through the caller's BinaryWriter, whose stream must be seekable and
 * readable and is treated as starting at offset 0. WriteParametersetFile lays down a header of
 * zeroed offset fields, identity sections for the controller, both extension slots and the safety
 * slot, empty OEM sections and a 128-byte gap. It then writes the parameters sorted by CodeId: a
 * basic block, plus one block per fitted module for that module's code range. WriteAtPosition
 * back-patches each placeholder and returns to the end, each block gets its own CRC, and a CRC of
 * the whole stream is appended last.
 */
using Lanrovel.Engineering;
using DorsaVo;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Unity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
	internal class PsfFileGenerator
	{
		private readonly ITracing tracing;

		public PsfFileGenerator()
		{
			tracing = SystemManager.GetTracing(this);
			// LxdDescriptionManager and DeviceModuleManager are used without null checks, so both
			// must be set before WriteParametersetFile runs.
			SystemManager.InjectServices(this);
		}

		[Dependency]
		public ILxdDescriptionManager LxdDescriptionManager { get; set; }

		[Dependency]
		public IDeviceModuleManager DeviceModuleManager { get; set; }

		/// <summary>
		/// Returns false for a null argument, having written nothing, and for any exception, after
		/// which the stream may hold a partly written file.
		/// </summary>
		public bool WriteParametersetFile(BinaryWriter writer
			, IDevice device
			, IEnumerable<IParameterValue> parameterValues)
		{
			if (writer == null || device == null || parameterValues == null)
			{
				return false;
			}

			bool succeeded = true;
			
			try
			{
				// Get the class already loaded from the lxd-file of the device
				LXDDevice LXDDevice = LxdDescriptionManager.GetLxd(device);

				// Fixed field widths; identity strings are zero-padded to them, so each identity
				// section has the same size whether or not a module is fitted.
				const int ProductTypeLength = 18;
				const int SoftwareVersionLength = 14;

				// These stay all zero and fill the unused OEM sections.
				byte[] productType = new byte[ProductTypeLength];
				byte[] softwareVersion = new byte[SoftwareVersionLength];
							
				// Header: two uint16, the uint32 file length at offset 4, nine uint16 section
				// offsets at 8 to 25 and three reserved words, 32 bytes in all.
				writer.Write(Convert.ToUInt16(1)); // DevicetypeID
				writer.Write(Convert.ToUInt16(4)); // Version of the structure of the .PSF
				long fileLength = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // file length
				long setupBasicPosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset basic setup
				long setupControllerPosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset ControllerSetup
				long setupSlotOneModulePosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset Module Slot 1
				long setupSlotTwoModulePosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset Module Slot 2
				long setupSlotSafetyModulePosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset Module safety slot
				long setupControllerOemPosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset ControllerSetupOem
				long setupSlotOneOemPosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset OemSlot 1
				long setupSlotTwoOemPosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset OemSlot 2
				long setupSlotSafetyOemPosition = writer.BaseStream.Position;
				writer.Write((ushort)0); // offset Oem safety slot
				writer.Write((ushort)0); // reserved
				writer.Write((ushort)0); // reserved
				writer.Write((ushort)0); // reserved

				// Identity control card
				byte[] typeKeyArray = GetTypeKeyByteArray(LXDDevice.Identity);
				// The controller name comes from the TypeKeyControlCard property, while the slots
				// use the encoded type.
				byte[] versionArray = GetSoftwareVersionByteArray(LXDDevice.Identity.LanrovelSoftwareIdentification);

				// Each identity section is 18 + 14 bytes plus three uint placeholders, 44 bytes,
				// so after the 32-byte header the controller starts at 32, slot 1 at 76, slot 2 at
				// 120 and the safety slot at 164.
				WriteAtPosition(writer, setupControllerPosition, (ushort)writer.BaseStream.Position);
				writer.Write(typeKeyArray);
				writer.Write(versionArray);

				// Checksum, length and first-parameter offset of the basic block, patched once its
				// parameters are written.
				long parameterBlockBasicChecksumPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // checksum of parameter block
				long parameterBlockBasicSizePosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // length of parameter block
				long parameterBlockBasicPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // offset of first parameter

				// Identity slot 1
				ISlot slot1 = DeviceModuleManager.GetSlot(device, "Slot_ExtensionModule_1");
				IDeviceModule slot1DeviceModule = DeviceModuleManager.GetDeviceModule(slot1);

				// With no module fitted, zero-filled arrays keep the section at its fixed size,
				// and its block placeholders stay zero because isSlot1Module stays false.
				if (slot1DeviceModule == null)
				{
					// Only write empty name an empty version
					typeKeyArray = new byte[ProductTypeLength];
					versionArray = new byte[SoftwareVersionLength];
				}
				else
				{
					LXDDeviceModuleBase lxdSlot1 = LxdDescriptionManager.GetLxd(slot1DeviceModule);
					typeKeyArray = GetProductTypeByteArray(lxdSlot1.Identity.LanrovelSoftwareIdentification);
					versionArray = GetSoftwareVersionByteArray(lxdSlot1.Identity.LanrovelSoftwareIdentification);
				}
						
				WriteAtPosition(writer, setupSlotOneModulePosition, (ushort)writer.BaseStream.Position);
				writer.Write(typeKeyArray);
			    writer.Write(versionArray);

				long slot1BlockBasicChecksumPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // checksum of parameter block
				long slot1BlockBasicSizePosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // length of parameter block
				long slot1BlockBasicPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // offset of first parameter

				// Identity slot 2
				ISlot slot2 = DeviceModuleManager.GetSlot(device, "Slot_ExtensionModule_2");
				IDeviceModule slot2DeviceModule = DeviceModuleManager.GetDeviceModule(slot2);
				if (slot2DeviceModule == null)
				{
					// Only write empty name an empty version
					typeKeyArray = new byte[ProductTypeLength]; 
					versionArray = new byte[SoftwareVersionLength];			
				}
				else
				{
					LXDDeviceModuleBase lxdSlot2 = LxdDescriptionManager.GetLxd(slot2DeviceModule);
					typeKeyArray = GetProductTypeByteArray(lxdSlot2.Identity.LanrovelSoftwareIdentification);
					versionArray = GetSoftwareVersionByteArray(lxdSlot2.Identity.LanrovelSoftwareIdentification);
				}				
						
				WriteAtPosition(writer, setupSlotTwoModulePosition, (ushort)writer.BaseStream.Position);
				writer.Write(typeKeyArray);
                writer.Write(versionArray);

				long slot2BlockBasicChecksumPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // checksum of parameter block
				long slot2BlockBasicSizePosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // length of parameter block
				long slot2BlockBasicPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // offset of first parameter

				// Identity slot safety
				ISlot slotSafety = DeviceModuleManager.GetSlot(device, "Slot_SafetyModule");
				IDeviceModule slotSafetyDeviceModule = DeviceModuleManager.GetDeviceModule(slotSafety);
				if (slotSafetyDeviceModule == null)
				{
					typeKeyArray = new byte[ProductTypeLength];
					versionArray = new byte[SoftwareVersionLength];	
				}
				else
				{
					LXDDeviceModuleBase lxdSlotSafety = LxdDescriptionManager.GetLxd(slotSafetyDeviceModule);
					typeKeyArray = GetProductTypeByteArray(lxdSlotSafety.Identity.LanrovelSoftwareIdentification);
					versionArray = GetSoftwareVersionByteArray(lxdSlotSafety.Identity.LanrovelSoftwareIdentification);
				}

				// Write name and version of the safety slot, empty if no module is fitted
				WriteAtPosition(writer, setupSlotSafetyModulePosition, (ushort)writer.BaseStream.Position);
				writer.Write(typeKeyArray);
				writer.Write(versionArray);

				long slotSafetyBlockBasicChecksumPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // checksum of parameter block
				long slotSafetyBlockBasicSizePosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // length of parameter block
				long slotSafetyBlockBasicPosition = writer.BaseStream.Position;
				writer.Write(Convert.ToUInt32(0)); // offset of first parameter

				// Not used parts are empty
				WriteAtPosition(writer, setupControllerOemPosition, (ushort)writer.BaseStream.Position);
				writer.Write(productType);
				writer.Write(softwareVersion);
				writer.Write(Convert.ToUInt32(0));
				WriteAtPosition(writer, setupSlotOneOemPosition, (ushort)writer.BaseStream.Position);
				writer.Write(productType);
				WriteAtPosition(writer, setupSlotTwoOemPosition, (ushort)writer.BaseStream.Position);
				writer.Write(productType);
				WriteAtPosition(writer, setupSlotSafetyOemPosition, (ushort)writer.BaseStream.Position);
				writer.Write(softwareVersion);
				writer.Write(Convert.ToUInt32(0));
				
				writer.Write(new byte[128]); // empty block inserted
				WriteAtPosition(writer, setupBasicPosition, (ushort)writer.BaseStream.Position);

				// A slot gets its own parameter block only when its LXD is an LXDDeviceModule; any
				// other LXDDeviceModuleBase leaves its codes in the basic block.
				bool isSlot1Module = false;
				if (slot1DeviceModule != null)
				{
					isSlot1Module = (LxdDescriptionManager.GetLxd(slot1DeviceModule) is LXDDeviceModule);
				}

				bool isSlot2Module = false;
				if (slot2DeviceModule != null)
				{
					isSlot2Module = (LxdDescriptionManager.GetLxd(slot2DeviceModule) is LXDDeviceModule);
				}

				// The safety block is written only for the single encoded type HasActiveElements
				// compares against.
				bool isSlotSafetyModule = HasActiveElements(slotSafetyDeviceModule);				

				// Sorting by CodeId fixes the tuple order inside every block. Add throws on a
				// duplicate id and the cast throws when an Id is not a CodeId; either ends the
				// method with false.
				SortedList<CodeId, IParameterValue> parameterList = new SortedList<CodeId, IParameterValue>();

				foreach(var pValue in parameterValues)
				{
					parameterList.Add((CodeId)pValue.Parameter.Id, pValue);
				}

				long parametersPosition = writer.BaseStream.Position;
				// Block offsets are absolute stream positions stored as uint, unlike the uint16
				// section offsets in the header.
				WriteAtPosition(writer, parameterBlockBasicPosition, System.Convert.ToUInt32(parametersPosition));

				// parameter save checksum
				uint checksum = uint.MaxValue;

				// basic parameters
				foreach (var parameter in parameterList)
				{
					var parameterId = parameter.Key;
					var parameterValue = parameter.Value;

					// Only write parameters of the basic codes
					if (
						!(isSlot1Module && (parameterId.Code >= 13000 && parameterId.Code < 14000)) &&
						!(isSlot2Module && (parameterId.Code >= 14000 && parameterId.Code < 15000)) &&
						!(isSlotSafetyModule && (parameterId.Code >= 15000 && parameterId.Code < 15200)))
					{
						// Reached unless the code lies in 13000-13999, 14000-14999 or 15000-15199
						// and the matching module has its own block; with no module in slot 1, for
						// example, code 13005 is written here.
						checksum = WriteParameter(writer, parameterValue, checksum);
					}
				}

				// The block checksum covers only this block's tuples, chained from uint.MaxValue,
				// and the length is the bytes written since parametersPosition.
				WriteAtPosition(writer, parameterBlockBasicChecksumPosition, checksum);
				WriteAtPosition(writer, parameterBlockBasicSizePosition, System.Convert.ToUInt32(writer.BaseStream.Position - parametersPosition));

				// parameters for slot 1 module
				if (isSlot1Module)
				{
					// Module blocks follow one another as slot 1, slot 2, safety; an absent block
					// leaves its checksum, length and offset at zero.
					long slot1Position = writer.BaseStream.Position;
					WriteAtPosition(writer, slot1BlockBasicPosition, System.Convert.ToUInt32(slot1Position));

					checksum = uint.MaxValue;
					foreach (var parameter in parameterList)
					{
						var parameterId = parameter.Key;
						var parameterValue = parameter.Value;

						if (parameterId.Code >= 13000 && parameterId.Code < 14000)
						{
							checksum = WriteParameter(writer, parameterValue, checksum);
						}
					}

					WriteAtPosition(writer, slot1BlockBasicChecksumPosition, checksum);
					WriteAtPosition(writer, slot1BlockBasicSizePosition, System.Convert.ToUInt32(writer.BaseStream.Position - slot1Position));
				}

				// parameters for slot 2 module
				if (isSlot2Module)
				{
					long slot2Position = writer.BaseStream.Position;
					WriteAtPosition(writer, slot2BlockBasicPosition, System.Convert.ToUInt32(slot2Position));

					checksum = uint.MaxValue;
					foreach (var parameter in parameterList)
					{
						var parameterId = parameter.Key;
						var parameterValue = parameter.Value;

						if (parameterId.Code >= 14000 && parameterId.Code < 15000)
						{
							checksum = WriteParameter(writer, parameterValue, checksum);
						}
					}

					WriteAtPosition(writer, slot2BlockBasicChecksumPosition, checksum);
					WriteAtPosition(writer, slot2BlockBasicSizePosition, System.Convert.ToUInt32(writer.BaseStream.Position - slot2Position));
				}

				// parameters for safety module
				if (isSlotSafetyModule)
				{
					// active elements
					long safetyModulePosition = writer.BaseStream.Position;
					WriteAtPosition(writer, slotSafetyBlockBasicPosition, System.Convert.ToUInt32(safetyModulePosition));

					checksum = uint.MaxValue;
					foreach (var parameter in parameterList)
					{
						var parameterId = parameter.Key;
						var parameterValue = parameter.Value;

						if (parameterId.Code >= 15000 && parameterId.Code < 15200)
						{
							checksum = WriteParameter(writer, parameterValue, checksum);
						}
					}

					WriteAtPosition(writer, slotSafetyBlockBasicChecksumPosition, checksum);
					WriteAtPosition(writer, slotSafetyBlockBasicSizePosition, System.Convert.ToUInt32(writer.BaseStream.Position - safetyModulePosition));
				}

				// length of the file
				WriteAtPosition(writer, fileLength, (uint)(writer.BaseStream.Length - parametersPosition + 4));
								
				// add checksum to end of file
				BinaryReader reader = new BinaryReader(writer.BaseStream);
				// The file length just written counts from the first parameter to the end plus 4,
				// the size of the CRC appended below; blocks of 1000 bytes from 426 give 1004.
				// Disposing this reader would close the stream it shares with writer, so it is
				// left open.
				reader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

				// This CRC covers every byte written so far, including the patched header, offsets
				// and block checksums.
				checksum = uint.MaxValue;
				byte[] dataByte = new byte[1];

				int numRead = 1;
				while (numRead > 0)
				{
					numRead = reader.Read(dataByte, 0, 1);
					if (numRead == 1)
					{
						checksum = DorsaVo.Checksum.GetCRCChecksum(dataByte, checksum);
					}
				}

				// Seeking to Length appends the CRC as the last four bytes, outside its own input.
				WriteAtPosition(writer, writer.BaseStream.Length, checksum);
			}
			catch (Exception ex)
			{
				// Exceptions are traced and turned into a false result; nothing already written is
				// undone.
				tracing.Exception(ex);
				succeeded = false;
			}

			return succeeded;
		}

		/// <summary>
		/// Returns 18 bytes holding at most 17 ASCII characters of TypeKeyControlCard, so at least
		/// one trailing zero remains; a null identity or an empty property gives all zeros.
		/// </summary>
		private byte[] GetTypeKeyByteArray(LXDIdentity lxdIdentity)
		{
			byte[] result = new byte[18];
			if (lxdIdentity == null)
			{
				return result;
			}

			string typeKeyControlCard = lxdIdentity.GetPropertyValue("TypeKeyControlCard");
			if (string.IsNullOrEmpty(typeKeyControlCard))
			{
				return result;
			}

			ASCIIEncoding.ASCII.GetBytes(typeKeyControlCard, 0, Math.Min(typeKeyControlCard.Length, 17), result, 0);

			return result;
		}

		/// <summary>
		/// Same 18-byte, 17-character rule for the encoded type; a null identification gives all
		/// zeros.
		/// </summary>
		private byte[] GetProductTypeByteArray(LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
		{
			byte[] result = new byte[18];
			if (lxdLanrovelSoftwareIdentification == null)
			{
				return result;
			}

			string productType = lxdLanrovelSoftwareIdentification.EncodedType;
			ASCIIEncoding.ASCII.GetBytes(productType, 0, Math.Min(productType.Length, 17), result, 0);

			return result;
		}

		/// <summary>
		/// Formats major and minor as two digits each, so 1.3 becomes 01.03, copied into 14 zeroed
		/// bytes.
		/// </summary>
		private byte[] GetSoftwareVersionByteArray(LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
		{
			byte[] result = new byte[14];
			if (lxdLanrovelSoftwareIdentification == null)
			{
				return result;
			}

			Version version = lxdLanrovelSoftwareIdentification.TypedVersion;
			string encodedVersion = string.Format("{0:D2}.{1:D2}", version.Major, version.Minor);
			ASCIIEncoding.ASCII.GetBytes(encodedVersion, 0, Math.Min(encodedVersion.Length, 11), result, 0);

			return result;
		}

		/// <summary>
		/// Patches a uint16 field, then seeks back to the end so that later writes append.
		/// </summary>
		private static void WriteAtPosition(BinaryWriter writer, long position, ushort data)
		{
			writer.BaseStream.Seek(position, System.IO.SeekOrigin.Begin);
			writer.Write(data);
			writer.BaseStream.Seek(0, System.IO.SeekOrigin.End);
		}

		/// <summary>
		/// uint32 counterpart of the overload above, with the same return to the end.
		/// </summary>
		private static void WriteAtPosition(BinaryWriter writer, long position, uint data)
		{
			writer.BaseStream.Seek(position, System.IO.SeekOrigin.Begin);
			writer.Write(data);
			writer.BaseStream.Seek(0, System.IO.SeekOrigin.End);
		}

		/// <summary>
		/// False when no module is fitted or it has no LXD; otherwise true only for one encoded
		/// type.
		/// </summary>
		private bool HasActiveElements(IDeviceModule safetyModule)
		{
			bool result = false;
			if (safetyModule == null)
			{
				return result;
			}

			LXDDeviceModuleBase safetyLxd = LxdDescriptionManager.GetLxd(safetyModule);
			if (safetyLxd == null)
			{
				return result;
			}

			return safetyLxd.Identity.LanrovelSoftwareIdentification.EncodedType == "E94AYAD";
		}

		/// <summary>
		/// Writes one tuple: uint16 byte count, uint16 code, uint16 subcode, then the data, feeding
		/// each part to the CRC in that order. All conversions run before the first write, so an
		/// unconvertible value is traced and skipped, leaving stream and checksum unchanged.
		/// </summary>
		private uint WriteParameter(BinaryWriter writer, IParameterValue parameterValue, uint checksum)
		{
			try
			{
				CodeId pId = (CodeId)parameterValue.Parameter.Id;

				byte[] dataBytes = GetDataBytes(parameterValue);
				ushort count = Convert.ToUInt16(dataBytes.Length);
				ushort index = Convert.ToUInt16(pId.Code);
				ushort subIndex = Convert.ToUInt16(pId.SubCode);

				// write the different parts of the tuple separately into the stream
				checksum = Write(writer, BitConverter.GetBytes(count), checksum);
				checksum = Write(writer, BitConverter.GetBytes(index), checksum);
				checksum = Write(writer, BitConverter.GetBytes(subIndex), checksum);
				checksum = Write(writer, dataBytes, checksum);
			}
			catch (Exception ex)
			{
				tracing.Exception(ex);
			}

			return checksum;
		}
		
		/// <summary>
		/// Writes the bytes and continues the CRC from checksum over exactly those bytes.
		/// </summary>
		private static uint Write(BinaryWriter writer, byte[] data, uint checksum)
		{
			writer.Write(data);

			return Checksum.GetCRCChecksum(data, checksum);
		}

		/// <summary>
		/// Unboxes DeviceValue by ItemDataType; the boxed type must match the cast exactly or
		/// InvalidCastException is thrown. Int8 becomes an unsigned byte, SInt8 the first byte of
		/// BitConverter's output, strings use Encoding.Default. An Octet value that is not a byte
		/// array gives null, and unlisted types throw IOException; WriteParameter's catch absorbs
		/// both.
		/// </summary>
		private byte[] GetDataBytes(IParameterValue parameterValue)
		{
			var parameter = parameterValue.Parameter;

			if (parameter.ItemDataType == ItemDataType.Int8)
			{
				return new byte[] { (byte)parameterValue.DeviceValue };
			}
			else if (parameter.ItemDataType == ItemDataType.UInt16)
			{
				return BitConverter.GetBytes((UInt16)parameterValue.DeviceValue);
			}
			else if (parameter.ItemDataType == ItemDataType.UInt32)
			{
				return BitConverter.GetBytes((UInt32)parameterValue.DeviceValue);
			}
			else if (parameter.ItemDataType == ItemDataType.UInt64)
			{
				return BitConverter.GetBytes((UInt64)parameterValue.DeviceValue);
			}
			else if (parameter.ItemDataType == ItemDataType.SInt8)
			{
				byte[] bytes = BitConverter.GetBytes((sbyte)parameterValue.DeviceValue);
				return new byte[] { bytes[0] };
			}
			else if (parameter.ItemDataType == ItemDataType.SInt16)
			{
				return BitConverter.GetBytes((Int16)parameterValue.DeviceValue);
			}
			else if (parameter.ItemDataType == ItemDataType.SInt32)
			{
				return BitConverter.GetBytes((int)parameterValue.DeviceValue);
			}
			else if (parameter.ItemDataType == ItemDataType.SInt64)
			{
				return BitConverter.GetBytes((Int64)parameterValue.DeviceValue);
			}
			else if (parameter.ItemDataType == ItemDataType.String)
			{
				return Encoding.Default.GetBytes((string)parameterValue.DeviceValue);
			}
			else if (parameter.ItemDataType == ItemDataType.Octet)
			{
				return parameterValue.DeviceValue as byte[];
			}

			throw new IOException("No type conversion for " + parameter.ItemDataType.ToString());
		}
	}
}
