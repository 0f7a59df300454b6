/*
 * Loads the i700, i900 and i500 oscilloscope tools through ToolLoader and records against the
 * shared frame object. Each recording test gives the tool one signal source, Speed at 0x2000:1,
 * sets up an oscillogram with a trigger, writes the settings and checks what the frame received.
 * It then fills the frame with the device's side of a finished recording and uploads it. For i700
 * and i900 the upload reads a whole recorded file, built here with its checksum. For i500 it reads
 * a parameter buffer and counters set on the frame. A last test checks the tolerance comparison of
 * an unsigned number set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations;
using Xunit;

namespace Lanrovel.Tests.Oscilloscope
{
    /// <summary>
    /// The i-series device tools as ToolLoader loads them from their files, recording against the
    /// frame's device: the recording settings written, the recording uploaded.
    /// </summary>
    [Collection("SystemManager")]
    public class DeviceToolTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh frame with no
        /// commits, files or values left over.
        /// </summary>
        private readonly FrameStandIn _frame = new FrameStandIn();

        private IToolBase LoadTool(string platform)
        {
            // The signal source is built after the tool because it comes from the tool's own model
            // factory and INT number set.
            var tool = ToolLoader.CreateTool(platform, null, _frame);
            var numberSet = tool.GetNumberSet("INT");
            // Speed is a scalable INT source from -1000 to 1000 rpm. The tests look it up by the
            // collection name "DeviceParameters" and by its address.
            _frame.Parameters = tool.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>("DeviceParameters", new List<ISignalSource>
            {
                tool.ModelFactory.CreateSignalSource<IScalableSignalSource>("Speed", numberSet, tool.ModelFactory.CreateAddress<IIndexAddress>(0x2000, 1), numberSet.CreateNumber(-1000), numberSet.CreateNumber(1000), "rpm"),
            });
            return tool;
        }

        /// <summary>
        /// A recorded oscillogram file as the device writes it (version 3): one INT channel,
        /// the values after the trigger first, with its CRC-32 at the end.
        /// </summary>
        private static byte[] RecordedFile(uint triggerIndex, params short[] values)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // BinaryWriter writes these four characters with its default UTF-8 encoding, one byte
            // each.
            writer.Write("LOSC".ToCharArray());
            // Each field is a 32-bit unsigned integer. The first is the version, the third the
            // trigger index and the seventh the number of values.
            foreach (var field in new uint[] { 3, 0, triggerIndex, 0, 0, 0, (uint)values.Length, 1, 0, 50, 56 })
            {
                writer.Write(field);
            }
            writer.Write((ushort)1);
            writer.Write(1f);
            writer.Write((ushort)0x0102);
            // Each value is a 16-bit signed integer, so four values add 8 bytes.
            values.ToList().ForEach(writer.Write);
            var data = stream.ToArray();
            // This is the bitwise CRC-32 with the reflected polynomial 0xEDB88320, starting from
            // all ones.
            var crc = 0xFFFFFFFFu;
            foreach (var b in data)
            {
                crc ^= b;
                for (var bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            // The complemented CRC is appended in the machine's byte order, after all the data
            // bytes.
            return data.Concat(BitConverter.GetBytes(~crc)).ToArray();
        }

        [Theory]
        [InlineData("i700")]
        [InlineData("i900")]
        public void ChannelRecordedWithItsTriggerAndUploadedBack(string platform)
        {
            var tool = LoadTool(platform);
            // Channels on these platforms are numbered from 0, which is why the channel is read
            // back as Channels[0u].
            var channels = Enumerable.Range(0, tool.DeviceFacade.ChannelCount).Select(n => tool.ModelFactory.CreateChannel<IChannel>((uint)n)).ToList();
            channels[0].SignalSource = tool.DeviceFacade.GetSignalSourceCollection("DeviceParameters")[tool.ModelFactory.CreateAddress<IIndexAddress>(0x2000, 1)].Clone();
            var oscillogram = tool.ModelFactory.CreateOscillogram<IOnlineOscillogram>(tool.ModelFactory.CreateChannelList(channels));
            oscillogram.SampleRate = 62500;
            oscillogram.TimeBase = 18750;
            var trigger = tool.ModelFactory.CreateTrigger<IChannelTrigger>();
            trigger.TriggerChannel = channels[0];
            trigger.TriggerEdge = TriggerEdge.Rising;
            trigger.TriggerValue = channels[0].SignalSource.NumberSet.CreateNumber(150);
            // The delay of 25 is written here and is expected back unchanged after the upload.
            trigger.Delay = 25;
            oscillogram.Trigger = trigger;

            tool.DeviceFacade.WriteOscillogramSettings(oscillogram);
            // A single commit shows that the settings were written in one batch.
            Assert.Equal(1, _frame.Commits);
            // The sample rate is expected at address 9733:0 with the same value, 62500.
            Assert.Equal(62500.0, _frame.ParameterValues[tool.ModelFactory.CreateAddress<IIndexAddress>(9733, 0).AsText()].ToDouble());

            // The device recorded four values, the trigger at the second, and is ready again.
            _frame.Files["OszData.bin"] = RecordedFile(1, 100, 200, -300, 400);
            _frame.ParameterValues[tool.ModelFactory.CreateAddress<IIndexAddress>(9750, 0).AsText()] = tool.GetNumberSet("UINT16").CreateNumber(1);
            // The source is cleared, so the Speed name checked below has to come from the upload
            // itself.
            channels[0].SignalSource = null;
            tool.DeviceFacade.UploadOscillogramData(oscillogram);

            Assert.Null(_frame.LastError);
            Assert.True(oscillogram.IsUploaded);
            Assert.Equal(62500ul, oscillogram.SampleRate);
            Assert.Equal("Speed", oscillogram.Channels[0u].SignalSource.Name);
            Assert.Equal(new[] { 100.0, 200.0, -300.0, 400.0 }, oscillogram.Channels[0u].RecordedValues.Select(v => v.Value.ToDouble()));
            var uploaded = Assert.IsAssignableFrom<IChannelTrigger>(oscillogram.Trigger);
            Assert.Equal(TriggerEdge.Rising, uploaded.TriggerEdge);
            Assert.Equal(150.0, uploaded.TriggerValue.ToDouble());
            Assert.Equal(25, uploaded.Delay);
            // Trigger index 1 comes from the file header written by RecordedFile(1, ...).
            Assert.Equal(1, uploaded.TriggerIndex);
        }

        [Fact]
        public void I500ChannelRecordedWithItsTriggerAndUploadedFromTheBuffer()
        {
            var tool = LoadTool("i500");
            // These local helpers make UDINT numbers and the text of addresses at index 9752 for
            // the given subindex.
            INumber Udint(uint value) => tool.GetNumberSet("UDINT").CreateNumber(value);
            string Code(int subIndex) => tool.ModelFactory.CreateAddress<IIndexAddress>(9752, subIndex).AsText();
            // On i500 the channels are numbered from 1, so the recorded channel is read back as
            // Channels[1u].
            var channels = Enumerable.Range(1, tool.DeviceFacade.ChannelCount).Select(n => tool.ModelFactory.CreateChannel<IChannel>((uint)n)).ToList();
            channels[0].SignalSource = tool.DeviceFacade.GetSignalSourceCollection("DeviceParameters")[tool.ModelFactory.CreateAddress<IIndexAddress>(0x2000, 1)].Clone();
            var oscillogram = tool.ModelFactory.CreateOscillogram<IOnlineOscillogram>(tool.ModelFactory.CreateChannelList(channels));
            oscillogram.SampleRate = 250000;
            oscillogram.TimeBase = 75000;
            // Here the trigger watches its own copy of a signal source instead of a channel.
            var trigger = tool.ModelFactory.CreateTrigger<ISignalSourceTrigger>();
            trigger.SignalSource = channels[0].SignalSource.Clone();
            trigger.TriggerEdge = TriggerEdge.Rising;
            trigger.TriggerValue = trigger.SignalSource.NumberSet.CreateNumber(150);
            oscillogram.Trigger = trigger;

            tool.DeviceFacade.WriteOscillogramSettings(oscillogram);
            Assert.Equal(1, _frame.Commits);
            Assert.Equal(1.0, _frame.ParameterValues[Code(8)].ToDouble());
            Assert.Equal((double)0x20000110, _frame.ParameterValues[Code(11)].ToDouble());

            // The device recorded four values of channel 1 into its buffer (one 128-byte chunk)
            // and is no longer recording.
            var buffer = new byte[128];
            // The four shorts take 2 bytes each, so BlockCopy fills the first 8 bytes in the
            // machine's byte order and the rest of the buffer stays zero.
            Buffer.BlockCopy(new short[] { 100, 200, -300, 400 }, 0, buffer, 0, 8);
            _frame.ParameterValues[tool.ModelFactory.CreateAddress<IIndexAddress>(9753, 1).AsText()] = tool.GetNumberSet("BYTEARRAY").CreateNumber(buffer);
            // 128 is the buffer's length and 8 is the number of bytes the four values take.
            _frame.ParameterValues[Code(29)] = Udint(128);
            _frame.ParameterValues[Code(28)] = Udint(8);
            _frame.ParameterValues[Code(27)] = Udint(0);
            _frame.ParameterValues[Code(32)] = Udint(0);
            _frame.ParameterValues[Code(1)] = Udint(0);
            // An empty collection is registered under this name, and Speed must still come back,
            // as the assertions below check.
            _frame.Collections["AllDeviceParameters"] = tool.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>("AllDeviceParameters", new List<ISignalSource>());
            // As in the other recording test, the upload has to restore the signal source by
            // itself.
            channels[0].SignalSource = null;
            tool.DeviceFacade.UploadOscillogramData(oscillogram);

            Assert.Null(_frame.LastError);
            Assert.Equal(250000ul, oscillogram.SampleRate);
            Assert.Equal("Speed", oscillogram.Channels[1u].SignalSource.Name);
            Assert.Equal(new[] { 100.0, 200.0, -300.0, 400.0 }, oscillogram.Channels[1u].RecordedValues.Select(v => v.Value.ToDouble()));
            var uploaded = Assert.IsAssignableFrom<ISignalSourceTrigger>(oscillogram.Trigger);
            Assert.Equal("Speed", uploaded.SignalSource.Name);
            Assert.Equal(TriggerEdge.Rising, uploaded.TriggerEdge);
            Assert.Equal(150.0, uploaded.TriggerValue.ToDouble());
        }

        [Fact]
        public void UnsignedNumbersWithinTheToleranceAreEqual()
        {
            var numbers = LoadTool("i500").GetNumberSet("ULINT");

            // 12 and 10 differ by exactly 2, so a difference equal to the tolerance counts as
            // equal.
            Assert.True(numbers.CreateNumber(12).IsEqualTo(numbers.CreateNumber(10), numbers.CreateNumber(2)));
            // With the smaller number first, the difference of 3 exceeds the tolerance in that
            // direction as well, so the comparison does not count them as equal.
            Assert.False(numbers.CreateNumber(10).IsEqualTo(numbers.CreateNumber(13), numbers.CreateNumber(2)));
        }
    }
}
