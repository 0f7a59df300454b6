/*
 * Implements a request and response parameter protocol on top of a parent link. Each operation
 * builds a request through GciService, sends it with TransmitRqst, collects the framed reply with
 * ReceiveResp, and passes the received bytes back to GciService for decoding. Connect first
 * settles the segment size and the set of supported services. Those values then set how many
 * indices fit in one block request, and whether multi-parameter reads and writes use block
 * services or send one request per parameter. Every exchange in this class holds lock(this) from
 * transmit through receive, so concurrent callers on one instance never interleave frames. A
 * client channel, chosen by a special parameter index, sends caller-built frames and caches the
 * reply for the next read on that index.
 */
namespace Soltano.Protocol.Gci
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Soltano.Driver.Common;
    using Soltano.Driver.Contracts;
    using Soltano.Logger.Contracts;

    /// <summary>Protocol class for Gci
    /// </summary>
    public class ProtocolGci : ProtocolCommon
    {
        /// <summary>Default transmit timeout in ms.</summary>
        private const int TransmitTimeoutDefault = 1000;

        /// <summary>Default receive timeout in ms.</summary>
        private const int ReceiveTimeoutDefault = 1000;

        /// <summary>Default receive timeout for client gci requests in ms.</summary>
        private const int ReceiveTimeoutGciDefault = 10000;

        /// <summary>Size of the response header (GMT, GSV, GMQ, TID, ALEN).</summary>
        private const int GciRespHeaderSize = 8;

        /// <summary>The gci service.</summary>
        private readonly GciService _gciService;

        /// <summary>The receive timeout for client gci requests.</summary>
        private readonly int _receiveTimeoutGci;

        /// <summary>The last stored client gci response.</summary>
        private ReadParameterResult _lastApplGciReadRes;

        /// <summary>The max indices per block.</summary>
        private uint _maxIndicesPerBlock = 16;

        /// Supported services (in this version default values)
        /// <summary>Gets or sets the no device segmsize.
        /// </summary>
        public uint SegmSize { get; set; } = GciConstants.CSafeDefaultSegmSize;

        /// <summary>Gets or sets the supp svc.
        /// </summary>
        public SupportedServices SuppSvc { get; set; } = new SupportedServices(false, false, false, false, false, false);

        /// <summary>Initializes a new instance of the <see cref="ProtocolGci"/> class.
        /// </summary>
        /// <param name="linkParent">parent link</param>
        /// <param name="configData">configuration</param>
        /// <param name="log">The protocol</param>
        /// <param name="logMask">The log mask</param>
        public ProtocolGci(LinkCommon linkParent, Dictionary<string, string> configData, ISoltanoLog log, LogCat logMask) : base(linkParent, configData, log, logMask | LogCat.GCI)
        {
            // Field initializers run before this body, so the service starts with the same
            // SupportedServices instance that SuppSvc holds. SupportedServices is a class: its
            // flags are assigned in place in ReadParameters and WriteParameters. As a result,
            // in-place changes are seen through both references until ReadSuppServices or
            // SetSupportedServices assigns a new instance.
            this._gciService = new GciService(log, this.LogMask) { SuppSvc = this.SuppSvc };

            // Each timeout is looked up in the configuration dictionary under its own key, with
            // the matching constant passed as the fallback. Only HandleWriteClientGci uses
            // _receiveTimeoutGci. All other exchanges wait with ReceiveTimeout, and every transmit
            // uses TransmitTimeout.
            this.TransmitTimeout = (int)DriverHelper.GetConfigValue(this.ConfigData, "TxTimeout", TransmitTimeoutDefault, typeof(int), this.Log, this.LogMask);
            this.ReceiveTimeout = (int)DriverHelper.GetConfigValue(this.ConfigData, "RxTimeout", ReceiveTimeoutDefault, typeof(int), this.Log, this.LogMask);
            this._receiveTimeoutGci = (int)DriverHelper.GetConfigValue(this.ConfigData, "RxTimeoutGCI", ReceiveTimeoutGciDefault, typeof(int), this.Log, this.LogMask);
        }

        /// <summary>Connects the specified link identifier.
        /// </summary>
        /// <param name="linkId">The link identifier.</param>
        /// <returns>Returns driver result in error case, otherwise success</returns>
        public override DriverResult Connect(string linkId)
        {
            this.Log.Neop("enter", linkId, this.LogMask);

            // LinkId is set before both exchanges because they log it and pass it to the service's
            // response evaluators.
            this.LinkId = linkId;
            // The segment size is read first. The supported-services exchange, and the legacy
            // version read it may trigger, then already request frames with the SegmSize set here.
            // ReadSegmSize reports failure only for encode, transmit or receive errors. A reply
            // that does not decode keeps the current size and still counts as success.
            DriverResult res = this.ReadSegmSize();
            if (res.Failed)
            {
                this.Log.Abort("GetSegmSize failed", this.LinkId, res.ErrorCode, this.LogMask);
                return res;
            }

            // A failure here is returned after SegmSize may already have been changed. The
            // instance keeps that size even though Connect reports an error.
            res = this.ReadSuppServices();
            if (res.Failed)
            {
                this.Log.Abort("GetSuppServices failed", this.LinkId, res.ErrorCode, this.LogMask);
                return res;
            }

            // Both negotiated values are logged on success so the block cap and service set in use
            // can be traced later.
            this.Log.Std("leave", this.LinkId, this.SegmSize, this.SuppSvc.ToString(), this.LogMask);

            return res;
        }

        /// <summary>Connects the specified link identifier.
        /// </summary>
        /// <param name="linkId">The link identifier.</param>
        /// <param name="segmentSize">Size of the segment.</param>
        /// <param name="suppSvc">The supp svc.</param>
        /// <returns>returns driver result, success</returns>
        public DriverResult Connect(string linkId, uint segmentSize, SupportedServices suppSvc)
        {
            // No device traffic happens on this path. The caller's segment size and service set go
            // through the same setters as the negotiated values, so the block cap is recomputed
            // and the service shares the new SupportedServices instance. The result is always a
            // new, successful DriverResult.
            this.Log.Neop("enter", linkId, segmentSize, this.SuppSvc.ToString(), this.LogMask);

            this.LinkId = linkId;
            this.SetSegmSize(segmentSize);
            this.SetSupportedServices(suppSvc);

            this.Log.Std("leave", this.LinkId, segmentSize, this.SuppSvc.ToString(), this.LogMask);

            return new DriverResult();
        }

        /// <summary>Transmits the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="size">The size.</param>
        /// <param name="timeout">The timeout.</param>
        /// <returns>driver result, success or error</returns>
        protected DriverResult TransmitRqst(byte[] data, uint size, int timeout)
        {
            this.Log.Neop("enter", data, size, timeout, this.LogMask, LogCat.GCI_HIGH);

            // remSize adds up the byte counts the link reports for each TransmitRqstFrame call,
            // and the loop ends once they reach size. Because it is a do-while, a size of 0 still
            // transmits once. The first failed frame result is returned as it is, and callers then
            // treat it as a transmit failure.
            uint remSize = 0;
            do
            {
                TransmitRqstFrameRes res = this.LinkParent.TransmitRqstFrame(data, timeout);
                if (res.Success)
                {
                    remSize += res.Size;
                }
                else
                {
                    this.Log.Abort("Tx", res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    return res;
                }
            }
            while (remSize < size);

            this.Log.Neop("leave", 0, this.LogMask, LogCat.GCI_LOW);

            return new DriverResult();
        }

        /// <summary>Receives the response.
        /// </summary>
        /// <param name="svcId">The SVC identifier.</param>
        /// <param name="tid">The tid.</param>
        /// <param name="timeout">The timeout.</param>
        /// <returns>receive resp result (error or success with data)</returns>
        protected ReceiveRespRes ReceiveResp(GciSvcId svcId, short tid, int timeout)
        {
            this.Log.Neop("enter", timeout, this.LogMask, LogCat.GCI_LOW);

            // remSize counts the bytes stored so far and size the total expected, header included.
            // Both start at 0, so the first successful frame always takes the header branch below.
            int remSize = 0, size = 0;
            byte[] data;
            using (MemoryStream buffer = new MemoryStream())
            {
                do
                {
                    // Each frame is requested with SegmSize as its limit, so a reply longer than
                    // one segment arrives over several loop iterations.
                    ReceiveRespFrameRes res = this.LinkParent.ReceiveRespFrame(this.SegmSize, timeout);
                    if (res.Success)
                    {
                        // initial frame
                        if (remSize == 0)
                        {
                            // Only the first frame carries the header. Its ALEN plus the 8-byte
                            // header gives the full reply length. Example: ALEN 20 gives size 28,
                            // so a 16-byte frame followed by a 12-byte frame completes the reply.
                            AnalyseInitialRespFrameRes analyse = this.AnalyseInitialRespFrameRes(res.Data(), res.Size, svcId, tid);
                            if (analyse.Success)
                            {
                                size += analyse.Size + GciRespHeaderSize;
                            }
                            else
                            {
                                this.Log.Abort("Rx", analyse.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                                return new ReceiveRespRes(analyse);
                            }
                        }

                        // Rejects a frame that would run past the announced length, and a negative
                        // size. Example: with size 28 and 16 bytes already stored, a second
                        // 16-byte frame exceeds the remaining 12, and the whole receive fails with
                        // GcierrServFunFailed.
                        if (res.Size < 0 || res.Size > size - remSize)
                        {
                            this.Log.Abort("resp size", size, remSize + res.Size, GciErrorCodes.GcierrServFunFailed, this.LogMask, LogCat.GCI_LOW);
                            return new ReceiveRespRes(new AnalyseInitialRespFrameRes(new GciErr(GciErrorCodes.GcierrServFunFailed)));
                        }

                        // Header bytes are kept in the buffer, so every evaluator receives the
                        // complete reply starting at its first byte.
                        buffer.Write(res.Data(), 0, res.Size);
                        remSize += res.Size;
                    }
                    else
                    {
                        this.Log.Abort("no Rx", res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                        return new ReceiveRespRes(res);
                    }
                }
                while (remSize < size);

                // The MemoryStream is copied out before the using block disposes it.
                data = buffer.ToArray();
            }

            this.Log.Neop("leave", data, size, 0, this.LogMask, LogCat.GCI_HIGH);

            // Size is the announced total, header included, and it equals the buffer length
            // because the loop stops exactly when remSize reaches size.
            return new ReceiveRespRes(data, size);
        }

        #region read segmsize

        /// <summary>Reads the size of the segm.
        /// </summary>
        /// <returns>default result or error result</returns>
        private DriverResult ReadSegmSize()
        {
            this.Log.Neop("enter", this.LinkId, this.LogMask, LogCat.GCI_MEDIUM);
            // An encode failure is returned to Connect, which aborts on it.
            GenerateRqstRes gene = this._gciService.GenerateGetSegmSizeRqst();
            if (gene.Failed)
            {
                this.Log.Abort("Rqst decode => default", this.LinkId, gene.ErrorCode, GciConstants.CMaxStringSize, this._maxIndicesPerBlock, this.LogMask, LogCat.GCI_MEDIUM);
                return gene;
            }

            // block send and recv
            this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
            ReceiveRespRes receive;
            EvaluateGetSegmSizeRespRes eval;
            // Holding the instance lock from transmit until the reply is fully received keeps
            // another thread from sending its frames between this request and its response. The
            // Sync log calls trace the wait, the entry and the exit.
            lock (this)
            {
                this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                DriverResult transmitRqst = this.TransmitRqst(gene.Rqst(), gene.Size, this.TransmitTimeout);
                if (transmitRqst.Failed)
                {
                    this.Log.Abort("Rqst TX => default", this.LinkId, transmitRqst.ErrorCode, GciConstants.CMaxStringSize, this._maxIndicesPerBlock, this.LogMask, LogCat.GCI_MEDIUM);
                    // The EXIT trace is also written on this early return, so each POST_W in the
                    // log has a matching EXIT.
                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());
                    return transmitRqst;
                }

                receive = this.ReceiveResp(GciSvcId.GetSegmSize, gene.Tid, this.ReceiveTimeout);
            }

            this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

            if (receive.Failed)
            {
                this.Log.Abort("Resp RX => default", this.LinkId, receive.ErrorCode, GciConstants.CMaxStringSize, this._maxIndicesPerBlock, this.LogMask, LogCat.GCI_MEDIUM);
                return receive;
            }

            // Decoding runs after the lock is released, because it only reads the already received
            // buffer.
            eval = this._gciService.EvaluateGetSegmSizeResp(receive.ReceivedData(), receive.Size, this.LinkId);
            // A reply that does not decode is logged but not reported to the caller. SegmSize and
            // the block cap keep their current values, which are the initializer and the field
            // default of 16 on a first Connect.
            if (eval.Failed)
            {
                this.Log.Error("Resp decode => default", this.LinkId, eval.ErrorCode, GciConstants.CMaxStringSize, this._maxIndicesPerBlock, this.LogMask, LogCat.GCI_MEDIUM);
            }
            else
            {
                // Only a decoded reply changes the segment size and, through SetSegmSize, the
                // block cap.
                this.SetSegmSize(eval.SegmSize);
            }

            this.Log.Neop("leave", this.LinkId, this.LogMask, LogCat.GCI_MEDIUM);

            return new DriverResult();
        }

        /// <summary>Sets the size of the segm.
        /// </summary>
        /// <param name="segmSize">Size of the segm.</param>
        private void SetSegmSize(uint segmSize)
        {
            this.SegmSize = segmSize;
            // The block cap is how many index entries fit after the fixed overhead, rounded down
            // by integer division. With made-up values, 100 bytes left after the overhead and 6
            // bytes per entry give 16. The arithmetic is unsigned, so a segment smaller than the
            // overhead wraps to a very large quotient, which the check below then cuts to
            // CMaxIndicesPerBlock.
            this._maxIndicesPerBlock = (this.SegmSize - GciConstants.CGciOverHead) / GciConstants.CGciIndexPlusSdiDataIdSize;
            if (this._maxIndicesPerBlock > GciConstants.CMaxIndicesPerBlock)
            {
                this._maxIndicesPerBlock = GciConstants.CMaxIndicesPerBlock;
            }

            this.Log.Neop("leave", this.LinkId, this.SegmSize, this._maxIndicesPerBlock, this.LogMask, LogCat.GCI_MEDIUM);
        }
        #endregion read segmsize

        #region read supported services

        /// <summary>Reads the supp services.
        /// </summary>
        /// <returns>default result or error result</returns>
        protected DriverResult ReadSuppServices()
        {
            this.Log.Neop("enter", this.LinkId, this.LogMask, LogCat.GCI_MEDIUM);

            // An encode failure is returned directly. The current service set stays in place, and
            // Connect aborts.
            GenerateRqstRes gene = this._gciService.GenerateGetSuppSvcRqst();
            if (gene.Failed)
            {
                this.Log.Abort("Rqst encode => default", this.LinkId, this._gciService.SuppSvc.ParReadBlkSupported, this._gciService.SuppSvc.ParWriteBlkSupported, this._gciService.SuppSvc.ParReadBlkVarSupported, this._gciService.SuppSvc.ParWriteBlkVarSupported, this._gciService.SuppSvc.IsIdxDevice, this._gciService.SuppSvc.Is64BitDevice, gene.ErrorCode, this.LogMask, LogCat.GCI_MEDIUM);
                return gene;
            }

            // block send and recv
            this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
            ReceiveRespRes receive;
            EvaluateGetSuppSvcRespRes eval;
            lock (this)
            {
                this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                // Transmit and receive use the same locking pattern as ReadSegmSize. Their
                // failures are returned before any service set is changed.
                DriverResult transmitRqst = this.TransmitRqst(gene.Rqst(), gene.Size, this.TransmitTimeout);
                if (transmitRqst.Failed)
                {
                    this.Log.Abort("Rqst TX => default", this.LinkId, this._gciService.SuppSvc.ParReadBlkSupported, this._gciService.SuppSvc.ParWriteBlkSupported, this._gciService.SuppSvc.ParReadBlkVarSupported, this._gciService.SuppSvc.ParWriteBlkVarSupported, this._gciService.SuppSvc.IsIdxDevice, this._gciService.SuppSvc.Is64BitDevice, transmitRqst.ErrorCode, this.LogMask, LogCat.GCI_MEDIUM);
                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());
                    return transmitRqst;
                }

                receive = this.ReceiveResp(GciSvcId.GetSuppSvc, gene.Tid, this.ReceiveTimeout);
            }

            this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

            if (receive.Failed)
            {
                this.Log.Abort("Resp RX => default", this.LinkId, this._gciService.SuppSvc.ParReadBlkSupported, this._gciService.SuppSvc.ParWriteBlkSupported, this._gciService.SuppSvc.ParReadBlkVarSupported, this._gciService.SuppSvc.ParWriteBlkVarSupported, this._gciService.SuppSvc.IsIdxDevice, this._gciService.SuppSvc.Is64BitDevice, receive.ErrorCode, this.LogMask, LogCat.GCI_MEDIUM);
                return receive;
            }

            // Decoding happens after the lock is released. Only the failure branch below does
            // further device traffic.
            eval = this._gciService.EvaluateGetSuppSvcResp(receive.ReceivedData(), receive.Size, this.LinkId);
            // When the reply does not decode, the software version parameter is read through the
            // single-parameter path, and its text prefix decides the fallback. That read takes the
            // lock again on its own, since the block above has already exited.
            if (eval.Failed)
            {
                // check legacy device type
                Parameter param = new Parameter(this.LinkId, uint.MaxValue, DriverHelper.Code2Index(DriverAddr.C200_SWVERS), 0, 8);
                ReadParameterResult par = this.ReadParameter(param);
                if (par.Success)
                {
                    string dev = par.Value.ToString();
                    // An E94-prefixed device falls back to plain block read only when the decode
                    // error is GcierrValueOutOfRange. Any other error leaves _gciService.SuppSvc
                    // unchanged, and SetSupportedServices below then publishes that unchanged set.
                    if (dev.StartsWith("E94", StringComparison.OrdinalIgnoreCase))
                    {
                        if (eval.ErrorCode == GciErrorCodes.GcierrValueOutOfRange)
                        {
                            // legacy device too old => use ParRB only
                            this._gciService.SuppSvc = new SupportedServices(true, false, false, false, false, false);
                            this.Log.Std("94 RB by type", this.LogMask, LogCat.GCI_MEDIUM);
                        }
                    }
                    else if (dev.StartsWith("E84", StringComparison.OrdinalIgnoreCase))
                    {
                        if (eval.ErrorCode == GciErrorCodes.GcierrIllegalService)
                        {
                            // legacy device too old => use ParRB only
                            this._gciService.SuppSvc = new SupportedServices(true, false, false, false, false, false);
                            this.Log.Std("84 RB by type", this.LogMask, LogCat.GCI_MEDIUM);
                        }
                    }
                    else
                    {
                        // re report original error
                        this._gciService.SuppSvc = new SupportedServices(eval.SuppSvc);
                        this.Log.Error("Resp decode => default", this.LinkId, this._gciService.SuppSvc.ParReadBlkSupported, this._gciService.SuppSvc.ParWriteBlkSupported, this._gciService.SuppSvc.ParReadBlkVarSupported, this._gciService.SuppSvc.ParWriteBlkVarSupported, this._gciService.SuppSvc.IsIdxDevice, this._gciService.SuppSvc.Is64BitDevice, eval.ErrorCode, this.LogMask, LogCat.GCI_MEDIUM);
                    }
                }
                else
                {
                    this._gciService.SuppSvc = new SupportedServices(eval.SuppSvc);
                    this.Log.Error("Resp decode => default", this.LinkId, this._gciService.SuppSvc.ParReadBlkSupported, this._gciService.SuppSvc.ParWriteBlkSupported, this._gciService.SuppSvc.ParReadBlkVarSupported, this._gciService.SuppSvc.ParWriteBlkVarSupported, this._gciService.SuppSvc.IsIdxDevice, this._gciService.SuppSvc.Is64BitDevice, eval.ErrorCode, this.LogMask, LogCat.GCI_MEDIUM);
                }
            }
            else
            {
                // On success the decoded set is copied into a new instance before it is published.
                this._gciService.SuppSvc = new SupportedServices(eval.SuppSvc);
            }

            // Re-syncs SuppSvc with the service so both refer to one object again. Every path that
            // does not return early on encode, transmit or receive failure reaches this line and
            // ends in success.
            this.SetSupportedServices(this._gciService.SuppSvc);

            this.Log.Neop("leave", this.LinkId, this.LogMask, LogCat.GCI_MEDIUM);

            return new DriverResult();
        }

        /// <summary>Sets the supported services.
        /// </summary>
        /// <param name="suppSvc">The supp svc.</param>
        private void SetSupportedServices(SupportedServices suppSvc)
        {
            // Both references point at the same instance afterwards. Flags cleared later through
            // SuppSvc in ReadParameters or WriteParameters therefore also change the object
            // _gciService holds.
            this.SuppSvc = suppSvc;
            this._gciService.SuppSvc = suppSvc;

            this.Log.Neop("leave", this.LinkId, this.SuppSvc.ToString(), this.LogMask, LogCat.GCI_MEDIUM);
        }
        #endregion read supported services

        /// <summary>Analyses the initial response frame response.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="size">The size.</param>
        /// <param name="svcId">The SVC identifier.</param>
        /// <param name="tid">The tid.</param>
        /// <returns>result with success or error in error case</returns>
        private AnalyseInitialRespFrameRes AnalyseInitialRespFrameRes(byte[] data, int size, GciSvcId svcId, short tid)
        {
            // Frames shorter than the fixed overhead are rejected before any header byte is
            // indexed.
            if (size < GciConstants.CGciOverHead)
            {
                this.Log.Abort("resp size", GciConstants.CGciOverHead, size, GciErrorCodes.GcierrServFunFailed, this.LogMask, LogCat.GCI_LOW);
                return new AnalyseInitialRespFrameRes(new GciErr(GciErrorCodes.GcierrServFunFailed));
            }

            // The checks run in header order. The message type must mark a response, and the
            // service id must echo the request. Each mismatch maps to its own GCI error code,
            // which ReceiveResp wraps and returns.
            if ((byte)GciConstants.Gmt.Response != data[GciConstants.ByteOfGmt])
            {
                this.Log.Abort("GMT", (byte)GciConstants.Gmt.Response, data[GciConstants.ByteOfGmt], GciErrorCodes.GcierrResUnknownGmt, this.LogMask, LogCat.GCI_LOW);
                return new AnalyseInitialRespFrameRes(new GciErr(GciErrorCodes.GcierrResUnknownGmt));
            }

            if ((byte)svcId != data[GciConstants.ByteOfGsv])
            {
                this.Log.Abort("GSV", (byte)svcId, data[GciConstants.ByteOfGsv], GciErrorCodes.GcierrResUnknownGsv, this.LogMask, LogCat.GCI_LOW);
                return new AnalyseInitialRespFrameRes(new GciErr(GciErrorCodes.GcierrResUnknownGsv));
            }

            // The positive-response bit is tested as a mask, so other bits in the qualifier byte
            // do not matter. A cleared bit yields GcierrResNegative.
            if ((data[GciConstants.ByteOfGmq] & (byte)GciConstants.Gmq.ResponsePositive) == 0)
            {
                this.Log.Abort("GMQ", (byte)svcId, data[GciConstants.ByteOfGsv], GciErrorCodes.GcierrResNegative, this.LogMask, LogCat.GCI_LOW);
                return new AnalyseInitialRespFrameRes(new GciErr(GciErrorCodes.GcierrResNegative));
            }

            // CParNoTid turns off transaction matching. Otherwise the short tid must equal the
            // single TID byte, so only values from 0 to 255 can ever match.
            if (tid != GciConstants.CParNoTid && tid != data[GciConstants.ByteOfTid])
            {
                this.Log.Abort("TID", (byte)svcId, data[GciConstants.ByteOfGsv], GciErrorCodes.GcierrResTid, this.LogMask, LogCat.GCI_LOW);
                return new AnalyseInitialRespFrameRes(new GciErr(GciErrorCodes.GcierrResTid));
            }

            // ALEN is read as four bytes in BitConverter's host byte order. The upper bound keeps
            // ReceiveResp's alen + 8 from overflowing int, and a negative length is rejected too.
            int alen = BitConverter.ToInt32(data, GciConstants.ByteOfAlen);
            if (alen < 0 || alen > int.MaxValue - GciRespHeaderSize)
            {
                this.Log.Abort("ALEN", alen, GciErrorCodes.GcierrServFunFailed, this.LogMask, LogCat.GCI_LOW);
                return new AnalyseInitialRespFrameRes(new GciErr(GciErrorCodes.GcierrServFunFailed));
            }

            // Success carries only the body length. ReceiveResp adds the header size itself.
            AnalyseInitialRespFrameRes res = new AnalyseInitialRespFrameRes(alen);
            this.Log.Neop("leave", res.Size, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);

            return res;
        }

        #region parread

        /// <summary>Reads the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>result, with success or error case</returns>
        public ReadParameterResult ReadParameter(Parameter parameter)
        {
            this.Log.Neop("enter", parameter.Id, this.LogMask, LogCat.GCI_LOW);

            // regular parameter channel
            if (parameter.Index != GciConstants.CParReadWriteIndAgci)
            {
                // An encode failure is wrapped with the parameter so the caller still sees which
                // read failed.
                GenerateRqstRes gene = this._gciService.GenerateParReadRqst(parameter);
                if (gene.Failed)
                {
                    this.Log.Abort("Rqst encode", gene.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    return new ReadParameterResult(parameter, gene);
                }

                // block send and recv
                this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
                // The return inside the lock means ReceiveAndEvalParReadResp, receive and decode
                // included, runs while the lock is still held. The EXIT trace is written just
                // before that call.
                lock (this)
                {
                    this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                    DriverResult transmitRqstFrame = this.TransmitRqst(gene.Rqst(), gene.Size, this.TransmitTimeout);
                    if (transmitRqstFrame.Failed)
                    {
                        this.Log.Abort("Rqst TX", transmitRqstFrame.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                        this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());
                        return new ReadParameterResult(parameter, transmitRqstFrame);
                    }

                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

                    return this.ReceiveAndEvalParReadResp(parameter, gene.Tid, this.ReceiveTimeout);
                }
            }

            // appl channel gci => stored response
            if (this._lastApplGciReadRes != null)
            {
                this.Log.Neop("leave, stored ClientGci resp", parameter.Id, this._lastApplGciReadRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return this._lastApplGciReadRes;
            }

            // Without a stored reply, the read fails with GcierrNoApplGciConnection instead of
            // sending anything.
            this.Log.Abort("no ApplGci resp", parameter.Id, GciErrorCodes.GcierrNoApplGciConnection, this.LogMask, LogCat.GCI_LOW);
            return new ReadParameterResult(parameter, new SoltanoErrorDrvGci(GciErrorCodes.GcierrNoApplGciConnection));
        }

        /// <summary>Reads the parameters set error result to all parameters.</summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="drvRes">Driver result</param>
        /// <returns>Read parameters result with error</returns>
        private static ReadParametersResult ReadParametersSetErrorResultToAllParameters(IEnumerable<Parameter> parameters, DriverResult drvRes)
        {
            // Marks the overall result and each input parameter with the same driver error. The
            // caller gets one entry per requested parameter, even when a loop stopped early and
            // its partial results were dropped.
            ReadParametersResult errRes = new ReadParametersResult();
            errRes.SetDrvRes(drvRes);

            foreach (Parameter parameter in parameters)
            {
                errRes.Add(new ReadParameterResult(parameter, drvRes));
            }

            return errRes;
        }

        /// <summary>Reads the parameters.
        /// </summary>
        /// <param name="paramList">The parameter list.</param>
        /// <returns>Result of Read Parameter List</returns>
        public ReadParametersResult ReadParameters(IList<Parameter> paramList)
        {
            this.Log.Neop("enter", this.LinkId, paramList.Count, this.LogMask, LogCat.GCI_LOW);

            // An empty list reaches the sort when a block service is on, or an empty loop when
            // none is. Either way an empty result comes back.
            ReadParametersResult res = new ReadParametersResult();
            // A single parameter skips sorting and block handling. Only a connection error turns
            // it into the all-parameters error result. Any other failure stays in its one entry.
            if (paramList.Count == 1)
            {
                this.Log.Neop("single", this.LogMask, LogCat.GCI_LOW);
                ReadParameterResult parRes = this.ReadParameter(paramList[0]);
                if (this.LinkParent.IsConnectionError(parRes.ErrorCode))
                {
                    this.Log.Abort("single", parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    return ReadParametersSetErrorResultToAllParameters(paramList, parRes);
                }

                res.Add(parRes);
                this.Log.Neop("leave", paramList.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return res;
            }

            // Without either block read service, every parameter is read one by one in input
            // order. The first connection error drops the results gathered so far.
            if (!(this.SuppSvc.ParReadBlkSupported || this.SuppSvc.ParReadBlkVarSupported))
            {
                this.Log.Neop("no block => sequ", paramList.Count, this.LogMask, LogCat.GCI_LOW);
                foreach (Parameter param in paramList)
                {
                    ReadParameterResult parRes = this.ReadParameter(param);
                    if (this.LinkParent.IsConnectionError(parRes.ErrorCode))
                    {
                        this.Log.Abort("sequ read", parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                        return ReadParametersSetErrorResultToAllParameters(paramList, parRes);
                    }

                    res.Add(parRes);
                }

                this.Log.Neop("leave", paramList.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return res;
            }

            // param read is either blk or sequ
            ParReadBlockSortRes sortRes = this.SortByParReadBlockAbility(paramList);
            if (sortRes.BlockAccessParameters.Count > 0)
            {
                // bloc read
                ReadParametersResult parRes;
                // When both block flags are set, the fixed block service is used, and the sort has
                // also put 32-bit and Date16 parameters into this block list.
                if (this.SuppSvc.ParReadBlkSupported)
                {
                    this.Log.Neop("ParRdBlk", paramList.Count, sortRes.BlockAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                    parRes = this.ReadByParReadBlock(sortRes.BlockAccessParameters);
                    // CRonlyUnsupportedSvc means the device refused the block service. Clearing
                    // the flag on the shared instance makes later calls on this instance skip
                    // block reads and go through the sequential paths.
                    if (parRes.ErrorCode == GciConstants.CRonlyUnsupportedSvc)
                    {
                        // block read not supported => use parread
                        this.SuppSvc.ParReadBlkSupported = false;
                        this.Log.Error("ParRdBlk disabled", this.LinkId, this.SuppSvc.ToString(), this.LogMask);
                    }
                }
                else
                {
                    this.Log.Neop("ParRdBlkVar", paramList.Count, sortRes.BlockAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                    parRes = this.ReadByParReadBlockVar(sortRes.BlockAccessParameters);
                    if (parRes.Failed && parRes.ErrorCode == GciConstants.CRonlyUnsupportedSvc)
                    {
                        // block read var not supported => use parread
                        this.SuppSvc.ParReadBlkVarSupported = false;
                        this.Log.Error("ParRdBlkVar disabled", this.LinkId, this.SuppSvc.ToString(), this.LogMask);
                    }
                }

                // On an unsupported-service answer the block result is discarded, and the same
                // parameters are read again one at a time below.
                if (parRes.ErrorCode != GciConstants.CRonlyUnsupportedSvc)
                {
                    // A connection error from the block path returns that block result directly.
                    // It is not expanded into one error per input parameter as on the sequential
                    // paths.
                    if (parRes.Failed && this.LinkParent.IsConnectionError(parRes.ErrorCode))
                    {
                        return parRes;
                    }

                    res.Add(parRes);
                }
                else
                {
                    this.Log.Neop("sequ repeat on blk reset", paramList.Count, sortRes.BlockAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                    foreach (Parameter param in sortRes.BlockAccessParameters)
                    {
                        ReadParameterResult singRes = this.ReadParameter(param);
                        if (this.LinkParent.IsConnectionError(singRes.ErrorCode))
                        {
                            this.Log.Abort("sequ read", singRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            return ReadParametersSetErrorResultToAllParameters(paramList, singRes);
                        }

                        res.Add(singRes);
                    }
                }
            }

            // Parameters whose types the sort could not place in a block are read singly after the
            // block part, with the same connection-error rule.
            if (sortRes.SingleAccessParameters.Count > 0)
            {
                this.Log.Neop("sequ nonblkpar", paramList.Count, sortRes.SingleAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                foreach (Parameter param in sortRes.SingleAccessParameters)
                {
                    ReadParameterResult sinRes = this.ReadParameter(param);
                    if (this.LinkParent.IsConnectionError(sinRes.ErrorCode))
                    {
                        this.Log.Abort("sequ", this.LinkId, sinRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                        return ReadParametersSetErrorResultToAllParameters(paramList, sinRes);
                    }

                    res.Add(sinRes);
                }
            }

            // Each entry is traced at debug level so mixed block and single results can be checked
            // per parameter.
            foreach (ReadParameterResult parRes in res.ReadResults)
            {
                this.Log.Dbg("res", parRes.Parameter.Id, parRes.Value, parRes.ErrorCode, parRes.Success, this.LogMask, LogCat.GCI_LOW);
            }

            this.Log.Neop("leave", this.LinkId, paramList.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);

            return res;
        }

        /// <summary>Read the parameters with block read
        /// </summary>
        /// <param name="paramList">list of parameters</param>
        /// <returns>result, in error case with error code</returns>
        private ReadParametersResult ReadByParReadBlock(ICollection<Parameter> paramList)
        {
            this.Log.Neop("enter", paramList.Count, this._maxIndicesPerBlock, this.LogMask, LogCat.GCI_LOW);

            // Parameters are gathered into chunks of _maxIndicesPerBlock, and each full chunk is
            // sent as one block request. Example with a cap of 16: 35 parameters give blocks of
            // 16, 16 and a final block of 3, while 33 give two blocks and one single read.
            List<Parameter> readBlock = new List<Parameter>();
            ReadParametersResult res = new ReadParametersResult();

            foreach (Parameter param in paramList)
            {
                readBlock.Add(param);
                if (readBlock.Count == this._maxIndicesPerBlock)
                {
                    ReadParametersResult pres = this.HandleParReadBlock(readBlock);
                    res.Add(pres);
                    // A failed block that is not a connection error is only logged. Its result is
                    // already added, and the remaining chunks are still read.
                    if (pres.Failed)
                    {
                        if (this.LinkParent.IsConnectionError(pres.ErrorCode))
                        {
                            this.Log.Abort("block", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            // A connection error stops further chunks. The partial result is
                            // returned with that error as its overall driver result.
                            res.SetDrvRes(pres);
                            return res;
                        }

                        this.Log.Error("block", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    }

                    // The chunk list is emptied for the next chunk once its result has been added.
                    readBlock.Clear();
                }
            }

            if (readBlock.Count > 0)
            {
                // The trailing remainder never forms a one-entry block. A single leftover
                // parameter goes through ReadParameter instead.
                if (readBlock.Count == 1)
                {
                    ReadParameterResult pres = this.ReadParameter(readBlock[0]);
                    res.Add(pres);
                    if (pres.Failed)
                    {
                        if (this.LinkParent.IsConnectionError(pres.ErrorCode))
                        {
                            this.Log.Abort("single", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            res.SetDrvRes(pres);
                            return res;
                        }

                        this.Log.Error("single", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    }
                }
                else
                {
                    ReadParametersResult pres = this.HandleParReadBlock(readBlock);
                    res.Add(pres);
                    if (pres.Failed)
                    {
                        if (this.LinkParent.IsConnectionError(pres.ErrorCode))
                        {
                            this.Log.Abort("block", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            res.SetDrvRes(pres);
                            return res;
                        }

                        this.Log.Error("block", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    }
                }
            }

            this.Log.Neop("leave", paramList.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);

            return res;
        }

        /// <summary>Handles the par read block.</summary>
        /// <param name="paramList">The parameter list.</param>
        /// <returns>Read Parameters Result</returns>
        private ReadParametersResult HandleParReadBlock(IList<Parameter> paramList)
        {
            this.Log.Neop("enter", paramList.Count, this.LogMask, LogCat.GCI_LOW);

            ReadParametersResult res = new ReadParametersResult();

            // The service encodes all indices of this chunk into one request.
            GenerateRqstRes gene = this._gciService.GenerateParReadBlockRqst(paramList);
            if (gene.Failed)
            {
                // An encode failure sets only the overall result and adds no per-parameter
                // entries, unlike the transmit and receive failures below.
                res.SetDrvRes(gene);

                this.Log.Abort("Rqst encode", res.ErrorCode, this.LogMask, LogCat.GCI_LOW);

                return res;
            }

            // block send and recv
            ReceiveRespRes receive;
            this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
            lock (this)
            {
                this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                DriverResult transmitRqst = this.TransmitRqst(gene.Rqst(), gene.Size, this.TransmitTimeout);
                if (transmitRqst.Failed)
                {
                    // Every parameter in the chunk gets its own entry carrying the transmit error,
                    // so the caller's result still names each requested parameter.
                    res.SetDrvRes(transmitRqst);
                    foreach (Parameter parameter in paramList)
                    {
                        res.ReadResults.Add(new ReadParameterResult(parameter, transmitRqst));
                    }

                    this.Log.Abort("Rqst TX", transmitRqst.ErrorCode, this.LogMask, LogCat.GCI_LOW);

                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

                    return res;
                }

                // short delay before receiving the response (1ms)
                System.Threading.Thread.Sleep(1);
                // Among the exchanges here, only block reads include that pause, and it runs while
                // the lock is held. The reply must echo the block-read service id and the
                // request's transaction id.
                receive = this.ReceiveResp(GciSvcId.ParRDBlk, gene.Tid, this.ReceiveTimeout);
            }

            this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

            if (receive.Failed)
            {
                // A receive failure is spread over all parameters of the chunk in the same way as
                // a transmit failure.
                res.SetDrvRes(receive);
                foreach (Parameter parameter in paramList)
                {
                    res.ReadResults.Add(new ReadParameterResult(parameter, receive));
                }

                this.Log.Abort("Resp RX", receive.ErrorCode, this.LogMask, LogCat.GCI_LOW);

                return res;
            }

            // The evaluator builds a new result from the whole reply, header included, and the
            // chunk's parameters in request order. That new result replaces the one created above.
            res = this._gciService.EvaluateParReadBlockResp(receive.ReceivedData(), paramList);

            if (res.Failed)
            {
                this.Log.Abort("invalid response", res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }
            else
            {
                this.Log.Neop("leave", paramList.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }

            return res;
        }
        #endregion parread

        #region parwrite

        /// <summary>Writes the parameters set error result to all parameters.</summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="drvRes">Driver result</param>
        /// <returns>Write parameters result with error</returns>
        private static WriteParametersResult WriteParametersSetErrorResultToAllParameters(IEnumerable<Parameter> parameters, DriverResult drvRes)
        {
            // Gives every key the same driver error and sets it as the overall result, so no
            // partial write results survive a connection error.
            WriteParametersResult errRes = new WriteParametersResult();
            errRes.SetDrvRes(drvRes);

            foreach (Parameter parameter in parameters)
            {
                errRes.Add(new WriteParameterResult(parameter, drvRes));
            }

            return errRes;
        }

        /// <summary>Writes the value data to the parameter collection of the DU.
        /// </summary>
        /// <param name="valuesPerParameter">The parameter list with values.</param>
        /// <returns>A write parameter list result</returns>
        public WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter)
        {
            this.Log.Neop("enter", valuesPerParameter.Count, this.LogMask, LogCat.GCI_LOW);

            WriteParametersResult res = new WriteParametersResult();
            // Mirrors ReadParameters. One entry goes straight to WriteParameter, and only a
            // connection error expands into an error for every key.
            if (valuesPerParameter.Count == 1)
            {
                this.Log.Neop("single", this.LogMask, LogCat.GCI_LOW);
                WriteParameterResult parRes = this.WriteParameter(valuesPerParameter.Keys.First(), valuesPerParameter.Values.First());
                if (this.LinkParent.IsConnectionError(parRes.ErrorCode))
                {
                    this.Log.Abort("single", parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    return WriteParametersSetErrorResultToAllParameters(valuesPerParameter.Keys, parRes);
                }

                res.Add(parRes);
                this.Log.Neop("leave", valuesPerParameter.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return res;
            }

            // Without either block write service, every value is written one at a time in the
            // dictionary's enumeration order.
            if (!(this.SuppSvc.ParWriteBlkSupported || this.SuppSvc.ParWriteBlkVarSupported))
            {
                this.Log.Neop("no block => sequ", valuesPerParameter.Count, this.LogMask, LogCat.GCI_LOW);
                foreach (KeyValuePair<Parameter, object> param in valuesPerParameter)
                {
                    WriteParameterResult parRes = this.WriteParameter(param.Key, param.Value);
                    if (this.LinkParent.IsConnectionError(parRes.ErrorCode))
                    {
                        this.Log.Abort("sequ write", parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                        return WriteParametersSetErrorResultToAllParameters(valuesPerParameter.Keys, parRes);
                    }

                    res.Add(parRes);
                }

                this.Log.Neop("leave", valuesPerParameter.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return res;
            }

            // Sorting uses the write service flags, so a 32-bit or Date16 value goes into a block
            // only when the variable block write service is on.
            ParWriteBlockSortRes sortRes = this.SortByParWriteBlockAbility(valuesPerParameter);
            if (sortRes.BlockAccessParameters.Count > 0)
            {
                WriteParametersResult parRes;
                if (this.SuppSvc.ParWriteBlkSupported)
                {
                    this.Log.Neop("ParWrBlk", valuesPerParameter.Count, sortRes.BlockAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                    parRes = this.WriteByParWriteBlock(sortRes.BlockAccessParameters);
                    // An unsupported-service answer clears the write flag on the shared instance,
                    // so later calls write singly.
                    if (parRes.ErrorCode == GciConstants.CRonlyUnsupportedSvc)
                    {
                        // block write not supported => use parwrite
                        this.SuppSvc.ParWriteBlkSupported = false;
                        this.Log.Error("ParWrBlk disabled", this.LinkId, this.SuppSvc.ToString(), this.LogMask);
                    }
                }
                else
                {
                    this.Log.Neop("ParWrBlkVar", valuesPerParameter.Count, sortRes.BlockAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                    parRes = this.WriteByParWriteBlockVar(sortRes.BlockAccessParameters);
                    if (parRes.ErrorCode == GciConstants.CRonlyUnsupportedSvc)
                    {
                        // block write not supported => use parwrite
                        this.SuppSvc.ParWriteBlkVarSupported = false;
                        this.Log.Error("ParWrBlkVar disabled", this.LinkId, this.SuppSvc.ToString(), this.LogMask);
                    }
                }

                // The block result is added whatever its error. Only the unsupported-service case
                // leads to the single-write retry below.
                if (parRes.ErrorCode != GciConstants.CRonlyUnsupportedSvc)
                {
                    res.Add(parRes);
                }
                else
                {
                    this.Log.Neop("sequ repeat on blk reset", valuesPerParameter.Count, sortRes.BlockAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                    // The retry writes the block values again one at a time. A connection error
                    // replaces all results with an error for every key.
                    foreach (KeyValuePair<Parameter, object> param in sortRes.BlockAccessParameters)
                    {
                        WriteParameterResult singRes = this.WriteParameter(param.Key, param.Value);
                        if (this.LinkParent.IsConnectionError(singRes.ErrorCode))
                        {
                            this.Log.Abort("sequ read", singRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            return WriteParametersSetErrorResultToAllParameters(valuesPerParameter.Keys, singRes);
                        }

                        res.Add(singRes);
                    }
                }
            }

            // Values whose types the sort kept out of blocks are written singly after the block
            // part.
            if (sortRes.SingleAccessParameters.Count > 0)
            {
                this.Log.Neop("sequ nonblkpar", valuesPerParameter.Count, sortRes.SingleAccessParameters.Count, this.LogMask, LogCat.GCI_LOW);
                foreach (KeyValuePair<Parameter, object> param in sortRes.SingleAccessParameters)
                {
                    WriteParameterResult singRes = this.WriteParameter(param.Key, param.Value);
                    if (this.LinkParent.IsConnectionError(singRes.ErrorCode))
                    {
                        this.Log.Abort("sequ read", singRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                        return WriteParametersSetErrorResultToAllParameters(valuesPerParameter.Keys, singRes);
                    }

                    res.Add(singRes);
                }
            }

            // Each write result is traced at debug level with its parameter id and error code.
            foreach (WriteParameterResult parRes in res.WriteResults)
            {
                this.Log.Dbg("res", parRes.Parameter.Id, parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }

            this.Log.Neop("leave", valuesPerParameter.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);

            return res;
        }

        /// <summary>Writes the parameters by make uses of the par write block.
        /// </summary>
        /// <param name="valuesPerParameter">The parameter list with values.</param>
        /// <returns>A write parameter list result</returns>
        private WriteParametersResult WriteByParWriteBlock(IDictionary<Parameter, object> valuesPerParameter)
        {
            this.Log.Neop("enter", valuesPerParameter.Count, this.LogMask, LogCat.GCI_LOW);

            // Uses the same chunking as ReadByParReadBlock, but with a dictionary so each chunk
            // keeps its values. Input keys are unique, so Add never meets a duplicate.
            Dictionary<Parameter, object> readBlock = new Dictionary<Parameter, object>();
            WriteParametersResult res = new WriteParametersResult();
            Parameter paramLast = null;
            foreach (KeyValuePair<Parameter, object> param in valuesPerParameter)
            {
                readBlock.Add(param.Key, param.Value);
                // paramLast tracks the most recent key. After a Clear and one more Add, the one
                // remaining key is that key, so the single-value branch below can look it up
                // directly.
                paramLast = param.Key;
                if (readBlock.Count == this._maxIndicesPerBlock)
                {
                    WriteParametersResult pres = this.HandleParWrBlk(readBlock);
                    res.Add(pres);
                    if (pres.Failed)
                    {
                        if (this.LinkParent.IsConnectionError(pres.ErrorCode))
                        {
                            this.Log.Abort("block", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            res.SetDrvRes(pres);
                            return res;
                        }

                        this.Log.Error("block", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    }

                    readBlock.Clear();
                }
            }

            if (readBlock.Count > 0)
            {
                if (readBlock.Count == 1)
                {
                    // A single leftover value is written with WriteParameter instead of as a
                    // one-entry block.
                    WriteParameterResult pres = this.WriteParameter(paramLast, readBlock[paramLast]);
                    res.Add(pres);
                    if (pres.Failed)
                    {
                        if (this.LinkParent.IsConnectionError(pres.ErrorCode))
                        {
                            this.Log.Abort("single", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            res.SetDrvRes(pres);
                            return res;
                        }

                        this.Log.Error("single", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    }
                }
                else
                {
                    WriteParametersResult pres = this.HandleParWrBlk(readBlock);
                    res.Add(pres);
                    if (pres.Failed)
                    {
                        if (this.LinkParent.IsConnectionError(pres.ErrorCode))
                        {
                            this.Log.Abort("block", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                            res.SetDrvRes(pres);
                            return res;
                        }

                        this.Log.Error("block write", readBlock.Count, pres.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    }
                }
            }

            this.Log.Neop("leave", valuesPerParameter.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);

            return res;
        }

        /// <summary>Handles the parameter write block.</summary>
        /// <param name="valuesPerParameter">The values per parameter.</param>
        /// <returns>Returns a Result of Write Parameters</returns>
        private WriteParametersResult HandleParWrBlk(Dictionary<Parameter, object> valuesPerParameter)
        {
            this.Log.Neop("enter", valuesPerParameter.Count, this.LogMask, LogCat.GCI_LOW);

            WriteParametersResult res = new WriteParametersResult();

            // The service encodes every key and value of this chunk into one block write request.
            GenerateRqstRes gene = this._gciService.GenerateParWriteBlockRqst(valuesPerParameter);
            if (gene.Failed)
            {
                // An encode failure sets only the overall result, with no per-key entries.
                res.SetDrvRes(gene);
                this.Log.Abort("Rqst encode", res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return res;
            }

            // block send and recv
            ReceiveRespRes receive;
            this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
            lock (this)
            {
                this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                DriverResult transmitRqst = this.TransmitRqst(gene.Rqst(), gene.Size, this.TransmitTimeout);
                if (transmitRqst.Failed)
                {
                    // Each key gets its own entry carrying the transmit error.
                    res.SetDrvRes(transmitRqst);
                    foreach (KeyValuePair<Parameter, object> parameter in valuesPerParameter)
                    {
                        res.WriteResults.Add(new WriteParameterResult(parameter.Key, transmitRqst));
                    }

                    this.Log.Abort("Rqst TX", transmitRqst.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());
                    return res;
                }

                // The reply must echo the block-write service id and the generated transaction id.
                // No pause is taken between transmit and receive here.
                receive = this.ReceiveResp(GciSvcId.ParWRBlk, gene.Tid, this.ReceiveTimeout);
            }

            this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

            if (receive.Failed)
            {
                res.SetDrvRes(receive);
                foreach (KeyValuePair<Parameter, object> parameter in valuesPerParameter)
                {
                    res.WriteResults.Add(new WriteParameterResult(parameter.Key, receive));
                }

                this.Log.Abort("Resp RX", receive.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return res;
            }

            // The evaluator gets the full reply and the chunk's values, and its result replaces
            // the empty one created above.
            res = this._gciService.EvaluateParWriteBlockResp(receive.ReceivedData(), valuesPerParameter);
            if (res.Failed)
            {
                this.Log.Abort("invalid response", res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }
            else
            {
                this.Log.Neop("leave", valuesPerParameter.Count, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }

            return res;
        }

        /// <summary>Writes the parameters by make uses of the par write block variable.
        /// </summary>
        /// <param name="valuesPerParameter">The parameter list with values.</param>
        /// <returns>A write parameter list result</returns>
        private WriteParametersResult WriteByParWriteBlockVar(IDictionary<Parameter, object> valuesPerParameter)
        {
            // No device exchange happens here. Every key gets a GcierrNoDt result.
            this.Log.Abort("not impl", GciErrorCodes.GcierrNoDt, this.LogMask, LogCat.GCI_LOW);
            return new WriteParametersResult(valuesPerParameter.Keys, new SoltanoErrDrv(GciErrorCodes.GcierrNoDt));
        }

        /// <summary>Reads the par with par read block.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The read parameters result</returns>
        private ReadParametersResult ReadByParReadBlockVar(IEnumerable<Parameter> parameters)
        {
            // No device exchange happens here either. Every parameter gets a GcierrNoDt result.
            this.Log.Abort("not impl", GciErrorCodes.GcierrNoDt, this.LogMask, LogCat.GCI_LOW);
            return new ReadParametersResult(parameters, new SoltanoErrDrv(GciErrorCodes.GcierrNoDt));
        }

        /// <summary>Receives the and eval par read response.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="tid">The tid.</param>
        /// <param name="timeout">The timeout.</param>
        /// <returns>result, in error case with error code</returns>
        private ReadParameterResult ReceiveAndEvalParReadResp(Parameter parameter, short tid, int timeout)
        {
            // Called with the lock still held from ReadParameter, so the reply read here answers
            // the request just sent.
            ReceiveRespRes receive = this.ReceiveResp(GciSvcId.ParRD, tid, timeout);
            if (receive.Failed)
            {
                this.Log.Abort("Resp RX", receive.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return new ReadParameterResult(parameter, receive);
            }

            // The evaluator receives the whole reply, header included, together with the requested
            // parameter.
            ReadParameterResult parRes = this._gciService.EvaluateParReadResp(receive.ReceivedData(), parameter);
            if (parRes.Failed)
            {
                this.Log.Abort("invalid response", parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return new ReadParameterResult(parameter, parRes);
            }

            this.Log.Neop("leave", parameter.Id, parRes.Value, parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);

            // A successful read is rebuilt from only the parameter and the decoded value. Other
            // fields of the evaluator's result are not carried over.
            return new ReadParameterResult(parameter, parRes.Value);
        }
        #endregion parwrite

        #region  clntwrite

        /// <summary>Writes the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="data">The data.</param>
        /// <returns>result, in error case with error code</returns>
        public WriteParameterResult WriteParameter(Parameter parameter, object data)
        {
            this.Log.Neop("enter", parameter.Id, data, this.LogMask, LogCat.GCI_HIGH);

            // For the client channel index, data must be a complete request frame as a byte array.
            // The cast throws InvalidCastException for any other non-null type. All other indices
            // pass data to the regular encoder.
            WriteParameterResult res = parameter.Index != GciConstants.CParReadWriteIndAgci ? this.HandleWriteParameter(parameter, data) : this.HandleWriteClientGci(parameter, (byte[])data);

            if (res.Success)
            {
                // Regular writes log success at the standard level. Client channel frames are
                // logged only at the trace level.
                if (parameter.Index != GciConstants.CParReadWriteIndAgci)
                {
                    this.Log.Std("leave", parameter.Id, data, res.ErrorCode, this.LogMask, LogCat.GCI_HIGH);
                }
                else
                {
                    this.Log.Neop("leave", parameter.Id, data, res.ErrorCode, this.LogMask, LogCat.GCI_HIGH);
                }
            }
            else
            {
                this.Log.Neop("ABORT:", parameter.Id, res.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }

            return res;
        }

        /// <summary>Handles the write parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="data">The data.</param>
        /// <returns>result, in error case with error code</returns>
        private WriteParameterResult HandleWriteParameter(Parameter parameter, object data)
        {
            this.Log.Neop("enter", parameter.Id, data, this.LogMask, LogCat.GCI_HIGH);

            // Encoding turns the value into a write request. A failure is wrapped with the
            // parameter and nothing is sent.
            GenerateRqstRes gene = this._gciService.GenerateParWriteRqst(parameter, data);
            if (gene.Failed)
            {
                this.Log.Abort("Rqst encode", parameter.Id, data, gene.ErrorCode, this.LogMask, LogCat.GCI_HIGH);
                return new WriteParameterResult(parameter, gene);
            }

            // block send and recv
            ReceiveRespRes receive;
            WriteParameterResult parRes;
            this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
            lock (this)
            {
                this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                DriverResult transmitRqst = this.TransmitRqst(gene.Rqst(), gene.Size, this.TransmitTimeout);
                if (transmitRqst.Failed)
                {
                    this.Log.Abort("Rqst TX", parameter.Id, data, transmitRqst.ErrorCode, this.LogMask, LogCat.GCI_HIGH);
                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());
                    return new WriteParameterResult(parameter, transmitRqst);
                }

                // The reply must carry the write service id and the generated transaction id, or
                // ReceiveResp fails.
                receive = this.ReceiveResp(GciSvcId.ParWR, gene.Tid, this.ReceiveTimeout);
            }

            this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

            if (receive.Failed)
            {
                this.Log.Abort("Resp RX", receive.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return new WriteParameterResult(parameter, receive);
            }

            // The evaluator's result is returned directly, on success and failure alike.
            parRes = this._gciService.EvaluateParWriteResp(receive.ReceivedData(), parameter);
            if (parRes.Success)
            {
                this.Log.Neop("leave", parameter.Id, data, parRes.ErrorCode, this.LogMask, LogCat.GCI_HIGH);
            }
            else
            {
                this.Log.Neop("ABORT: invalid response", parameter.Id, parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }

            return parRes;
        }

        /// <summary>Handles the write client gci.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="rqst">The RQST.</param>
        /// <returns>result, in error case with error code</returns>
        private WriteParameterResult HandleWriteClientGci(Parameter parameter, byte[] rqst)
        {
            this.Log.Neop("enter", parameter.Id, rqst, this.LogMask, LogCat.GCI_HIGH);

            // block send and recv
            ReceiveRespRes receive;
            WriteParameterResult parRes;
            this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
            lock (this)
            {
                this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                // The caller's frame is sent unchanged, with its full length as the size. No
                // encoding step runs for this channel.
                DriverResult transmitRqst = this.TransmitRqst(rqst, (uint)rqst.Length, this.TransmitTimeout);
                if (transmitRqst.Failed)
                {
                    this.Log.Abort("Rqst TX", parameter.Id, rqst, transmitRqst.ErrorCode, this.LogMask, LogCat.GCI_HIGH);
                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());
                    return new WriteParameterResult(parameter, transmitRqst);
                }

                // The expected service id and transaction id come from the request's own header
                // bytes, so the reply must echo them. The TID byte widens to short for the
                // comparison. The longer client timeout applies.
                receive = this.ReceiveResp((GciSvcId)rqst[GciConstants.ByteOfGsv], rqst[GciConstants.ByteOfTid], this._receiveTimeoutGci);
            }

            this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

            if (receive.Failed)
            {
                this.Log.Abort("Resp RX", receive.ErrorCode, this.LogMask, LogCat.GCI_LOW);
                return new WriteParameterResult(parameter, receive);
            }

            // The reply is first accepted only if it evaluates as a write response.
            parRes = this._gciService.EvaluateParWriteResp(receive.ReceivedData(), parameter);
            if (parRes.Failed)
            {
                // A rejected reply clears the cache, so a following read on the client index
                // reports GcierrNoApplGciConnection instead of returning an older reply.
                this._lastApplGciReadRes = null;

                this.Log.Neop("ABORT: invalid response", parameter.Id, parRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);

                return parRes;
            }

            // save cache for following par read
            this._lastApplGciReadRes = new ReadParameterResult(parameter, receive, receive.ReceivedData());
            if (this._lastApplGciReadRes.Success)
            {
                this.Log.Std("leave, resp stored", parameter.Id, rqst, this._lastApplGciReadRes.Value, parRes.ErrorCode, this.LogMask, LogCat.GCI_HIGH);
            }
            else
            {
                this.Log.Abort("abort", parameter.Id, this._lastApplGciReadRes.ErrorCode, this.LogMask, LogCat.GCI_LOW);
            }

            // The write result is built from the stored read result, so both report the same
            // success or error.
            return new WriteParameterResult(parameter, this._lastApplGciReadRes);
        }
        #endregion  clntwrite

        #region sorting

        /// <summary>Sorts the by par read block ability.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>sort par read block result</returns>
        private ParReadBlockSortRes SortByParReadBlockAbility(IEnumerable<Parameter> parameters)
        {
            // Types in the first group always go to the block list. Integer32, Unsigned32 and
            // Date16 join it only when ParReadBlkVarSupported is set. Any other type, including
            // values outside the enum, is read singly.
            ParReadBlockSortRes res = new ParReadBlockSortRes();

            foreach (Parameter parameter in parameters)
            {
                switch ((VTTypes)parameter.DataType)
                {
                    case VTTypes.Boolean:
                    case VTTypes.Integer8:
                    case VTTypes.Integer16:
                    case VTTypes.Unsigned8:
                    case VTTypes.String:
                    case VTTypes.VisibleString:
                    case VTTypes.SwitchVar1:
                    case VTTypes.SwitchVar2:
                    case VTTypes.R32:
                        {
                            res.BlockAccessParameters.Add(parameter);
                            break;
                        }

                    case VTTypes.Integer32:
                    case VTTypes.Unsigned32:
                    case VTTypes.Date16:
                        {
                            if (this.SuppSvc.ParReadBlkVarSupported)
                            {
                                res.BlockAccessParameters.Add(parameter);
                            }
                            else
                            {
                                res.SingleAccessParameters.Add(parameter);
                            }

                            break;
                        }

                    default:
                        res.SingleAccessParameters.Add(parameter);
                        break;
                }
            }

            return res;
        }

        /// <summary>Sorts the by par write block ability.
        /// </summary>
        /// <param name="parameterValues">The parameter values.</param>
        /// <returns>sort par write block result</returns>
        private ParWriteBlockSortRes SortByParWriteBlockAbility(IDictionary<Parameter, object> parameterValues)
        {
            // Uses the same grouping as the read sort, keyed on ParWriteBlkVarSupported and
            // keeping each value with its parameter. Input keys are unique, so the target
            // dictionaries never meet a duplicate.
            ParWriteBlockSortRes res = new ParWriteBlockSortRes();
            foreach (KeyValuePair<Parameter, object> parameterValue in parameterValues)
            {
                switch ((VTTypes)parameterValue.Key.DataType)
                {
                    case VTTypes.Boolean:
                    case VTTypes.Integer8:
                    case VTTypes.Integer16:
                    case VTTypes.Unsigned8:
                    case VTTypes.String:
                    case VTTypes.VisibleString:
                    case VTTypes.SwitchVar1:
                    case VTTypes.SwitchVar2:
                    case VTTypes.R32:
                        {
                            res.BlockAccessParameters.Add(parameterValue.Key, parameterValue.Value);
                            break;
                        }

                    case VTTypes.Integer32:
                    case VTTypes.Unsigned32:
                    case VTTypes.Date16:
                        {
                            if (this.SuppSvc.ParWriteBlkVarSupported)
                            {
                                res.BlockAccessParameters.Add(parameterValue.Key, parameterValue.Value);
                            }
                            else
                            {
                                res.SingleAccessParameters.Add(parameterValue.Key, parameterValue.Value);
                            }

                            break;
                        }

                    default:
                        res.SingleAccessParameters.Add(parameterValue.Key, parameterValue.Value);
                        break;
                }
            }

            return res;
        }

        #endregion sorting

        #region misc

        /// <summary>Sends a keep alive with service ID 0.
        /// </summary>
        /// <returns>success or error result</returns>
        public DriverResult SendKeepAlive()
        {
            this.Log.Neop("enter", this.LinkId, this.LogMask);

            // An encode failure is returned directly and nothing is sent.
            GenerateRqstRes gene = this._gciService.GenerateKeepAliveRqst();
            if (gene.Failed)
            {
                this.Log.Abort("Rqst decode => default", this.LinkId, gene.ErrorCode, this.LogMask);
                return gene;
            }

            // block send and recv
            this.Log.Sync(SyncSteps.PREP_W, "this", this.GetHashCode());
            ReceiveRespRes receive;
            lock (this)
            {
                this.Log.Sync(SyncSteps.POST_W, "this", this.GetHashCode());

                DriverResult transmitRqst = this.TransmitRqst(gene.Rqst(), gene.Size, this.TransmitTimeout);
                if (transmitRqst.Failed)
                {
                    this.Log.Abort("Rqst TX => default", this.LinkId, transmitRqst.ErrorCode, this.LogMask);
                    this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());
                    return transmitRqst;
                }

                // The reply's service id must match the GSV of the generated request. Beyond the
                // header and length checks in ReceiveResp, its content is not evaluated.
                receive = this.ReceiveResp((GciSvcId)gene.Gsv, gene.Tid, this.ReceiveTimeout);
            }

            this.Log.Sync(SyncSteps.EXIT, "this", this.GetHashCode());

            if (receive.Failed)
            {
                this.Log.Abort("Resp RX", this.LinkId, receive.ErrorCode, this.LogMask);
                return receive;
            }

            // Only the exchange itself counts. Success means a positive, correctly framed reply
            // arrived within ReceiveTimeout.
            this.Log.Neop("leave", this.LinkId, receive.ErrorCode, this.LogMask);

            return new DriverResult();
        }
        #endregion misc
    }
}
