namespace Lanrovel.AddIn.Device9400.DeviceFiles
{
    using System.Collections.Generic;
    using System.IO;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.DeviceApplication;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Reads a 9400 parameter set file (Par000.psf) as the program writes it: a header of block
    /// offsets, one identity block per controller, slot 1, slot 2 and safety module (product type,
    /// software version, then checksum, length and offset of its parameters), and parameter records
    /// of a length, code, subcode (16 bits each) and the value's bytes.
    /// </summary>
    internal class PsfFileReader
    {
        private const int IdentityLength = 18 + 14;
        private const int BlockOffsetsPosition = 10;
        private const int ParameterBlockCount = 4;

        /// <summary>The values of all parameter blocks, as the device holds them.</summary>
        public IEnumerable<ParameterValue> ReadDeviceApplicationParameterValues(BinaryReader reader, IDevice device)
        {
            var values = new List<ParameterValue>();
            var stream = reader.BaseStream;
            for (var block = 0; block < ParameterBlockCount; block++)
            {
                stream.Position = BlockOffsetsPosition + (block * 2);
                stream.Position = reader.ReadUInt16() + IdentityLength;
                reader.ReadUInt32(); // checksum
                var length = reader.ReadUInt32();
                var first = reader.ReadUInt32();
                if (length == 0 || first == 0)
                {
                    continue;
                }

                stream.Position = first;
                while (stream.Position < first + length)
                {
                    var count = reader.ReadUInt16();
                    var code = reader.ReadUInt16();
                    var subCode = reader.ReadUInt16();
                    var value = DeviceValue(reader.ReadBytes(count));
                    values.Add(new ParameterValue(code, subCode, value, value.GetType()));
                }
            }

            return values;
        }

        /// <summary>The values of the device's parameters that the file holds; the others are left out.</summary>
        public IEnumerable<IParameterValue> ReadLesParameterValues(BinaryReader reader, IDevice device)
        {
            var parameterManager = SystemManager.GetService<ICodeParameterManager>();
            var values = new List<IParameterValue>();
            foreach (var value in ReadDeviceApplicationParameterValues(reader, device))
            {
                var parameter = parameterManager.GetCodeParameter(device, value.Address, value.SubAddress);
                if (parameter != null)
                {
                    values.Add(parameterManager.CreateParameterValue(parameter, null, value.Value));
                }
            }

            return values;
        }

        private static object DeviceValue(byte[] data)
        {
            switch (data.Length)
            {
                case 1:
                    return data[0];
                case 2:
                    return System.BitConverter.ToUInt16(data, 0);
                case 4:
                    return System.BitConverter.ToUInt32(data, 0);
                case 8:
                    return System.BitConverter.ToUInt64(data, 0);
                default:
                    return System.Text.Encoding.ASCII.GetString(data).TrimEnd('\0');
            }
        }
    }
}
