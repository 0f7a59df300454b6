/*
 * Talks a framed serial boot protocol with the 8400 family and its sub-units. It wakes the loader,
 * queries identification, address tables, memory and loader or hardware info, erases flash,
 * downloads images block by block, checks the loaded firmware and restarts units. Each public call
 * maps its Components8400 value to a gateway code, swapping timeouts where needed, and sends
 * through SyncWrite, which frames the payload with ExtendMsg. Replies come through SyncRead, which
 * takes the header from GetReceiveDataLength, checks the CRC when enabled and strips the framing.
 * Status and trace text go to the shared message queue, and download progress raises
 * ProgressChangedEx.
 */
namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Linq;
    using Lanrovel.Model.Firmware;
    using System.Globalization;

    /// <summary>
    /// Boot Class for 8400
    /// </summary>
    internal class BootProtocol8400
    {
        /// <summary>
        /// Selects the unit a request is routed to. Every switch in this class maps C8400Cu to
        /// gateway code 0, which means no routing byte. C8400Bu maps to 2, C8400Cu2 to 3, C8400Mci1
        /// to 4, CEeprom to 6 and CFpga to 7. ExtendMsg turns each code into the byte stored at
        /// header position 3.
        /// </summary>
        public enum Components8400
        {
            /// <summary>
            /// 8400 CommunicationUnit
            /// </summary>
            C8400Cu = 1,

            /// <summary>
            /// 8400 Backup Unit
            /// </summary>
            C8400Bu = 2,

            /// <summary>
            /// 8400 2nd Fieldbus
            /// </summary>
            C8400Cu2 = 3,

            C8400Mci1 = 4,

            /// <summary>
            /// No switch in this class has a case for this value, so passing it gives each method's
            /// default result without any telegram being sent.
            /// </summary>
            C8400Mci2 = 5,

            CEeprom = 6,

            CFpga = 7,
        }

        /// <summary>
        /// Byte positions inside a telegram header. The start tag is at 0, the length high byte at
        /// 1 and the low byte at 2. The gateway byte at 3 exists only in routed telegrams.
        /// ExtendMsg writes all four positions, and GetReceiveDataLength reads the first three.
        /// </summary>
        private enum MsgHeaderT
        {
            C8400MsgStartTag = 0,

            C8400MsgLengthHigh = 1,

            C8400MsgLengthLow = 2,

            C8400MsgGateway = 3,
        }

        /// <summary>
        /// Steps a download sequence can contain. Within this class only GetTotalFileSize reads
        /// them: the Prog states add an image size, while the Check, Restart and Exit states add
        /// nothing.
        /// </summary>
        public enum DownloadStates
        {
            CExitState,

            CProgIntCu,

            CProgExtCu,

            CProgIntBu,

            CProgIntCu2,

            CProgIntMci1,

            CCheckFwCu,

            CCheckFwBu,

            CCheckFwCu2,

            CCheckFwMci1,

            CRestartBu,

            CRestartCu2,

            CRestartMci1,

            CRestartCu,

            CProgEeprom,

            CCheckEeprom,

            CRestartEeprom,

            CProgFpga,

            CCheckFpga,

            CRestartFpga,
        }
        /// <summary>
        /// Both trace prefixes are padded to the length of "Receive:" plus one, which is nine
        /// characters. Send and receive hex dumps therefore start their byte columns at the same
        /// position in the log.
        /// </summary>
        private const string TraceSend = "Send:";
        private const string TraceReceive = "Receive:";
        /// <summary>
        /// Size of the plain header: the start tag plus two length bytes. The length field in it
        /// counts only the bytes that follow these three, which is why SyncRead adds 3 back to the
        /// announced length.
        /// </summary>
        private const uint C8400MsgHeaderSize = 3;
        /// <summary>
        /// Header size when a gateway byte follows the three plain header bytes. ExtendMsg uses it
        /// to place the payload at index 4, and SyncRead mirrors it by skipping one extra byte in
        /// routed replies.
        /// </summary>
        private const uint C8400MsgHeaderSizeGateway = 4;

        /// <summary>
        /// Source of every timeout, the baud rate, the block sizes and the firmware object used
        /// here. Several methods temporarily switch the adapter to one of its longer read timeouts
        /// and then restore ReadTimeout and WriteTimeout from it.
        /// </summary>
        private readonly IBootProtocol8400 bootProtocol;
        /// <summary>
        /// Shared sink for user, error and debug messages. It may be null, in which case SetMessage
        /// drops everything. Enqueueing takes a lock on this same queue object.
        /// </summary>
        private readonly Queue<IMessageHandler> messageQueue;
        /// <summary>
        /// When true, every outgoing telegram gets a two-byte CRC appended, and every reply must
        /// carry one that passes Crc16Ibm.CheckChecksum. The flag is fixed at construction and
        /// applies to all units alike.
        /// </summary>
        private readonly bool crc;

        /// <summary>
        /// Flash-type selector for EraseFlash and Download8400Bin. Value 1 selects the command
        /// bytes 0x31 for erase and 0x36, 0x35, 0x37 for start, each data block and end.
        /// </summary>
        public const int CInternFlash = 1;

        /// <summary>
        /// Value 2 selects the command bytes 0x41 for erase and 0x46, 0x45, 0x47 for start, data
        /// blocks and end. Any other value makes both methods return before sending.
        /// </summary>
        public const int CExternFlash = 2;

        /// <summary>
        /// Stores the collaborators exactly as given. No communication happens here; every method
        /// receives its adapter as a parameter instead.
        /// </summary>
        public BootProtocol8400(IBootProtocol8400 bootProtocol8400, Queue<IMessageHandler> messageQueueIn, bool crcOn)
        {
            this.bootProtocol = bootProtocol8400;
            this.messageQueue = messageQueueIn;
            this.crc = crcOn;
        }

        /// <summary>
        /// Event for Progress 
        /// </summary>
        public event EventHandler ProgressChangedEx;

        /// <summary>
        /// Cumulative byte count of the image currently being sent. Download8400Bin sets it after
        /// each acknowledged block, starting again for each image because its counter is local to
        /// that call.
        /// </summary>
        private uint downloadProgressEx;

        /// <summary>
        /// Every assignment raises ProgressChangedEx, even when the value does not change. The
        /// handler gets only the sender and empty EventArgs, so subscribers read the count from
        /// this property.
        /// </summary>
        public uint DownloadProgressEx
        {
            get
            {
                return this.downloadProgressEx;
            }

            set
            {
                this.downloadProgressEx = value;
                try
                {
                    // With no subscriber the event field is null and Invoke throws
                    // NullReferenceException. The catch absorbs it, so setting progress never
                    // interrupts a download for lack of listeners.
                    this.ProgressChangedEx.Invoke(this, new EventArgs());
                }
                catch (NullReferenceException)
                {
                }
            }
        }

        /// <summary>
        /// Appends a message to the shared queue. Every status line, error report and hex trace in
        /// this class passes through here.
        /// </summary>
        private void SetMessage(MessageHandler messageHandler)
        {
            if (this.messageQueue == null)
            {
                return;
            }
            // A handler that the queue already contains, judged by MessageHandler's own equality,
            // is not added a second time.
            if (this.messageQueue.Contains(messageHandler))
            {
                return;
            }

            // The enqueue is done under a lock on the queue itself, so other code touching the
            // queue can synchronise on the same object.
            lock (this.messageQueue)
            {
                this.messageQueue.Enqueue(messageHandler);
            }
        }

        /// <summary>
        /// Checks that the selected unit answers: sends the single command byte 0x02 and expects
        /// the one-byte payload 0xA0. Returns 0 on that reply. A short write returns
        /// ER_LMOD_TxErrorChksum, and a reply that is not exactly one payload byte returns
        /// ER_LMOD_RxCheckTagError. A byte other than 0xA0, or a component without a case, returns
        /// -1.
        /// </summary>
        public int StartCommunication(IBootProtocolCommunicationAdapter ftHandle, Components8400 comp)
        {
            ftHandle.ClearRxBuffer();
            // Defaults are applied first, so a call for C8400Cu runs entirely with ReadTimeout.
            // The routed cases below override only the read timeout before the shared exchange.
            ftHandle.SetReadWriteTimeouts(this.bootProtocol.ReadTimeout, this.bootProtocol.WriteTimeout);
            ftHandle.SetFlowCtrl(this.bootProtocol.BaudRate);

            int ret = -1;
            uint gateway = 0;
            switch (comp)
            {
                // The base unit, the second CU and MCI 1 each wait with their own loader timeout
                // from bootProtocol. The write timeout stays at its default.
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        ftHandle.SetReadWriteTimeouts(this.bootProtocol.BootLoaderTimeoutBaseUnit, this.bootProtocol.WriteTimeout);
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        ftHandle.SetReadWriteTimeouts(this.bootProtocol.BootLoaderTimeoutSecondControlUnit, this.bootProtocol.WriteTimeout);
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        ftHandle.SetReadWriteTimeouts(this.bootProtocol.BootLoaderTimeoutMci1, this.bootProtocol.WriteTimeout);
                        goto case Components8400.C8400Cu;
                    }

                // EEPROM and FPGA keep the default read timeout, and each sets it explicitly again
                // before jumping to the shared exchange.
                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        ftHandle.SetReadWriteTimeouts(this.bootProtocol.ReadTimeout, this.bootProtocol.WriteTimeout);
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        ftHandle.SetReadWriteTimeouts(this.bootProtocol.ReadTimeout, this.bootProtocol.WriteTimeout);
                        goto case Components8400.C8400Cu;
                    }

                // Shared exchange for all units. gateway is still 0 only when this case is entered
                // directly, so only the C8400Cu telegram carries no routing byte.
                case Components8400.C8400Cu:
                    byte[] buffer = { 0x02 };
                    uint sizeError = this.SyncWrite(ftHandle, buffer, 1, gateway);
                    // SyncWrite reports the payload size, here 1, only when the whole framed
                    // telegram went out. Any other value means the write failed or was partial.
                    if (1 == sizeError)
                    {
                        byte[] replyBuffer = { 0 };
                        sizeError = this.SyncRead(ftHandle, replyBuffer, 1, gateway, this.crc);

                        // Example: with CRC and gateway 2, SyncRead expects a 1 + 3 + 1 + 2 = 7
                        // byte frame and returns 1 when its single payload byte arrives intact.
                        if (1 == sizeError)
                        {
                            // if unit is in bootloader, a 0xA0 has to be received
                            if (replyBuffer[0] == 0xA0)
                            {
                                ret = 0;
                            }
                        }
                        else
                        {
                            ret = Messages.ER_LMOD_RxCheckTagError;
                        }
                    }
                    else
                    {
                        ret = Messages.ER_LMOD_TxErrorChksum;
                    }

                    // reset to default
                    if (Components8400.C8400Cu != comp)
                    {
                        // C8400Cu never changed the read timeout, so only routed components
                        // restore the defaults here. Later calls then do not inherit a
                        // unit-specific loader timeout.
                        ftHandle.SetReadWriteTimeouts(this.bootProtocol.ReadTimeout, this.bootProtocol.WriteTimeout);
                    }

                    return ret;

                default:
                    return ret;
            }
        }

        /// <summary>
        /// Asks the unit for its last error: sends 0x1A and expects a two-byte payload whose first
        /// byte is 0xB3; the second byte goes to lastError. Returns false, with lastError left at
        /// 0, on a short write, a payload that is not exactly two bytes, another tag, or a
        /// component without a case. No timeouts are changed here.
        /// </summary>
        public bool GetLastError(IBootProtocolCommunicationAdapter ftHandle, out byte lastError, Components8400 comp)
        {
            lastError = 0x00;

            uint gateway = 0;
            switch (comp)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    var buffer = new byte[1];
                    buffer[0] = 0x1A;
                    uint size = this.SyncWrite(ftHandle, buffer, 1, gateway);
                    if (1 == size)
                    {
                        var replyBuffer = new byte[2];
                        // Example: via gateway 2 with CRC, SyncRead expects 2 + 3 + 1 + 2 = 8
                        // frame bytes and returns 2 once both payload bytes are copied.
                        uint sizeError = this.SyncRead(ftHandle, replyBuffer, 2, gateway, this.crc);
                        if (2 == sizeError)
                        {
                            // The tag is checked only after the count matched, so a truncated
                            // reply never reaches lastError.
                            if (replyBuffer[0] == 0xB3)
                            {
                                lastError = replyBuffer[1];
                                return true;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Restarts the main unit through RestartInFlash and posts the outcome. Only the success
        /// text varies, depending on whether bootProtocol.Firmware implements IFirmwarei300. The
        /// return value is RestartInFlash's code unchanged.
        /// </summary>
        public int RestartCu(IBootProtocolCommunicationAdapter ftHandle)
        {
            int ret = this.RestartInFlash(ftHandle, Components8400.C8400Cu);
            if (ret == 0)
            {
                // The type test is done on every call, so replacing bootProtocol.Firmware between
                // calls changes the text of the next success message.
                if (this.bootProtocol.Firmware is IFirmwarei300)
                {
                    this.SetMessage(new MessageHandler("Restart Option Unit", 64));
                }
                else
                {
                    this.SetMessage(new MessageHandler("Restart CU", 29));
                }
            }
            else
            {
                this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "CU restart failed!", 8));
            }

            return ret;
        }

        /// <summary>
        /// Same pattern for the base unit behind gateway code 2. Any nonzero code from
        /// RestartInFlash queues an error message and is returned as is.
        /// </summary>
        public int RestartBu(IBootProtocolCommunicationAdapter ftHandle)
        {
            int ret = this.RestartInFlash(ftHandle, Components8400.C8400Bu);
            if (ret == 0)
            {
                this.SetMessage(new MessageHandler("Restart BU", 30));
            }
            else
            {
                this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "BU restart failed!", 8));
            }

            return ret;
        }

        /// <summary>
        /// Same pattern for the second CU behind gateway code 3. Success and failure each queue
        /// exactly one message before returning.
        /// </summary>
        public int RestartCu2(IBootProtocolCommunicationAdapter ftHandle)
        {
            int ret = this.RestartInFlash(ftHandle, Components8400.C8400Cu2);
            if (ret == 0)
            {
                this.SetMessage(new MessageHandler("Restart 2nd CU", 31));
            }
            else
            {
                this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "2nd CU restart failed!", 8));
            }

            return ret;
        }

        /// <summary>
        /// Only mciIndex 1 is wired to a unit. Any other index sends nothing, returns
        /// ER_BOOT_DownloadFailed and queues the failure text, which names MCI 1 whatever index was
        /// passed.
        /// </summary>
        public int RestartMci(IBootProtocolCommunicationAdapter ftHandle, int mciIndex)
        {
            // Starting from a failure code makes an unsupported index report failure without
            // touching the adapter.
            int ret = Messages.ER_BOOT_DownloadFailed;
            switch (mciIndex)
            {
                case 1:
                    ret = this.RestartInFlash(ftHandle, Components8400.C8400Mci1);
                    break;

                default:
                    break;
            }

            if (ret == 0)
            {
                this.SetMessage(new MessageHandler("Restart MCI 1", 32));
            }
            else
            {
                this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "MCI 1 restart failed!", 8));
            }

            return ret;
        }

        /// <summary>
        /// Same pattern for the EEPROM behind gateway code 6. The result is RestartInFlash's code,
        /// with a message queued for either outcome.
        /// </summary>
        public int RestartEeprom(IBootProtocolCommunicationAdapter ftHandle)
        {
            int ret = this.RestartInFlash(ftHandle, Components8400.CEeprom);
            if (ret == 0)
            {
                this.SetMessage(new MessageHandler("Restart EEPROM", 72));
            }
            else
            {
                this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "EEPROM restart failed!", 8));
            }

            return ret;
        }

        /// <summary>
        /// Same pattern for the FPGA behind gateway code 7. The result is RestartInFlash's code,
        /// with a message queued for either outcome.
        /// </summary>
        public int RestartFpga(IBootProtocolCommunicationAdapter ftHandle)
        {
            int ret = this.RestartInFlash(ftHandle, Components8400.CFpga);
            if (ret == 0)
            {
                this.SetMessage(new MessageHandler("Restart FPGA", 73));
            }
            else
            {
                this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "FPGA restart failed!", 8));
            }

            return ret;
        }

        /// <summary>
        /// Sends the single command byte 0x61 and waits for a one-byte reply, where 0xA0 returns 0.
        /// A NACK (0xA1) and a reply that is not exactly one payload byte both raise nackCount and
        /// resend, and the loop runs while nackCount is at most 3. Any other reply byte stops at
        /// once with ER_LMOD_RxCheckTagError. A short write returns ER_BOOT_RxCheckQuantity without
        /// retrying.
        /// </summary>
        private int RestartInFlash(IBootProtocolCommunicationAdapter ftHandle, Components8400 comp)
        {
            int ret = -1;
            uint gateway = 0;
            switch (comp)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    byte[] buffer = { 0x61 };

                    // Trace of four NACKs: counts 1, 2 and 3 take the first continue and resend.
                    // The fourth makes the count 4 and sets ER_BOOT_NConfirmResponse, and its
                    // continue reaches the while test, which now fails. At most four telegrams are
                    // sent.
                    int nackCount = 0;
                    do
                    {
                        uint size = this.SyncWrite(ftHandle, buffer, 1, gateway);

                        if (1 == size)
                        {
                            byte[] replyBuffer = { 0 };
                            uint sizeError = this.SyncRead(ftHandle, replyBuffer, 1, gateway, this.crc);

                            if (1 == sizeError)
                            {
                                // if OK Message has been received
                                if (replyBuffer[0] == 0xA0)
                                {
                                    ret = 0;
                                    break;
                                }
                                else
                                {
                                    // NACK
                                    if (replyBuffer[0] == 0xA1)
                                    {
                                        nackCount++;
                                        if (nackCount <= 3)
                                        {
                                            // In a do-while, continue jumps to the while
                                            // condition, not straight back to the body, so the
                                            // retry limit is still enforced.
                                            continue;
                                        }

                                        ret = Messages.ER_BOOT_NConfirmResponse;
                                        this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "NACK instead of valid response", 9));
                                        continue;
                                    }

                                    ret = Messages.ER_LMOD_RxCheckTagError;
                                    this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "Unkonwn data received", 9));
                                    break;
                                }
                            }
                            else
                            {
                                // A missing or malformed reply uses the same retry budget as a
                                // NACK. Its code is returned only if no later attempt succeeds or
                                // overwrites it.
                                ret = Messages.ER_BOOT_RxCheckQuantity;
                                nackCount++;
                            }
                        }
                        else
                        {
                            // A failed write ends the restart at once; unlike reply problems, it
                            // consumes no retry.
                            ret = Messages.ER_BOOT_RxCheckQuantity;
                            return ret;
                        }
                    }
                    while (nackCount <= 3);

                    return ret;

                default:
                    return ret;
            }
        }

        /// <summary>
        /// Runs two exchanges with one unit. First, 0x18 asks for up to nine payload bytes; with
        /// tag 0xB0, the bytes after the tag become ekz. Then 0x1D asks for a table of 32-bit
        /// addresses tagged 0xB5. Both ref outputs are reset to empty and zero on entry, so
        /// whatever is not filled stays at those defaults.
        /// </summary>
        public int GetDeviceDataAddresses(IBootProtocolCommunicationAdapter ftHandle, ref String ekz, ref Boot8400Defines.BootInfoAdresses infoAddresses, Components8400 comp)
        {
            // The address exchange runs even when the first exchange failed. Its code overwrites
            // ret, except when its reply arrives complete but with a tag other than 0xB5; then the
            // first exchange's code, or ER_BOOT_Noinit, is returned.
            int ret = Messages.ER_BOOT_Noinit;
            uint gateway = 0;
            switch (comp)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    ekz = string.Empty;
                    infoAddresses = new Boot8400Defines.BootInfoAdresses
                    {
                        PtLoaderInfo = 0,
                        PtHwInfo = 0,
                        PtFwInfo = 0,
                        PtExtFwInfo = 0
                    };

                    byte[] buffer = { 0x18 };
                    uint size = 1;

                    uint sizeError = this.SyncWrite(ftHandle, buffer, size, gateway);
                    if (size == sizeError)
                    {
                        var replyBuffer = new byte[9];
                        uint sizeError2 = this.SyncRead(ftHandle, replyBuffer, 9, gateway, this.crc);
                        // Any payload longer than the tag byte is accepted, and the string takes
                        // the actual count. A full nine-byte reply gives an eight-character ekz. A
                        // complete reply without the 0xB0 tag leaves ret at ER_BOOT_Noinit.
                        if (1 < sizeError2)
                        {
                            // EKZ
                            if (replyBuffer[0] == 0xB0)
                            {
                                // ASCIIEncoding turns any byte above 0x7F into a question mark, so
                                // ekz holds only 7-bit characters.
                                var encoding = new ASCIIEncoding();
                                ekz = encoding.GetString(replyBuffer, 1, (int)sizeError2 - 1);
                                ret = 0;
                            }
                        }
                        else
                        {
                            ret = Messages.ER_LMOD_RxCheckTagError;
                        }
                    }
                    else
                    {
                        ret = Messages.ER_LMOD_TxErrorChksum;
                    }

                    // address retrival
                    buffer[0] = 0x1D;
                    // The one-byte request buffer is reused for the second command; only its
                    // content changes.
                    size = 1;

                    sizeError = this.SyncWrite(ftHandle, buffer, size, gateway);
                    if (size == sizeError)
                    {
                        // A direct reply holds the tag plus four 32-bit addresses, 1 + 4 × 4 = 17
                        // bytes. A routed reply holds only three addresses, 13 bytes. Requiring an
                        // exact match makes a direct-length reply fail for routed units, and the
                        // reverse.
                        uint sizeError3 = 17;

                        if (0 < gateway)
                        {
                            sizeError3 -= 4; // cut the 4 address bytes via gateway
                        }

                        var replyBuffer = new byte[sizeError3];
                        uint sizeError2 = this.SyncRead(ftHandle, replyBuffer, sizeError3, gateway, this.crc);
                        if (sizeError3 == sizeError2)
                        {
                            // Addressen
                            if (replyBuffer[0] == 0xB5)
                            {
                                // BitConverter reads in host byte order, so on a little-endian
                                // host the first byte after each offset is the least significant.
                                // The fields start at offsets 1, 5 and 9.
                                infoAddresses.PtLoaderInfo = BitConverter.ToUInt32(replyBuffer, 1);
                                infoAddresses.PtHwInfo = BitConverter.ToUInt32(replyBuffer, 5);
                                infoAddresses.PtFwInfo = BitConverter.ToUInt32(replyBuffer, 9);

                                // PtExtFwInfo is read only for direct telegrams, because a routed
                                // reply ends after PtFwInfo; for routed units it keeps the 0 set
                                // on entry.
                                if (gateway == 0)
                                {
                                    infoAddresses.PtExtFwInfo = BitConverter.ToUInt32(replyBuffer, 13);
                                }

                                ret = 0;
                            }
                        }
                        else
                        {
                            ret = Messages.ER_LMOD_RxCheckTagError;
                        }
                    }
                    else
                    {
                        ret = Messages.ER_LMOD_TxErrorChksum;
                    }

                    return ret;

                default:
                    return ret;
            }
        }

        /// <summary>
        /// Reads memorySize bytes at memoryAddress with command 0x1B, a nine-byte request of
        /// command, four address bytes and four length bytes. Returns the bytes after the 0xB4 tag.
        /// Returns null for address 0, a short write or read, another tag, or a component without a
        /// case. A negative memorySize makes the reply buffer allocation throw.
        /// </summary>
        public byte[] GetMemory(IBootProtocolCommunicationAdapter ftHandle, uint memoryAddress, int memorySize, Components8400 comp)
        {
            byte[] retByte = null;
            uint gateway = 0;
            switch (comp)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    // Address 0 sends nothing and returns null, the same value a failed transfer
                    // gives, so callers cannot tell the two apart.
                    if (memoryAddress != 0)
                    {
                        byte[] buffer = new byte[9];
                        buffer[0] = 0x1B;
                        BitConverter.GetBytes(memoryAddress).CopyTo(buffer, 1);

                        // The address above goes out in host byte order, but the length is
                        // reversed after GetBytes. On a little-endian host, 16 becomes 10 00 00 00
                        // and then 00 00 00 10, most significant byte first.
                        byte[] sizeLittleEndian = BitConverter.GetBytes(memorySize);
                        Array.Reverse(sizeLittleEndian);

                        sizeLittleEndian.CopyTo(buffer, 5);

                        uint size = this.SyncWrite(ftHandle, buffer, 9, gateway);
                        if (9 == size)
                        {
                            // The reply carries one tag byte ahead of the data, so both the buffer
                            // and the expected count are memorySize + 1.
                            byte[] replyBuffer = new byte[1 + memorySize];
                            uint sizeError = this.SyncRead(ftHandle, replyBuffer, (uint)(1 + memorySize), gateway, this.crc);
                            if (1 + memorySize == sizeError)
                            {
                                // Dump
                                if (replyBuffer[0] == 0xB4)
                                {
                                    // Only the data after the tag is returned. A complete reply
                                    // with another tag leaves retByte null.
                                    retByte = new byte[memorySize];
                                    Buffer.BlockCopy(replyBuffer, 1, retByte, 0, memorySize);
                                }
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }

                    return retByte;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Same 0x1B memory read as GetMemory, with a fixed length of 16. It decodes four
        /// host-order 32-bit fields at reply offsets 1, 5, 9 and 13. loaderInfo is written only on
        /// a complete 0xB4 reply. Address 0, and a complete reply with another tag, both return
        /// ER_BOOT_Noinit.
        /// </summary>
        public int GetDeviceDataLoaderInfo(IBootProtocolCommunicationAdapter ftHandle, uint loaderInfoAddress, ref Boot8400Defines.BootLoaderInfo loaderInfo, Components8400 comp)
        {
            int ret = Messages.ER_BOOT_Noinit;
            uint gateway = 0;
            switch (comp)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    if (loaderInfoAddress != 0)
                    {
                        byte[] buffer = new byte[9];
                        buffer[0] = 0x1B;
                        BitConverter.GetBytes(loaderInfoAddress).CopyTo(buffer, 1);

                        // 16 bytes cover the four 32-bit fields decoded below; adding the tag byte
                        // gives the 17-byte reply expected.
                        byte[] sizeLittleEndian = BitConverter.GetBytes(16);
                        Array.Reverse(sizeLittleEndian);

                        sizeLittleEndian.CopyTo(buffer, 5);

                        uint size = this.SyncWrite(ftHandle, buffer, 9, gateway);
                        if (9 == size)
                        {
                            var replyBuffer = new byte[17];
                            uint sizeError = this.SyncRead(ftHandle, replyBuffer, 17, gateway, this.crc);
                            if (17 == sizeError)
                            {
                                // Dump
                                if (replyBuffer[0] == 0xB4)
                                {
                                    loaderInfo.VersionNr = BitConverter.ToUInt32(replyBuffer, 1);
                                    loaderInfo.BuildNr = BitConverter.ToUInt32(replyBuffer, 5);
                                    loaderInfo.SwInterfaceId = BitConverter.ToUInt32(replyBuffer, 9);
                                    loaderInfo.HwInterfaceId = BitConverter.ToUInt32(replyBuffer, 13);
                                    ret = 0;
                                }
                            }
                            else
                            {
                                ret = Messages.ER_LMOD_RxCheckTagError;
                            }
                        }
                        else
                        {
                            ret = Messages.ER_LMOD_TxErrorChksum;
                        }
                    }

                    return ret;

                default:
                    return ret;
            }
        }

        /// <summary>
        /// Same memory read with a length of 12, filling three host-order fields from offsets 1, 5
        /// and 9 of a 13-byte reply. Error codes and the zero-address behaviour match
        /// GetDeviceDataLoaderInfo, and hwInfo is untouched on failure.
        /// </summary>
        public int GetDeviceDataHwInfo(IBootProtocolCommunicationAdapter ftHandle, uint loaderHwAddress, ref Boot8400Defines.BootHwInfo hwInfo, Components8400 comp)
        {
            int ret = Messages.ER_BOOT_Noinit;
            uint gateway = 0;
            switch (comp)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    if (loaderHwAddress != 0)
                    {
                        byte[] buffer = new byte[9];
                        buffer[0] = 0x1B;
                        BitConverter.GetBytes(loaderHwAddress).CopyTo(buffer, 1);

                        // 12 bytes cover three 32-bit fields; with the tag byte the reply is 13.
                        var sizeLittleEndian = BitConverter.GetBytes(12);
                        Array.Reverse(sizeLittleEndian);

                        sizeLittleEndian.CopyTo(buffer, 5);

                        uint size = 9;
                        uint sizeError = this.SyncWrite(ftHandle, buffer, size, gateway);
                        if (size == sizeError)
                        {
                            byte[] replyBuffer = new byte[13];
                            uint sizeError2 = this.SyncRead(ftHandle, replyBuffer, 13, gateway, this.crc);
                            if (13 == sizeError2)
                            {
                                // Dump
                                if (replyBuffer[0] == 0xB4)
                                {
                                    hwInfo.U32CpuId = BitConverter.ToUInt32(replyBuffer, 1);
                                    hwInfo.U32IntFlashSize = BitConverter.ToUInt32(replyBuffer, 5);
                                    hwInfo.U32InfoFromEeprom = BitConverter.ToUInt32(replyBuffer, 9);
                                    ret = 0;
                                }
                            }
                            else
                            {
                                ret = Messages.ER_LMOD_RxCheckTagError;
                            }
                        }
                        else
                        {
                            ret = Messages.ER_LMOD_TxErrorChksum;
                        }
                    }

                    return ret;

                default:
                    return ret;
            }
        }

        /// <summary>
        /// Frames the payload with ExtendMsg, queues a hex dump of the whole telegram as a debug
        /// message, then writes it. Returns 0 when the adapter status is not Ok. Example: a
        /// one-byte payload via gateway 2 with CRC is 1 + 4 + 2 = 7 bytes, and writing all 7
        /// returns 1.
        /// </summary>
        private uint SyncWrite(IBootProtocolCommunicationAdapter ftHandle, byte[] buffer, uint size, uint gateway)
        {
            byte[] telegram = null;
            uint length = 0;
            ExtendMsg(buffer, size, gateway, ref telegram, ref length, this.crc);

            // The dump lists every telegram byte, including header, gateway byte and CRC, as two
            // hex digits followed by a space.
            var trace = TraceSend.PadRight(TraceReceive.Length + 1);
            for (uint i = 0; i < length; i++)
            {
                var s = string.Format(CultureInfo.InvariantCulture, "{0:X2}", telegram[i]);
                s += " ";
                trace += s;
            }

            this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, trace, 99));

            // A non-Ok status returns 0 without looking at the count written.
            var result = ftHandle.Write(telegram, (int)length);
            if (result.Status != Ftdi.Adapter.Status.Ok)
            {
                return 0;
            }
            // result.Value counts telegram bytes, framing included. When it equals the full
            // telegram length, the payload size is returned instead; otherwise the raw written
            // count is returned.
            if (result.Value == length)
            {
                return size;
            }

            return result.Value;
        }

        /// <summary>
        /// Reads one reply frame and copies its payload into buffer. The header comes first, then
        /// the announced body in one read. A complete body is traced, CRC-checked when checkCrc is
        /// set, and everything between the header and the CRC is copied. Returns the payload count,
        /// or 0 on any failure. A partial body returns the announced frame length instead.
        /// </summary>
        private uint SyncRead(IBootProtocolCommunicationAdapter ftHandle, byte[] buffer, uint size, uint gateway, bool checkCrc)
        {
            // Example: a one-byte reply via a gateway with CRC makes expected 1 + 3 + 1 + 2 = 7;
            // direct and without CRC it is 4.
            uint expected = size + C8400MsgHeaderSize;
            if (0 < gateway)
            {
                expected++;
            }

            if (checkCrc)
            {
                expected += 2;
            }

            // A framing, count or status problem in the header returns 0 without reading the body.
            var initResult = this.GetReceiveDataLength(ftHandle);
            if (initResult.Status != Ftdi.Adapter.Status.Ok)
            {
                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "Status reading frame start: {0}", initResult.Status), 99));
                return 0;
            }

            var length = initResult.Value;
            // A body longer than expected minus the header only produces a debug note. The full
            // announced body is still read, and the copy below decides whether it fits.
            if (initResult.Value > expected - 3)  // -3 for message start
            {
                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "More data than expected: 'size in frame' {0} >  'expected'{1}", initResult.Value, expected - 3), 99));
            }
            var result = ftHandle.Read(length);
            if (result.Status != Ftdi.Adapter.Status.Ok)
            {
                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "Status reading frame data: {0}", result.Status), 99));
                return 0;
            }

            // got is the announced frame size. A mismatch with expected is only traced, and
            // callers see it through the returned count. Example: GetLastError via gateway 2 with
            // CRC expects 8, and a header announcing length 5 gives got 8.
            var got = length + 3;  // 3 length bytes not counted in length
            if (expected != got)
            {
                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "Length mismatch: defined: {0}, send: {1}", expected, got), 99));
            }

            // Only a body of exactly the announced length is decoded; anything shorter goes to the
            // trace-only path below.
            if (length == result.Value)
            {
                var commTest = new byte[got];

                Buffer.BlockCopy(initResult.Data.ToArray(), 0, commTest, 0, 3);
                Buffer.BlockCopy(result.Data.ToArray(), 0, commTest, 3, (int)result.Value);

                var traceDebug = TraceReceive.PadRight(TraceReceive.Length + 1);
                for (uint nr = 0; nr < commTest.Length; nr++)
                {
                    var raw = string.Format(CultureInfo.InvariantCulture, "{0:X2}", commTest[nr]);
                    raw += " ";
                    traceDebug += raw;
                }

                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, traceDebug, 99));

                // The payload starts after the header, one byte later when a gateway is used. The
                // reply's gateway byte is skipped, not compared.
                uint offset = C8400MsgHeaderSize;
                if (0 < gateway)
                {
                    offset = C8400MsgHeaderSize + 1;
                }

                // Continuing the example: offset 4, so size2 = 8 − 4 − 2 = 2. If the frame is
                // shorter than the offset plus CRC, the unsigned subtraction wraps and the int
                // cast turns negative. Then BlockCopy throws and the catch returns 0, unless the
                // CRC check has already returned 0.
                uint size2 = got - offset;
                if (checkCrc)
                {
                    size2 -= 2; // Das CRC Byte darf nicht mit kopiert werden

                    // The checksum routine receives the whole assembled frame, header and gateway
                    // byte included. A failed check discards the reply and returns 0.
                    if (!Crc16Ibm.CheckChecksum(commTest))
                    {
                        this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, "Checksum failed", 99));
                        return 0;
                    }
                }

                try
                {
                    // A payload larger than buffer makes BlockCopy throw. That is reported as 0
                    // rather than a truncated copy.
                    Buffer.BlockCopy(commTest, (int)offset, buffer, 0, (int)size2);
                }
                catch (Exception e)
                {
                    this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "Exception during copy buffer {0}", e.Message), 99));
                    return 0;
                }

                return size2;
            }

            // Here the body came back shorter than announced. The partial frame is traced with its
            // missing bytes left at zero, buffer is not filled, and the announced frame length is
            // returned.
            this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "Received: {0}, Expected: {1}", result.Value, initResult.Value), 99));

            var traceDebug2 = TraceReceive.PadRight(TraceReceive.Length + 1);

            if (result.Value > 0)
            {
                var commTest = new byte[got];

                Buffer.BlockCopy(initResult.Data.ToArray(), 0, commTest, 0, 3);
                Buffer.BlockCopy(result.Data.ToArray(), 0, commTest, 3, (int)result.Value);

                for (int nr = 0; nr < commTest.Length; nr++)
                {
                    var raw = string.Format(CultureInfo.InvariantCulture, "{0:X2}", commTest[nr]);
                    raw += " ";
                    traceDebug2 += raw;
                }

                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, traceDebug2, 99));
                return (uint)commTest.Length;
            }

            // result.Value is 0 on this path, so an empty body returns 0 after tracing just the
            // prefix.
            this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, traceDebug2, 99));

            return result.Value;
        }

        /// <summary>
        /// Reads the three header bytes and returns the 16-bit body length in Value, keeping the
        /// raw header bytes in Data. Status becomes Ok only when exactly three bytes arrived and
        /// the first is the start tag 0x5E. Otherwise the preset result is returned, with length 0
        /// and null Data, and the problem is traced. Example: 5E 00 05 gives Value 5.
        /// </summary>
        public IFtdiAdapterResultHandler GetReceiveDataLength(IBootProtocolCommunicationAdapter ftHandle)
        {
            // This preset result is what every failure path returns; only a valid header replaces
            // its Status with Ok.
            var actData = new BootProtocolCommunicationAdapter { Data = null, Value = 0, Status = 17 };
            var result = ftHandle.Read(C8400MsgHeaderSize);

            if (result.Status == Ftdi.Adapter.Status.Ok)
            {
                // Both the reported count and the collection size must be three; either mismatch
                // is traced as a problem instead of being parsed.
                if (result.Value == C8400MsgHeaderSize && result.Data.Count == C8400MsgHeaderSize)
                {
                    if (result.Data[(int)MsgHeaderT.C8400MsgStartTag] == 0x5E)
                    {
                        // The length is big-endian in the header: the byte at index 1 shifted left
                        // by 8, ORed with the byte at index 2. For 00 0B that gives 11.
                        actData.Value = result.Data[(int)MsgHeaderT.C8400MsgLengthLow];
                        actData.Value |= (uint)result.Data[(int)MsgHeaderT.C8400MsgLengthHigh] << 8;

                        // SyncRead copies these three raw bytes ahead of the body to rebuild the
                        // full frame for tracing and the CRC check.
                        actData.Data = new ReadOnlyCollection<byte>(result.Data);
                        actData.Status = Ftdi.Adapter.Status.Ok;
                    }
                    else
                    {
                        SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "Framing error: {0:X2} {1:X2} {2:X2}", result.Data[0], result.Data[1], result.Data[2]), 99));
                    }

                    return actData;
                }
                else
                {
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "PROBLEM: {0}, {1}", result.Value, result.Data.Count), 99));
                }
            }

            return actData;
        }

        /// <summary>
        /// Builds a telegram around msg: start tag 0x5E, length high byte first, an optional
        /// gateway byte, the payload and an optional CRC. The length field counts gateway byte,
        /// payload and CRC, while exLength is the full size. Example: a nine-byte payload with CRC
        /// and no gateway gives exLength 14 and length bytes 00 0B. Via gateway 4 it gives 15 and
        /// 00 0C.
        /// </summary>
        private static void ExtendMsg(byte[] msg, uint length, uint gateway, ref byte[] newMsg, ref uint exLength, bool addCrc)
        {
            uint len = length;
            // Only gateway codes 0, 2, 3, 4, 6 and 7 allocate newMsg, and these are the only codes
            // the methods here pass. The routed cases differ only in the byte stored at position
            // 3.
            switch (gateway)
            {
                case 0:
                    {
                        exLength = length + C8400MsgHeaderSize;
                        if (addCrc)
                        {
                            exLength += 2;
                            len += 2;
                        }

                        newMsg = new byte[exLength];
                        break;
                    }

                case 2:
                    {
                        len++;
                        exLength = length + C8400MsgHeaderSizeGateway;
                        if (addCrc)
                        {
                            exLength += 2;
                            len += 2;
                        }

                        newMsg = new byte[exLength];
                        newMsg[(int)MsgHeaderT.C8400MsgGateway] = 0x01; // Gateway BU
                        break;
                    }

                case 3:
                    {
                        len++;
                        exLength = length + C8400MsgHeaderSizeGateway;
                        if (addCrc)
                        {
                            exLength += 2;
                            len += 2;
                        }

                        newMsg = new byte[exLength];
                        newMsg[(int)MsgHeaderT.C8400MsgGateway] = 0x05; // Gateway 2nd CU
                        break;
                    }

                case 4:
                    {
                        len++;
                        exLength = length + C8400MsgHeaderSizeGateway;
                        if (addCrc)
                        {
                            exLength += 2;
                            len += 2;
                        }

                        newMsg = new byte[exLength];
                        newMsg[(int)MsgHeaderT.C8400MsgGateway] = 0x03; // Gateway MCI 1
                        break;
                    }

                case 6:
                    {
                        len++;
                        exLength = length + C8400MsgHeaderSizeGateway;
                        if (addCrc)
                        {
                            exLength += 2;
                            len += 2;
                        }

                        newMsg = new byte[exLength];
                        newMsg[(int)MsgHeaderT.C8400MsgGateway] = 0x06; // Gateway EEPROM
                        break;
                    }

                case 7:
                    {
                        len++;
                        exLength = length + C8400MsgHeaderSizeGateway;
                        if (addCrc)
                        {
                            exLength += 2;
                            len += 2;
                        }

                        newMsg = new byte[exLength];
                        newMsg[(int)MsgHeaderT.C8400MsgGateway] = 0x07; // Gateway FPGA
                        break;
                    }
            }

            newMsg[(int)MsgHeaderT.C8400MsgStartTag] = 0x5E;
            newMsg[(int)MsgHeaderT.C8400MsgLengthHigh] = (byte)(len >> 8);
            newMsg[(int)MsgHeaderT.C8400MsgLengthLow] = (byte)len;

            // The payload goes directly after the header: index 3, or index 4 behind the gateway
            // byte.
            uint index = C8400MsgHeaderSize;
            if (0 < gateway)
            {
                index = C8400MsgHeaderSizeGateway;
            }

            // CopyTo copies the whole msg array, so length has to equal msg.Length. A longer msg
            // overruns newMsg and throws, and a shorter one leaves zero bytes before the CRC.
            msg.CopyTo(newMsg, index);

            if (!addCrc)
            {
                return;
            }

            // The checksum covers every byte before it, header included. Its two bytes are stored
            // in the order ComputeChecksumBytes returns them, and the covered length is cast to
            // UInt16.
            byte[] chksum = Crc16Ibm.ComputeChecksumBytes(newMsg, (UInt16)(exLength - 2));
            newMsg[exLength - 2] = chksum[0];
            newMsg[exLength - 1] = chksum[1];
        }

        /// <summary>
        /// Erases the chosen flash of the sub-unit, then downloads fwBinBuffer only if the erase
        /// returned 0. goFurther is only ever cleared, on either failure, so on success the
        /// caller's value stays as it was. Returns the first nonzero code, or 0.
        /// </summary>
        public int ProgSingleCtrl(IBootProtocolCommunicationAdapter ftHandle, int flashType8400, Components8400 subDevice, byte[] fwBinBuffer, uint sizeBuffer, ref bool goFurther)
        {
            int ret = this.EraseFlash(ftHandle, flashType8400, subDevice);
            if (ret == 0)
            {
                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "ProgSingleCtrl -EraseFlash: {0} - OK", subDevice), 99));
                // The same flash type and sub-unit pick the download command bytes and gateway, so
                // the image goes to the flash area that was just erased.
                ret = this.Download8400Bin(ftHandle, fwBinBuffer, sizeBuffer, flashType8400, subDevice);
                if (ret == 0)
                {
                    this.SetMessage(new MessageHandler("Download of firmware successful.", 35));
                }
                else
                {
                    // A download failure queues a user-visible error. An erase failure below
                    // queues only a debug line, since EraseFlash has already reported its own
                    // errors.
                    goFurther = false;
                    this.SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "Download of firmware failed.", 8));
                }
            }
            else
            {
                goFurther = false;
                this.SetMessage(new MessageHandler(0, MessageQualityTypes.Debug, string.Format(CultureInfo.InvariantCulture, "ProgSingleCtrl -EraseFlash: {0} - Not OK", subDevice), 99));
            }

            return ret;
        }

        /// <summary>
        /// Sends the erase command for the flash type and waits for 0xA0, with ClearFlashTimeout as
        /// the read timeout, then restores the defaults. Retries follow RestartInFlash: NACKs and
        /// malformed replies share a budget of four attempts. Any other flash type returns -1
        /// before sending. Every failure path ends with ER_BOOT_DeleteIntFlash, also for external
        /// flash.
        /// </summary>
        private int EraseFlash(IBootProtocolCommunicationAdapter ftHandle, int flashType8400, Components8400 subDevice)
        {
            int ret = -1;
            uint gateway = 0;
            switch (subDevice)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    byte[] buffer = new byte[1];
                    // 0xFF is never sent: the flash-type switch below either overwrites it or
                    // returns.
                    buffer[0] = 0xFF;

                    switch (flashType8400)
                    {
                        case CInternFlash:
                            buffer[0] = 0x31;
                            ret = Messages.ER_BOOT_DeleteIntFlash;
                            break;
                        case CExternFlash:
                            buffer[0] = 0x41;
                            ret = Messages.ER_BOOT_DeleteExternFlash;
                            break;

                        default:
                            return ret;
                    }

                    SetMessage(new MessageHandler("Prepare erasing of the flash memory.", 36));

                    // The longer read timeout covers every attempt in the retry loop; the write
                    // timeout stays at its default.
                    uint errClearFlashTimeout = this.bootProtocol.ClearFlashTimeout;
                    ftHandle.SetReadWriteTimeouts(errClearFlashTimeout, this.bootProtocol.WriteTimeout);

                    // Four attempts at most, counting NACKs and replies that are not exactly one
                    // payload byte alike.
                    int nackCount = 0;
                    do
                    {
                        uint size = this.SyncWrite(ftHandle, buffer, 1, gateway);
                        if (1 == size)
                        {
                            byte[] replyBuffer = { 0 };
                            uint sizeError = this.SyncRead(ftHandle, replyBuffer, 1, gateway, this.crc);

                            if (1 == sizeError)
                            {
                                // OK command
                                if (replyBuffer[0] == 0xA0)
                                {
                                    ret = 0;
                                    break;
                                }

                                // NACK command
                                if (replyBuffer[0] == 0xA1)
                                {
                                    nackCount++;
                                    if (nackCount <= 3)
                                    {
                                        continue;
                                    }

                                    ret = Messages.ER_BOOT_DeleteIntFlash;
                                    SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "Error when deleting the flash memory.", 6));
                                    continue;
                                }

                                // A reply byte that is neither OK nor NACK ends the erase at once,
                                // without retrying.
                                ret = Messages.ER_BOOT_DeleteIntFlash;
                                SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "Error when deleting the flash memory.", 6));
                                break;
                            }
                            else
                            {
                                ret = Messages.ER_BOOT_DeleteIntFlash;
                                nackCount++;
                            }
                        }
                        else
                        {
                            ret = Messages.ER_BOOT_DeleteIntFlash;
                            return ret;
                        }
                    }
                    while (nackCount <= 3);

                    /// reset to default
                    ftHandle.SetReadWriteTimeouts(this.bootProtocol.ReadTimeout, this.bootProtocol.WriteTimeout);
                    return ret;

                default:
                    return ret;
            }
        }

        /// <summary>
        /// Three phases on one unit: a start command, the image in blocks through ProgramFlash,
        /// then an end command. Start and end each allow four attempts on a NACK or malformed
        /// reply. The end phase reads with FlashWriteEndTimeout and restores the defaults
        /// afterwards. A failed start or block skips the remaining phases. Returns 0 only when the
        /// end command gets 0xA0.
        /// </summary>
        private int Download8400Bin(IBootProtocolCommunicationAdapter ftHandle, byte[] fwBuffer, uint fwSize,
                                    int flashType8400, Components8400 subDevice)
        {
            int result = Messages.ER_BOOT_BlockWriteFlash;
            // Default block size. MCI 1 and FPGA replace it with their own setting only when that
            // setting is nonzero.
            uint dataBlocksize = this.bootProtocol.BytesPerBlock;
            uint gateway = 0;

            switch (subDevice)
            {
                case Components8400.C8400Bu:
                    gateway = 2;
                    goto case Components8400.C8400Cu;
                case Components8400.C8400Cu2:
                    gateway = 3;
                    goto case Components8400.C8400Cu;
                case Components8400.C8400Mci1:
                    // size is declared in this section but is scoped to the whole switch block.
                    // The FPGA section and the write results below reuse it.
                    uint size = this.bootProtocol.BytesPerBlockMci1;
                    if (size != 0)
                    {
                        dataBlocksize = size;
                    }

                    gateway = 4;
                    goto case Components8400.C8400Cu;
                case Components8400.CEeprom:
                    gateway = 6;
                    goto case Components8400.C8400Cu;
                case Components8400.CFpga:
                    size = this.bootProtocol.BytesPerBlockFpga;
                    if (size != 0)
                    {
                        dataBlocksize = size;
                    }

                    gateway = 7;
                    goto case Components8400.C8400Cu;
                case Components8400.C8400Cu:
                    // Each command byte starts as 0xFF and is replaced by the flash-type switch.
                    // An unknown flash type returns ER_BOOT_BlockWriteFlash before anything is
                    // sent.
                    byte[] startProgram = new byte[] { 0xFF };
                    byte[] transferData = new byte[] { 0xFF };
                    byte[] endDownload = new byte[] { 0xFF };
                    switch (flashType8400)
                    {
                        case CInternFlash:
                            startProgram[0] = 0x36;
                            transferData[0] = 0x35;
                            endDownload[0] = 0x37;
                            break;
                        case CExternFlash:
                            startProgram[0] = 0x46;
                            transferData[0] = 0x45;
                            endDownload[0] = 0x47;
                            break;
                        default:
                            return result;
                    }

                    // Start-phase retry counter; it is reset before the end phase so each phase
                    // gets its own four attempts.
                    var nackCount = 0;
                    var sizeStartProgram = (uint)1;
                    do
                    {
                        size = this.SyncWrite(ftHandle, startProgram, sizeStartProgram, gateway);
                        if (sizeStartProgram == size)
                        {
                            var replyBuffer = new byte[] { 0 };
                            var receivedSize = this.SyncRead(ftHandle, replyBuffer, 1, gateway, this.crc);
                            if (1 == receivedSize)
                            {
                                if (replyBuffer[0] == 0xA0)  // OK response
                                {
                                    this.SetMessage(new MessageHandler("Programming of flash memory initiated.", 37));
                                    result = 0;
                                    break;
                                }

                                if (replyBuffer[0] == 0xA1)  // NACK response
                                {
                                    nackCount++;
                                    if (nackCount <= 3)
                                    {
                                        continue;
                                    }

                                    result = Messages.ER_BOOT_NConfirmResponse;
                                    this.SetMessage(new MessageHandler(result, MessageQualityTypes.Error, "NACK instead of valid response", 7));
                                    continue;
                                }

                                result = Messages.ER_LMOD_RxCheckTagError;
                                this.SetMessage(new MessageHandler(result, MessageQualityTypes.Error, "Unkonwn data received", 7));
                                break;
                            }

                            // Reached when the reply is not exactly one payload byte. This counts
                            // toward the same four-attempt budget as a NACK.
                            result = Messages.ER_BOOT_BlockWriteFlash;
                            nackCount++;
                        }
                        else
                        {
                            result = Messages.ER_BOOT_BlockWriteFlash;
                            return result;
                        }
                    }
                    while (nackCount <= 3);

                    // Example: fwSize 1000 with 256-byte blocks sends 256, 256, 256 and 232 bytes,
                    // and DownloadProgressEx reports 256, 512, 768 and 1000. dataBlocksize shrinks
                    // only for the last block. With fwSize 0 no block is sent, and the end command
                    // follows directly.
                    uint fwWriteCounter = 0;
                    if (result == 0)
                    {
                        this.SetMessage(new MessageHandler("Start download of firmware file.", 38));
                        while (fwWriteCounter < fwSize)
                        {
                            if (fwSize - fwWriteCounter < dataBlocksize)
                            {
                                dataBlocksize = fwSize - fwWriteCounter;
                            }

                            result = this.ProgramFlash(ftHandle, transferData[0], fwBuffer, fwWriteCounter, dataBlocksize, gateway);
                            if (result != 0)
                            {
                                break;
                            }

                            fwWriteCounter += dataBlocksize;
                            this.DownloadProgressEx = fwWriteCounter;
                        }
                    }

                    if (result == 0)
                    {
                        // Reset so the end phase starts from a failure code; only an acknowledged
                        // end command turns it into 0.
                        result = Messages.ER_BOOT_BlockWriteFlash;
                        var flashwriteTimeout = this.bootProtocol.FlashWriteEndTimeout;
                        ftHandle.SetReadWriteTimeouts(flashwriteTimeout, this.bootProtocol.WriteTimeout);
                        nackCount = 0;
                        uint length = 1;
                        do
                        {
                            size = this.SyncWrite(ftHandle, endDownload, length, gateway);
                            if (length == size)
                            {
                                var replyBuffer = new byte[] { 0 };
                                var retLength = this.SyncRead(ftHandle, replyBuffer, 1, gateway, this.crc);
                                if (1 == retLength)
                                {
                                    if (replyBuffer[0] == 0xA0)  // OK command
                                    {
                                        this.SetMessage(new MessageHandler("Programming of flash memory complete.", 39));
                                        result = 0;
                                        break;
                                    }

                                    if (replyBuffer[0] == 0xA1)  // NACK command
                                    {
                                        nackCount++;
                                        if (nackCount <= 3)
                                        {
                                            continue;
                                        }

                                        result = Messages.ER_BOOT_NConfirmResponse;
                                        this.SetMessage(new MessageHandler(result, MessageQualityTypes.Error, "NACK instead of valid response", 8));
                                        continue;
                                    }

                                    result = Messages.ER_LMOD_RxCheckTagError;
                                    this.SetMessage(new MessageHandler(result, MessageQualityTypes.Error, "Unkonwn data received", 8));
                                    break;
                                }

                                result = Messages.ER_BOOT_BlockWriteFlash;
                                nackCount++;
                            }
                            else
                            {
                                result = Messages.ER_BOOT_BlockWriteFlash;
                                return result;
                            }
                        } while (nackCount <= 3);

                        // Reset to default
                        ftHandle.SetReadWriteTimeouts(this.bootProtocol.ReadTimeout, this.bootProtocol.WriteTimeout);
                    }

                    return result;

                default:
                    return result;
            }
        }

        /// <summary>
        /// Sends one data telegram: cmd followed by noBytesBuffer bytes of buffer starting at
        /// offset. buffer must hold offset + noBytesBuffer bytes, or BlockCopy throws. Only NACKs
        /// are retried, up to four sends. An unknown reply byte returns
        /// ER_BOOT_BlockWriteFlashData, a malformed reply ER_BOOT_TransFlashData, and a short write
        /// ER_BOOT_BlockWriteFlash, each without resending.
        /// </summary>
        private int ProgramFlash(IBootProtocolCommunicationAdapter ftHandle, byte cmd, byte[] buffer, uint offset, uint noBytesBuffer, uint gateway)
        {
            int ret = Messages.ER_BOOT_BlockWriteFlashData;
            // Example: a 256-byte block gives a 257-byte payload. With CRC and gateway 4, that
            // becomes a 257 + 4 + 2 = 263 byte telegram whose length field is 260.
            uint bufSize = 1 + noBytesBuffer;

            byte[] newBuffer = new byte[bufSize];
            newBuffer[0] = cmd;

            Buffer.BlockCopy(buffer, (int)offset, newBuffer, 1, (int)noBytesBuffer);

            int nackCount = 0;
            do
            {
                uint size = this.SyncWrite(ftHandle, newBuffer, bufSize, gateway);
                if (bufSize == size)
                {
                    byte[] replyBuffer = { 0 };
                    uint sizeError = this.SyncRead(ftHandle, replyBuffer, 1, gateway, this.crc);

                    // OK acknowledgment
                    if (1 == sizeError)
                    {
                        if (replyBuffer[0] == 0xA0)
                        {
                            ret = 0;
                            break;
                        }

                        // NACK command
                        if (replyBuffer[0] == 0xA1)
                        {
                            nackCount++;
                            if (nackCount <= 3)
                            {
                                continue;
                            }

                            ret = Messages.ER_BOOT_BlockWriteFlashData;
                            SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "NACK instead of valid response", 8));
                            continue;
                        }

                        ret = Messages.ER_BOOT_BlockWriteFlashData;
                        break;
                    }

                    // Reached when the reply is not exactly one payload byte. Unlike the start and
                    // end phases, this ends the block at once without a resend.
                    ret = Messages.ER_BOOT_TransFlashData;
                    break;
                }

                ret = Messages.ER_BOOT_BlockWriteFlash;
                break;
            }
            while (nackCount <= 3);

            return ret;
        }

        /// <summary>
        /// Sends 0x19 and expects a two-byte payload tagged 0xB2; its second byte goes to errorCode
        /// with result 0. A 0xB2 reply missing the second byte, or any byte other than 0xB2 and
        /// 0xA1, gives ER_LMOD_RxCheckTagError. NACKs retry up to four sends. An empty reply or
        /// short write returns immediately, and errorCode stays 0 on every failure.
        /// </summary>
        public int CheckLoadedFw(IBootProtocolCommunicationAdapter ftHandle, out byte errorCode, Components8400 subDevice)
        {
            int ret = -1;
            errorCode = 0;
            var gateway = (uint)0;
            switch (subDevice)
            {
                case Components8400.C8400Bu:
                    {
                        gateway = 2;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu2:
                    {
                        gateway = 3;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Mci1:
                    {
                        gateway = 4;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CEeprom:
                    {
                        gateway = 6;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.CFpga:
                    {
                        gateway = 7;
                        goto case Components8400.C8400Cu;
                    }

                case Components8400.C8400Cu:
                    byte[] buffer = new byte[1];
                    buffer[0] = 0x19;

                    int nackCount = 0;
                    do
                    {
                        uint size = this.SyncWrite(ftHandle, buffer, 1, gateway);

                        if (1 == size)
                        {
                            byte[] replyBuffer = new byte[2];
                            uint sizeError = this.SyncRead(ftHandle, replyBuffer, 2, gateway, this.crc);

                            // One payload byte is enough to enter, so a one-byte NACK reply is
                            // recognised even though two bytes are requested.
                            if (1 <= sizeError)
                            {
                                if (replyBuffer[0] == 0xB2)
                                {
                                    if (2 == sizeError)
                                    {
                                        errorCode = replyBuffer[1];
                                        ret = 0;
                                        break;
                                    }

                                    ret = Messages.ER_LMOD_RxCheckTagError;
                                    break;
                                }
                                else
                                {
                                    // NACK command
                                    if (replyBuffer[0] == 0xA1)
                                    {
                                        nackCount++;
                                        if (nackCount <= 3)
                                        {
                                            continue;
                                        }

                                        ret = Messages.ER_BOOT_NConfirmResponse;
                                        SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "NACK instead of valid response", 10));
                                        continue;
                                    }

                                    ret = Messages.ER_LMOD_RxCheckTagError;
                                    SetMessage(new MessageHandler(ret, MessageQualityTypes.Error, "Unkonwn data received", 10));
                                    break;
                                }
                            }

                            ret = Messages.ER_LMOD_RxCheckTagError;
                            return ret;
                        }

                        ret = Messages.ER_LMOD_TxErrorChksum;
                        return ret;
                    }
                    while (nackCount <= 3);

                    return ret;

                default:
                    return ret;
            }
        }

        /// <summary>
        /// Adds up, in state order, the size MultipleControllerHelper.GetValidFileSize reports for
        /// each programming state. Each state passes its own selector: 1, 2, 4, 8, 16, 64 or 128.
        /// Check, restart and exit states add nothing. A state listed twice is counted twice, and
        /// an empty sequence gives 0.
        /// </summary>
        public static uint GetTotalFileSize(IEnumerable<DownloadStates> states, IEnumerable<ILfwFileSingle> arrayOfBin)
        {
            uint imageSize = 0;
            foreach (DownloadStates actState in states)
            {
                // arrayOfBin is used as is when it already is an IList. Otherwise it is copied
                // into a new list, once per state, because this happens inside the loop.
                IList<ILfwFileSingle> myList = arrayOfBin as IList<ILfwFileSingle> ?? arrayOfBin.ToList();
                switch (actState)
                {
                    case DownloadStates.CProgIntCu:
                        imageSize += MultipleControllerHelper.GetValidFileSize(myList, 1);
                        break;
                    case DownloadStates.CProgExtCu:
                        imageSize += MultipleControllerHelper.GetValidFileSize(myList, 2);
                        break;
                    case DownloadStates.CProgIntBu:
                        imageSize += MultipleControllerHelper.GetValidFileSize(myList, 4);
                        break;
                    case DownloadStates.CProgIntCu2:
                        imageSize += MultipleControllerHelper.GetValidFileSize(myList, 8);
                        break;
                    case DownloadStates.CProgIntMci1:
                        imageSize += MultipleControllerHelper.GetValidFileSize(myList, 16);
                        break;
                    case DownloadStates.CProgEeprom:
                        imageSize += MultipleControllerHelper.GetValidFileSize(myList, 64);
                        break;
                    case DownloadStates.CProgFpga:
                        imageSize += MultipleControllerHelper.GetValidFileSize(myList, 128);
                        break;
                }
            }

            return imageSize;
        }
    }
}
