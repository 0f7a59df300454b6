/*
 * Builds GCI request frames and checks the matching response frames for single and block parameter
 * reads and writes, segment-size and supported-services queries, and a keep-alive read. Each
 * Generate method returns a GenerateRqstRes that holds either a GciFrame or a GciErr. Each
 * Evaluate method parses the raw reply bytes into a GciFrame and runs CheckRespErr. It then
 * compares the echoed index and subindex with the Parameter it was given before decoding values by
 * VT type. CodeOrIndex reads the shared SuppSvc state, and the block evaluators clear its
 * block-support flags when the device rejects a block service. A block evaluator must get the same
 * parameters, in the same order, as the request builder it answers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Soltano.Driver.Common;
using Soltano.Driver.Contracts;
using Soltano.Logger.Contracts;

namespace Soltano.Protocol.Gci {
  /// <summary>
  /// Apart from the log settings, only SuppSvc (set from outside) and the prebuilt keep-alive
  /// request persist between calls; each Generate and Evaluate call otherwise works only on its
  /// arguments.
  /// </summary>
  public class GciService {
    private readonly ISoltanoLog _log;
    /// <summary>
    /// The caller's mask with LogCat.Gci added by the constructor, so GCI output is included
    /// whatever categories the caller asked for.
    /// </summary>
    private readonly LogCat  _logMask;

    /// <summary>
    /// Read request built once and handed out by GenerateKeepAliveRqst on every call, so all
    /// keep-alives share this one instance.
    /// </summary>
    private readonly GenerateRqstRes _i1000ReadRqst;

    /// <summary>
    /// Addressing mode and service flags of the device. CodeOrIndex reads it, and the block
    /// evaluators change it when a block service is rejected. It has to be set before building any
    /// request whose index must be converted.
    /// </summary>
    internal SupportedServices SuppSvc {
      get;
      set;
    }

    public GciService(ISoltanoLog log,
                      LogCat  logMask) {
      _log     = log;
      _logMask = logMask | LogCat.Gci;

      // Built while SuppSvc is still unset, so CodeOrIndex falls into its catch path and this
      // request carries the parameter's index unconverted, whatever IsIdxDevice says later.
      _i1000ReadRqst = GenerateParReadRqst(new Parameter("I1000 for KeepAlive",
                                                         0,
                                                         0x1000,
                                                         0,
                                                         (ushort)VTTypes.VT_I4));
    }

    /// <summary>
    /// Maps a VT type code to the GCI type byte placed in byte 2 of parameter 0 of read and write
    /// requests. VT_BOOL maps to OctetString, the same as VT_BLOB, and any code not listed maps to
    /// TypeError. Callers reject only a result equal to byte.MaxValue.
    /// </summary>
    private static byte ConvertDataType(ushort dataType) {
      GciTypes gciType;
      switch((VTTypes)dataType) {
        case VTTypes.VT_I1: {
          gciType = GciTypes.Integer8;
          break;
        }

        case VTTypes.VT_I2: {
          gciType = GciTypes.Integer16;
          break;
        }

        case VTTypes.VT_I4: {
          gciType = GciTypes.Integer32;
          break;
        }

        case VTTypes.VT_I8: {
          gciType = GciTypes.Integer64;
          break;
        }

        case VTTypes.VT_UI1: {
          gciType = GciTypes.Unsigned8;
          break;
        }

        case VTTypes.VT_UI2: {
          gciType = GciTypes.Unsigned16;
          break;
        }

        case VTTypes.VT_UI4: {
          gciType = GciTypes.Unsigned32;
          break;
        }

        case VTTypes.VT_UI8: {
          gciType = GciTypes.Unsigned64;
          break;
        }

        case VTTypes.VT_R4: {
          gciType = GciTypes.FloatingPoint;
          break;
        }

        case VTTypes.VT_R8: {
          gciType = GciTypes.FloatingPoint64;
          break;
        }

        case VTTypes.VT_BSTR: {
          gciType = GciTypes.VisibleString;
          break;
        }

        case VTTypes.VT_BLOB: {
          gciType = GciTypes.OctetString;
          break;
        }

        case VTTypes.VT_BOOL: {
          gciType = GciTypes.OctetString;
          break;
        }

        default: {
          gciType = GciTypes.TypeError;
          break;
        }
      }

      return (byte)gciType;
    }

    /// <summary>
    /// Byte width of a fixed-size VT type, e.g. 4 for VT_I4 and 8 for VT_R8; VT_BSTR, VT_BLOB and
    /// unknown codes give 0. The block read evaluator compares a slot's reported size with this
    /// value, so a 0 here matches only a slot reporting size 0.
    /// </summary>
    public static byte GetSize(VTTypes vt) {
      switch(vt) {
        case VTTypes.VT_I1:
        case VTTypes.VT_UI1:
        case VTTypes.VT_BOOL: {
          return 1;
        }

        case VTTypes.VT_I2:
        case VTTypes.VT_UI2: {
          return 2;
        }

        case VTTypes.VT_I4:
        case VTTypes.VT_UI4:
        case VTTypes.VT_R4: {
          return 4;
        }

        case VTTypes.VT_I8:
        case VTTypes.VT_UI8:
        case VTTypes.VT_R8: {
          return 8;
        }

        default: {
          return 0;
        }
      }
    }

    /// <summary>
    /// Overload for the raw DataType ushort kept in Parameter; it casts and defers to the VTTypes
    /// version.
    /// </summary>
    public static byte GetSize(ushort dataType) {
      return GetSize((VTTypes)dataType);
    }

    /// <summary>
    /// Turns a parameter index into the index sent on the wire. Index-addressed devices take it
    /// unchanged; otherwise it is reflected as 0x5FFF - index, e.g. 0x1000 becomes 0x4FFF and 100
    /// becomes 24475. The reflection is its own inverse. The evaluators compare echoed indexes with
    /// this converted value, not the raw one. Any exception while reading SuppSvc, including
    /// SuppSvc not yet being set, falls back to the raw index.
    /// </summary>
    private int CodeOrIndex(ushort index) {
      try {
        if(SuppSvc.IsIdxDevice) {
          return index;
        }

        return 0x5FFF - index;
      }
      catch(System.Exception) {
        return index;
      }
    }

    /// <summary>
    /// Returns the first error found in a parsed response. A nonzero State is returned as is.
    /// Otherwise, if bit 6 (0x40) of Gmq is set, Gmq itself becomes the error code. Only when both
    /// are clear is NoError returned. CallerMemberName puts the evaluating method's name into the
    /// abort log.
    /// </summary>
    private uint CheckRespErr(GciFrame msg,
                              [CallerMemberName] string method = "") {
      if(msg.State != 0) {
        _log.Abort(method,
                   msg.State,
                   _logMask);
        return msg.State;
      }

      if((msg.Gmq & 0b01000000) != 0) {
        _log.Abort(method,
                   msg.Gmq,
                   msg.State,
                   _logMask);

        return (uint)msg.Gmq;
      }

      return Constants.NoError;
    }

    /// <summary>
    /// Width in bits, not bytes, of a GCI type; fixpoint and bitfield types are included, while
    /// string and unknown types give 0. The evaluators only compare two results with each other, so
    /// the unit never reaches any caller.
    /// </summary>
    private static uint GetSizeByGciType(byte type) {
      switch((GciTypes)type) {
        case GciTypes.Integer8:
        case GciTypes.Unsigned8:
        case GciTypes.Bitfield8: {
          return 8;
        }

        case GciTypes.Integer16:
        case GciTypes.Unsigned16:
        case GciTypes.Bitfield16:
        case GciTypes.Fixpoint16: {
          return 16;
        }

        case GciTypes.Integer32:
        case GciTypes.Unsigned32:
        case GciTypes.FloatingPoint:
        case GciTypes.Bitfield32:
        case GciTypes.Fixpoint32: {
          return 32;
        }

        case GciTypes.Integer64:
        case GciTypes.Unsigned64:
        case GciTypes.FloatingPoint64: {
          return 64;
        }

        default: {
          return 0;
        }
      }
    }

    /// <summary>
    /// Builds a single-parameter read frame. The GCI type goes in byte 2 of parameter 0, the
    /// converted index as a ushort at the start of parameter 1, and the subindex in byte 0 of
    /// parameter 2. SubIndex is cast to byte, so only its low 8 bits are sent. An unsupported type
    /// returns an error result without a frame.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantStringFormatCall")]
    public GenerateRqstRes GenerateParReadRqst(Parameter parameter) {
      ushort index = (ushort)CodeOrIndex(parameter.Index);

      _log.Neop("enter",
                parameter.Id,
                index,
                _logMask);

      byte gciType = ConvertDataType(parameter.DataType);
      if(byte.MaxValue == gciType) {
        _log.Abort("VT type",
                   parameter.Id,
                   parameter.DataType,
                   GciError.ParReadVaruUnsupported,
                   _logMask);

        return new GenerateRqstRes(new GciErr(GciError.ParReadVaruUnsupported));
      }

      // EvaluateParReadResp reads the index and subindex back from the same positions written
      // here, parameter 1 and parameter 2.
      GciFrame rsp = new GciFrame(GciSvcId.ParRD);
      rsp.SetByteOfParameter(0,
                             2,
                             gciType);
      rsp.SetUshortOfParameter(1,
                               0,
                               index);
      rsp.SetByteOfParameter(2,
                             0,
                             (byte)parameter.SubIndex);

      GenerateRqstRes res = new GenerateRqstRes(rsp);

      _log.Neop("leave TX",
                res.Rqst(),
                0,
                _logMask);

      return res;
    }

    /// <summary>
    /// Builds one ParRDBlk frame with a 4-byte slot per parameter, in enumeration order. The count
    /// goes into byte 0 of parameter 1 as a byte, so it is exact only for up to 255 parameters. The
    /// first slot that cannot be encoded aborts the whole request with that slot's error.
    /// </summary>
    [SuppressMessage("ReSharper", "LoopCanBeConvertedToQuery")]
    public GenerateRqstRes GenerateParReadBlockRqst(IEnumerable<Parameter> parameters) {
      // Materialized once so the count, the buffer size and the loop all see the same sequence,
      // even for a lazy enumerable.
      IList<Parameter> parameterList = parameters as IList<Parameter> ?? parameters.ToList();

      _log.Neop("enter",
                parameterList.Count,
                _logMask);

      byte[] slotBytes = new byte[4 * parameterList.Count];
      int    idx       = 0;

      foreach(Parameter param in parameterList) {
        ushort index = (ushort)CodeOrIndex(param.Index);

        GciParReadBlockRequDataSlot dataSlot = new GciParReadBlockRequDataSlot(param,
                                                                               index);
        if(dataSlot.Success) {
          Buffer.BlockCopy(dataSlot.SlotBytes,
                           0,
                           slotBytes,
                           idx,
                           4);
          idx += 4;

          // idx has already advanced here, so the logged slot number is 1-based. In the failure
          // branch idx has not moved, so the same expression gives the 0-based position, e.g. a
          // failing third slot logs 2.
          _log.Neop("insert",
                    idx / 4,
                    param.Id,
                    index,
                    GetSize(param.DataType),
                    _logMask);
        }
        else {
          _log.Abort("insert",
                     idx / 4,
                     param.Id,
                     dataSlot.Error,
                     _logMask);

          return new GenerateRqstRes(new GciErr(dataSlot.Error));
        }
      }

      // The frame is built only after every slot has encoded, so a partially filled request is
      // never returned.
      GciFrame rsp = new GciFrame(GciSvcId.ParRDBlk);
      rsp.SetByteOfParameter(1,
                             0,
                             (byte)parameterList.Count);
      rsp.SetData(slotBytes);

      GenerateRqstRes res = new GenerateRqstRes(rsp);

      _log.Neop("leave TX",
                res.Rqst(),
                res.ErrorCode,
                _logMask);

      return res;
    }

    /// <summary>
    /// Decodes a single read response into a typed value. Checks run in order: minimum frame
    /// length, CheckRespErr, echoed index, then subindex; any failure returns an error result for
    /// the parameter. Values come from parameter 3, with parameter 4 or the data block used for
    /// 64-bit types, strings and blobs. The boxed result type follows the VT type: sbyte, byte,
    /// short, ushort, int, uint, long, ulong, float, double, string, byte[] or bool.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantStringFormatCall")]
    public ReadParameterResult EvaluateParReadResp(byte[]    resp,
                                                   Parameter parameter) {
      _log.Neop("enter RX",
                resp,
                _logMask);

      if(resp.Length < Constants.SizeTheoreticalGciFrame) {
        _log.Abort("resp size",
                   parameter.Id,
                   Constants.SizeTheoreticalGciFrame,
                   resp.Length,
                   GciError.RqstRespLength,
                   _logMask);

        return new ReadParameterResult(parameter,
                                       new GciErr(GciError.RqstRespLength));
      }

      GciFrame buffer = new GciFrame(resp);
      uint     error  = CheckRespErr(buffer);
      if(Constants.NoError != error) {
        _log.Abort("resp",
                   parameter.Id,
                   error,
                   _logMask);

        return new ReadParameterResult(parameter,
                                       new GciErr(error));
      }

      // The reply echoes the converted wire index, so it is compared with CodeOrIndex of the
      // parameter. For example, on a device that is not index-addressed, index 0x1000 must come
      // back as 0x4FFF.
      ushort index   = buffer.GetUshortFromParameter(1, 0);
      int    rxIndex = CodeOrIndex(parameter.Index);

      if(index != rxIndex) {
        _log.Abort("index",
                   parameter.Id,
                   rxIndex,
                   index,
                   GciError.RespMismatchIndex,
                   _logMask);

        return new ReadParameterResult(parameter,
                                       new GciErr(GciError.RespMismatchIndex));
      }

      byte subIdx = buffer.GetByteFromParameter(2, 0);
      if(subIdx != parameter.SubIndex) {
        _log.Abort("subindex",
                   parameter.Id,
                   parameter.SubIndex,
                   subIdx,
                   GciError.RespMismatchSubIndex,
                   _logMask);

        return new ReadParameterResult(parameter,
                                       new GciErr(GciError.RespMismatchSubIndex));
      }

      byte gciVarType = ConvertDataType(parameter.DataType);
      // A type mismatch is only logged, and only when the reply's type is wider than the requested
      // one. A narrower or equal-width type passes without a log entry, and decoding below always
      // follows the parameter's own VT type.
      if(buffer.DataType != gciVarType &&
         GetSizeByGciType(buffer.DataType) > GetSizeByGciType(gciVarType)) {
        _log.Neop("unexpected GCI type",
                  parameter.Id,
                  gciVarType,
                  buffer.DataType,
                  GciError.ParReadVaruUnsupported);
      }

      VTTypes vt = (VTTypes)parameter.DataType;

      object res;
      switch(vt) {
        case VTTypes.VT_I1: {
          // unchecked reinterprets the raw byte as two's complement, e.g. 0xFF becomes -1.
          res = unchecked((sbyte)buffer.GetByteFromParameter(3, 0));
          break;
        }

        case VTTypes.VT_UI1: {
          res = buffer.GetByteFromParameter(3, 0);
          break;
        }

        case VTTypes.VT_I2: {
          res = unchecked((short)buffer.GetUshortFromParameter(3, 0));
          break;
        }

        case VTTypes.VT_UI2: {
          res = buffer.GetUshortFromParameter(3, 0);
          break;
        }

        case VTTypes.VT_I4: {
          res = unchecked((int)buffer.GetUintFromParameter(3));
          break;
        }

        case VTTypes.VT_UI4: {
          res = buffer.GetUintFromParameter(3);
          break;
        }

        case VTTypes.VT_I8: {
          // A data block, when present, must be exactly 8 bytes and is read with BitConverter in
          // machine byte order. Without one, the value is rebuilt from P3 as the low word and P4
          // as the high word.
          byte[] bytes = buffer.GetData();
          if(null != bytes) {
            if(sizeof(Int64) == bytes.Length) {
              res = BitConverter.ToInt64(bytes,
                                         0);
            }
            else {
              _log.Abort("size",
                         parameter.Id,
                         sizeof(Int64),
                         bytes.Length,
                         GciError.ParReadInvalidSize,
                         _logMask);

              return new ReadParameterResult(parameter,
                                             new GciErr(GciError.ParReadInvalidSize));
            }
          }
          else {
            // P3 is widened without sign extension, e.g. P3 = 0x00000001 and P4 = 0x00000002 give
            // 0x0000000200000001. This mirrors GenerateParWriteRqst, which writes the low 32 bits
            // to P3 and the high 32 bits to P4.
            res = buffer.P3 | ((long)(buffer.P4) << 32);
          }

          break;
        }

        case VTTypes.VT_UI8: {
          byte[] bytes = buffer.GetData();
          if(null != bytes) {
            if(sizeof(UInt64) == bytes.Length) {
              res = BitConverter.ToUInt64(bytes,
                                          0);
            }
            else {
              _log.Abort("size",
                         parameter.Id,
                         sizeof(UInt64),
                         bytes.Length,
                         GciError.ParReadInvalidSize,
                         _logMask);

              return new ReadParameterResult(parameter,
                                             new GciErr(GciError.ParReadInvalidSize));
            }
          }
          else {
            res = buffer.P3 | ((ulong)(buffer.P4) << 32);
          }

          break;
        }

        case VTTypes.VT_R4: {
          // The four bytes of parameter 3 are reinterpreted by BitConverter as a single-precision
          // float in machine byte order.
          res = BitConverter.ToSingle(buffer.GetBytesFromParameter(3),
                                      0);
          break;
        }

        case VTTypes.VT_R8: {
          byte[] resBytes = buffer.GetData();

          if(null != resBytes) {
            if(8 != resBytes.Length) {
              _log.Abort("size",
                         parameter.Id,
                         sizeof(double),
                         resBytes.Length,
                         GciError.ParReadInvalidSize,
                         _logMask);

              return new ReadParameterResult(parameter,
                                             new GciErr(GciError.ParReadInvalidSize));
            }
          }
          else {
            // Without a data block, the double is assembled from bytes 0 to 3 of parameter 3
            // followed by bytes 0 to 3 of parameter 4.
            resBytes = new byte[8];
            resBytes[0] = buffer.GetByteFromParameter(3,
                                                      0);
            resBytes[1] = buffer.GetByteFromParameter(3,
                                                      1);
            resBytes[2] = buffer.GetByteFromParameter(3,
                                                      2);
            resBytes[3] = buffer.GetByteFromParameter(3,
                                                      3);
            resBytes[4] = buffer.GetByteFromParameter(4,
                                                      0);
            resBytes[5] = buffer.GetByteFromParameter(4,
                                                      1);
            resBytes[6] = buffer.GetByteFromParameter(4,
                                                      2);
            resBytes[7] = buffer.GetByteFromParameter(4,
                                                      3);
          }

          res = BitConverter.ToDouble(resBytes,
                                      0);

          break;
        }

        case VTTypes.VT_BSTR: {
          byte[] dataBlk = buffer.GetData();

          if(null != dataBlk) {
            // Encoding.Default decides how bytes map to characters, and trailing NUL characters
            // are trimmed, e.g. "AB\0\0" becomes "AB". A reply without a data block yields null
            // rather than an empty string.
            string resStr = Encoding.Default.GetString(buffer.GetData());
            res = string.IsNullOrEmpty(resStr) ? resStr : resStr.TrimEnd((char)0x00);
          }
          else {
            res = null;
          }

          break;
        }

        case VTTypes.VT_BLOB: {
          // The data block is returned as is, so the value is null when the reply carries none.
          res = buffer.GetData();
          break;
        }

        case VTTypes.VT_BOOL: {
          // Any nonzero first byte of parameter 3 reads as true.
          res = buffer.GetByteFromParameter(3,
                                            0) != 0;
          break;
        }

        default: {
          _log.Abort("VT type",
                     parameter.Id,
                     parameter.DataType,
                     GciError.ParReadVaruUnsupported,
                     _logMask);

          return new ReadParameterResult(parameter,
                                         new GciErr(GciError.ParReadVaruUnsupported));
        }
      }

      // Successful reads log the decoded value under WriteLock in addition to the mask.
      _log.Std("leave",
               parameter.Id,
               res,
               Constants.NoError,
               _logMask,
               LogCat.WriteLock);

      return new ReadParameterResult(parameter,
                                     res);
    }

    /// <summary>
    /// Decodes a ParRDBlk response into one ReadParameterResult per entry of paramList, in the same
    /// order. paramList must therefore match the list the request was built from. Frame-level
    /// problems (short frame, device error, wrong total size, wrong count) return one shared error
    /// for all parameters. Otherwise each slot is judged on its own, and a bad slot does not fail
    /// the others.
    /// </summary>
    [SuppressMessage("Microsoft.Performance",
                     "CA1806:DoNotIgnoreMethodResults",
                     MessageId = "Soltano.Protocol.Gci.GciErr.#ctor(System.UInt32)"),
     SuppressMessage("ReSharper", "RedundantStringFormatCall")]
    public ReadParametersResult EvaluateParReadBlockResp(byte[]          resp,
                                                         IList<Parameter> paramList) {
      _log.Neop("enter RX",
                resp,
                paramList.Count,
                _logMask);

      if(resp.Length < Constants.SizeTheoreticalGciFrame) {
        _log.Abort("resp size",
                   Constants.SizeTheoreticalGciFrame,
                   resp.Length,
                   GciError.RqstRespLength,
                   _logMask);

        return new ReadParametersResult(paramList,
                                        new GciErr(GciError.RqstRespLength));
      }

      GciFrame buffer = new GciFrame(resp);
      uint     error  = CheckRespErr(buffer);
      if(Constants.NoError != error) {
        // A service-unsupported reply clears ParReadBlkSupported on the shared SuppSvc, so code
        // that checks that flag afterwards sees block reads as unavailable.
        if(GciError.RqstSvcUnsupported == error) {
          SuppSvc.ParReadBlkSupported = false;

          _log.Abort("resp, ParWrBlk disabled",
                     error,
                     SuppSvc.ToString(),
                     _logMask);

          return new ReadParametersResult(paramList,
                                          new GciErr(error));
        }

        _log.Abort("resp",
                   error);
        return new ReadParametersResult(paramList,
                                        new GciErr(error));
      }

      // The reply must be exactly one bare frame plus one fixed-size slot per requested parameter.
      // For 3 parameters, that is SizeTheoreticalGciFrame + 3 * ParReadBlkRespSlotSize bytes.
      int expectedSize = Constants.SizeTheoreticalGciFrame +
                         paramList.Count * Constants.ParReadBlkRespSlotSize;

      if(resp.Length != expectedSize) {
        _log.Abort("resp size",
                   expectedSize,
                   resp.Length,
                   GciError.RqstRespLength,
                   _logMask);
        return new ReadParametersResult(paramList,
                                        new GciErr(GciError.RqstRespLength));
      }

      // The echoed count sits in byte 0 of parameter 1, where GenerateParReadBlockRqst put it.
      byte count = buffer.GetBytesFromParameter(1)[0];
      if(count != paramList.Count) {
        _log.Abort("count",
                   paramList.Count,
                   count,
                   GciError.RqstRespLength,
                   _logMask);

        return new ReadParametersResult(paramList,
                                        new GciErr(GciError.RqstRespLength));
      }

      byte[] data = buffer.GetData();

      ReadParametersResult readParameterResult = new ReadParametersResult();

      int    idx      = 0;
      // One slot buffer is reused for every parameter, and idx walks the data block in steps of
      // ParReadBlkRespSlotSize.
      byte[] slotData = new byte[Constants.ParReadBlkRespSlotSize];
      foreach(Parameter parameter in paramList) {
        Buffer.BlockCopy(data,
                         idx,
                         slotData,
                         0,
                         Constants.ParReadBlkRespSlotSize);
        GciParReadBlockRespDataSlot dataSlot = new GciParReadBlockRespDataSlot(slotData);
        idx += Constants.ParReadBlkRespSlotSize;

        int rxIndex = CodeOrIndex(parameter.Index);
        // Checks run in a fixed order (index, subindex, error flag, size, then type), and only the
        // first failing one is reported for the slot.
        if(dataSlot.Index != rxIndex) {
          _log.Error("index",
                     idx / Constants.ParReadBlkRespSlotSize,
                     parameter.Id,
                     rxIndex,
                     dataSlot.Index,
                     GciError.RespMismatchIndex,
                     _logMask
                    );

          readParameterResult.Add(new ReadParameterResult(parameter,
                                                          new GciErr(GciError.RespMismatchIndex)));
        }
        else if(dataSlot.SubIndex != parameter.SubIndex) {
          _log.Error("subindex",
                     idx / Constants.ParReadBlkRespSlotSize,
                     parameter.Id,
                     parameter.SubIndex,
                     dataSlot.SubIndex,
                     GciError.RespMismatchSubIndex,
                     _logMask
                    );

          readParameterResult.Add(new ReadParameterResult(parameter,
                                                          new GciErr(GciError.RespMismatchSubIndex)));
        }
        else if((dataSlot.SizeAndErrorFlag & Constants.ParReadBlkRespIsErrorFlagMask) != 0) {
          // With the error flag set, the slot's DataError becomes this parameter's error code
          // instead of a value.
          _log.Error("item",
                     idx / Constants.ParReadBlkRespSlotSize,
                     parameter.Id,
                     dataSlot.DataError,
                     _logMask
                    );

          readParameterResult.Add(new ReadParameterResult(parameter,
                                                          new GciErr(dataSlot.DataError)));
        }
        else if(dataSlot.SizeAndErrorFlag != GetSize(parameter.DataType)) {
          // Without the error flag, SizeAndErrorFlag is the value's byte count and must equal
          // GetSize of the parameter's type; e.g. a VT_I2 parameter needs 2, while VT_BSTR and
          // VT_BLOB expect 0.
          _log.Error("size",
                     idx / Constants.ParReadBlkRespSlotSize,
                     parameter.Id,
                     GetSize(parameter.DataType),
                     dataSlot.SizeAndErrorFlag,
                     GciError.ParReadInvalidSize,
                     _logMask
                    );

          readParameterResult.Add(new ReadParameterResult(parameter,
                                                          new GciErr(GciError.ParReadInvalidSize)));
        }
        else {
          // Only types up to 4 bytes wide, plus VT_BOOL, are decoded from a slot. 64-bit, double,
          // string and blob parameters that pass the size check reach the default branch and get
          // ParReadVaruUnsupported.
          object res = null;
          bool   error1 = false;
          switch((VTTypes)parameter.DataType) {
            case VTTypes.VT_I1: {
              res = dataSlot.DataSByte;
              break;
            }

            case VTTypes.VT_UI1: {
              res = dataSlot.DataByte;
              break;
            }

            case VTTypes.VT_I2: {
              res = dataSlot.DataShort;
              break;
            }

            case VTTypes.VT_UI2: {
              res = dataSlot.DataUShort;
              break;
            }

            case VTTypes.VT_I4: {
              res = dataSlot.DataInt;
              break;
            }

            case VTTypes.VT_UI4: {
              res = dataSlot.DataUInt;
              break;
            }

            case VTTypes.VT_R4: {
              res = dataSlot.DataFloat;
              break;
            }

            case VTTypes.VT_BOOL: {
              res = dataSlot.DataBool;
              break;
            }

            default: {
              _log.Error("type",
                         idx / Constants.ParReadBlkRespSlotSize,
                         parameter.Id,
                         parameter.DataType,
                         GciError.ParReadVaruUnsupported,
                         _logMask);

              readParameterResult.Add(new ReadParameterResult(parameter,
                                                              new GciErr(GciError.ParReadVaruUnsupported)));
              // error1 stops a success result from also being added, which keeps exactly one
              // result per parameter.
              error1 = true;
              break;
            }
          }

          if(!error1) {
            readParameterResult.Add(new ReadParameterResult(parameter,
                                                            res));

            _log.Std(idx / Constants.ParReadBlkRespSlotSize,
                     parameter.Id,
                     res,
                     _logMask,
                     LogCat.WriteLock);
          }
        }
      }

      _log.Neop("leave",
                Constants.NoError,
                _logMask);

      return readParameterResult;
    }

    /// <summary>
    /// Builds a single-parameter write frame with the same header layout as GenerateParReadRqst,
    /// plus the value encoded by VT type. The value must already have the exact CLR type the casts
    /// expect: a boxed float for VT_R4, a double for VT_R8 and a byte[] for VT_BLOB. Otherwise the
    /// cast throws InvalidCastException.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantStringFormatCall")]
    public GenerateRqstRes GenerateParWriteRqst(Parameter parameter,
                                                object    value) {
      ushort index = (ushort)CodeOrIndex(parameter.Index);

      _log.Neop("enter",
                parameter.Id,
                index,
                value,
                _logMask,
                LogCat.WriteLock);

      byte gciType = ConvertDataType(parameter.DataType);
      if(byte.MaxValue == gciType) {
        _log.Abort("VT type",
                   parameter.DataType,
                   GciError.ParReadVaruUnsupported,
                   _logMask);
        return new GenerateRqstRes(new GciErr(GciError.ParReadVaruUnsupported));
      }

      GciFrame rsp = new GciFrame(GciSvcId.ParWR);
      rsp.SetByteOfParameter(0,
                             2,
                             gciType);
      rsp.SetUshortOfParameter(1,
                               0,
                               index);
      rsp.SetByteOfParameter(2,
                             0,
                             (byte)parameter.SubIndex);

      VTTypes vt = (VTTypes)parameter.DataType;

      switch(vt) {
        case VTTypes.VT_BSTR: {
          // The string length goes into byte 3 of parameter 2 as a byte, so lengths over 255 keep
          // only their low 8 bits. The data block gets that many bytes copied from the native
          // buffer that DriverHelper.GetPtrFromString returns.
          rsp.SetByteOfParameter(2,
                                 3,
                                 (byte)value.ToString().Length);

          byte[] data = new byte[value.ToString().Length];
          Marshal.Copy(DriverHelper.GetPtrFromString(value.ToString()),
                       data,
                       0,
                       value.ToString().Length);

          rsp.SetData(data);
          break;
        }

        case VTTypes.VT_BLOB: {
          byte[] data = (byte[])value;

          // As for strings, the blob length is stored as a single byte next to the data block.
          rsp.SetByteOfParameter(2,
                                 3,
                                 (byte)(data.Length));

          rsp.SetData(data);
          break;
        }

        case VTTypes.VT_R4: {
          // The float's four IEEE bytes go into P3 unchanged, and P4 is cleared.
          byte[] data = BitConverter.GetBytes((float)value);
          rsp.P3 = BitConverter.ToUInt32(data,
                                         0);
          rsp.P4 = 0;
          break;
        }

        case VTTypes.VT_R8: {
          byte[] bytes = BitConverter.GetBytes((double)value);
          // P3 takes bytes 0 to 3 of the double and P4 takes bytes 4 to 7. This is the order
          // in which EvaluateParReadResp reassembles P3 and P4.
          rsp.P3 = BitConverter.ToUInt32(bytes,
                                         0);
          rsp.P4 = BitConverter.ToUInt32(bytes,
                                         4);

          break;
        }

        default: {
          // Integer types and VT_BOOL are widened to long with invariant culture, then split into
          // the low 32 bits in P3 and the high 32 bits in P4. For example, -2 gives P3 =
          // 0xFFFFFFFE and P4 = 0xFFFFFFFF, and true gives P3 = 1. A ulong above long.MaxValue
          // makes Convert.ToInt64 throw OverflowException.
          long data = Convert.ToInt64(value,
                                      CultureInfo.InvariantCulture);
          rsp.P3 = (uint)(data);
          rsp.P4 = (uint)(data >> 32);

          break;
        }
      }

      GenerateRqstRes res = new GenerateRqstRes(rsp);
      _log.Neop("leave TX",
                res.Rqst(),
                res.ErrorCode,
                _logMask);

      return res;
    }

    /// <summary>
    /// Builds one ParWRBlk frame with one ParWriteBlkReqSlotSize slot per dictionary entry, in the
    /// dictionary's enumeration order. EvaluateParWriteBlockResp recovers that order from the
    /// dictionary's Keys, so both must receive the same unmodified dictionary. Encoding stops at
    /// the first slot reporting an error, and the count is written as a byte.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantStringFormatCall"),
     SuppressMessage("ReSharper", "LoopCanBeConvertedToQuery")]
    public GenerateRqstRes GenerateParWriteBlockRqst(IDictionary<Parameter, object> valuesPerParameter) {
      _log.Neop("enter",
                valuesPerParameter.Count,
                _logMask);

      int    idx      = 0;
      byte[] slotData = new byte[Constants.ParWriteBlkReqSlotSize * valuesPerParameter.Count];

      foreach(KeyValuePair<Parameter, object> parameterPerValue in valuesPerParameter) {
        ushort index = (ushort)CodeOrIndex(parameterPerValue.Key.Index);

        GciParWriteBlockRequDataSlot dataSlot =
          new GciParWriteBlockRequDataSlot(parameterPerValue.Key,
                                           index,
                                           parameterPerValue.Value);

        if(Constants.NoError == dataSlot.Error) {
          Buffer.BlockCopy(dataSlot.SlotBytes,
                           0,
                           slotData,
                           idx,
                           Constants.ParWriteBlkReqSlotSize);
          idx += Constants.ParWriteBlkReqSlotSize;

          // Logged under WriteLock with the value being written; idx has already advanced, so the
          // slot number is 1-based.
          _log.Std("insert",
                   idx / Constants.ParWriteBlkReqSlotSize,
                   parameterPerValue.Key.Id,
                   index,
                   GetSize(parameterPerValue.Key.DataType),
                   valuesPerParameter[parameterPerValue.Key],
                   _logMask,
                   LogCat.WriteLock);
        }
        else {
          _log.Abort("insert",
                     idx / Constants.ParWriteBlkReqSlotSize,
                     parameterPerValue.Key.Id,
                     dataSlot.Error,
                     _logMask);

          return new GenerateRqstRes(new GciErr(dataSlot.Error));
        }
      }

      GciFrame rsp = new GciFrame(GciSvcId.ParWRBlk);
      rsp.SetByteOfParameter(1,
                             0,
                             (byte)valuesPerParameter.Count);
      rsp.SetData(slotData);

      GenerateRqstRes res = new GenerateRqstRes(rsp);
      _log.Neop("leave TX",
                res.Rqst(),
                res.ErrorCode,
                _logMask);

      return res;
    }

    /// <summary>
    /// Checks a single write response. A device error always fails the write. The echoed index,
    /// subindex and type are then checked only when the parameter index is not 8585. Success
    /// carries no value, only the parameter.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantStringFormatCall")]
    public WriteParameterResult EvaluateParWriteResp(byte[]    resp,
                                                     Parameter parameter) {
      _log.Neop("enter RX",
                resp,
                _logMask);

      GciFrame buffer = new GciFrame(resp);
      uint     error  = CheckRespErr(buffer);
      if(Constants.NoError != error) {
        _log.Abort("resp",
                   parameter.Id,
                   error,
                   _logMask);

        return new WriteParameterResult(parameter,
                                        new GciErr(error));
      }

      if(parameter.Index != 8585) {
        ushort index = buffer.GetUshortFromParameter(1,
                                                     0);
        // An echoed index of 0 is accepted without comparison; any other value must equal the
        // converted index.
        if(index != 0) {
          int rxIndex = CodeOrIndex(parameter.Index);
          if(index != rxIndex) {
            _log.Abort("index",
                       parameter.Id,
                       rxIndex,
                       index,
                       GciError.RespMismatchIndex,
                       _logMask);

            return new WriteParameterResult(parameter,
                                            new GciErr(GciError.RespMismatchIndex));
          }
        }

        byte subIdx = buffer.GetByteFromParameter(2,
                                                  0);
        if(subIdx != parameter.SubIndex) {
          _log.Abort("subindex",
                     parameter.Id,
                     parameter.SubIndex,
                     subIdx,
                     GciError.RespMismatchSubIndex,
                     _logMask);

          return new WriteParameterResult(parameter,
                                          new GciErr(GciError.RespMismatchSubIndex));
        }

        byte gciType = ConvertDataType(parameter.DataType);
        // Unlike the read path, this logs when the widths differ in either direction, and the
        // write still counts as successful.
        if(buffer.DataType != gciType &&
           GetSizeByGciType(buffer.DataType) !=
           GetSizeByGciType(gciType)) {
          _log.Error("GCI type",
                     parameter.Id,
                     gciType,
                     buffer.DataType,
                     GciError.ParReadVaruUnsupported,
                     _logMask);
        }
      }

      _log.Neop("leave",
                parameter.Id,
                buffer.State,
                _logMask);

      return new WriteParameterResult(parameter);
    }

    /// <summary>
    /// Decodes a ParWRBlk response into one WriteParameterResult per key of valuesPerParameter, in
    /// Keys order. That order matches GenerateParWriteBlockRqst's encoding when it was given the
    /// same unmodified dictionary. Frame-level failures give one shared error for all keys;
    /// otherwise each slot yields either success or its own error.
    /// </summary>
    public WriteParametersResult EvaluateParWriteBlockResp(byte[]                          resp,
                                                           Dictionary<Parameter, object> valuesPerParameter) {
      List<Parameter> paramList = valuesPerParameter.Keys.ToList();

      _log.Neop("enter RX",
                resp,
                paramList.Count,
                _logMask);

      if(resp.Length < Constants.SizeTheoreticalGciFrame) {
        _log.Abort("resp size",
                   Constants.SizeTheoreticalGciFrame,
                   resp.Length,
                   GciError.RqstRespLength,
                   _logMask);

        return new WriteParametersResult(paramList,
                                         new GciErr(GciError.RqstRespLength));
      }

      GciFrame buffer = new GciFrame(resp);
      uint     error  = CheckRespErr(buffer);
      if(Constants.NoError != error) {
        if(GciError.RqstSvcUnsupported == error) {
          // Clears ParWriteBlkSupported on the shared SuppSvc, so later checks of that flag treat
          // block writes as unavailable.
          SuppSvc.ParWriteBlkSupported = false;

          _log.Abort("resp, ParWrBlk disabled",
                     error,
                     SuppSvc.ToString(),
                     _logMask);

          return new WriteParametersResult(paramList,
                                           new GciErr(error));
        }

        _log.Abort("resp",
                   error,
                   _logMask);
        return new WriteParametersResult(paramList,
                                         new GciErr(error));
      }

      // The reply must be exactly one bare frame plus one ParWriteBlkRespSlotSize slot per key.
      int expectedSize = Constants.SizeTheoreticalGciFrame +
                         paramList.Count * Constants.ParWriteBlkRespSlotSize;
      if(resp.Length != expectedSize) {
        _log.Abort("resp size",
                   expectedSize,
                   resp.Length,
                   GciError.RqstRespLength,
                   _logMask);
        return new WriteParametersResult(paramList,
                                         new GciErr(GciError.RqstRespLength));
      }

      byte count = buffer.GetBytesFromParameter(1)[0];
      if(count != paramList.Count) {
        _log.Abort("count",
                   paramList.Count,
                   count,
                   GciError.RqstRespLength,
                   _logMask);

        return new WriteParametersResult(paramList,
                                         new GciErr(GciError.RqstRespLength));
      }

      byte[] data                 = buffer.GetData();
      Collection<WriteParameterResult>      writeParameterResults =
        new Collection<WriteParameterResult>();

      int    idx      = 0;
      byte[] slotData = new byte[Constants.ParWriteBlkRespSlotSize];
      // For each slot, the index is checked first, then the subindex, then the error flag, whose
      // slot code Res becomes the error. A slot passing all three checks is a success.
      foreach(Parameter parameter in paramList) {
        Buffer.BlockCopy(data,
                         idx,
                         slotData,
                         0,
                         Constants.ParWriteBlkRespSlotSize);

        GciParWriteBlockRespDataSlot dataSlot = new GciParWriteBlockRespDataSlot(slotData);
        idx += Constants.ParWriteBlkRespSlotSize;

        int rxIndex = CodeOrIndex(parameter.Index);
        if(dataSlot.Index != rxIndex) {
          _log.Error("index",
                     idx / Constants.ParWriteBlkReqSlotSize,
                     parameter.Id,
                     rxIndex,
                     dataSlot.Index,
                     GciError.RespMismatchIndex,
                     _logMask);

          writeParameterResults.Add(new WriteParameterResult(parameter,
                                                             new GciErr(GciError.RespMismatchIndex)));
        }
        else if(dataSlot.SubIndex != parameter.SubIndex) {
          _log.Error("subindex",
                     idx / Constants.ParWriteBlkReqSlotSize,
                     parameter.Id,
                     parameter.SubIndex,
                     dataSlot.SubIndex,
                     GciError.RespMismatchSubIndex,
                     _logMask
                    );

          writeParameterResults.Add(new WriteParameterResult(parameter,
                                                             new GciErr(GciError.RespMismatchSubIndex)));
        }
        else if((dataSlot.SizeAndErrorFlag & Constants.ParWriteBlkRespIsErrorFlagMask) != 0) {
          _log.Error("item",
                     idx / Constants.ParWriteBlkReqSlotSize,
                     parameter.Id,
                     dataSlot.Res,
                     _logMask);

          writeParameterResults.Add(new WriteParameterResult(parameter,
                                                             new GciErr(dataSlot.Res)));
        }
        else {
          // The success log shows the value that was sent, looked up in the dictionary by its key.
          _log.Neop("success",
                    idx / Constants.ParWriteBlkReqSlotSize,
                    parameter.Id,
                    valuesPerParameter[parameter],
                    _logMask,
                    LogCat.WriteLock);

          writeParameterResults.Add(new WriteParameterResult(parameter));
        }
      }

      _log.Neop("leave",
                Constants.NoError,
                _logMask);

      return new WriteParametersResult(writeParameterResults);
    }

    /// <summary>
    /// Both link-query requests carry only their service id; no parameter or data is set.
    /// </summary>
    public GenerateRqstRes GenerateGetSegmSizeRqst() {
      _log.Neop("enter",
                _logMask);

      GciFrame            frame = new GciFrame(GciSvcId.GetSegmSize);
      GenerateRqstRes res   = new GenerateRqstRes(frame);

      _log.Neop("leave TX",
                res.Rqst(),
                res.ErrorCode,
                _logMask);

      return res;
    }

    public GenerateRqstRes GenerateGetSuppSvcRqst() {
      _log.Neop("enter",
                _logMask);

      GciFrame            frame = new GciFrame(GciSvcId.GetSuppSvc);
      GenerateRqstRes res   = new GenerateRqstRes(frame);

      _log.Neop("leave TX",
                res.Rqst(),
                res.ErrorCode,
                _logMask);

      return res;
    }

    /// <summary>
    /// The size argument, not resp.Length, must equal exactly one bare frame. After the error
    /// checks, the segment size is read as a 32-bit value from parameter 3.
    /// </summary>
    public EvaluateGetSegmSizeRespRes EvaluateGetSegmSizeResp(byte[] resp,
                                                              int    size,
                                                              string linkId) {
      _log.Neop("enter RX",
                linkId,
                resp,
                _logMask);

      if(size != Constants.SizeTheoreticalGciFrame) {
        _log.Abort("resp size",
                   linkId,
                   Constants.SizeTheoreticalGciFrame,
                   resp.Length,
                   GciError.RqstRespLength,
                   _logMask);

        return new EvaluateGetSegmSizeRespRes(new GciErr(GciError.RqstRespLength));
      }

      GciFrame buffer = new GciFrame(resp);
      uint     error  = CheckRespErr(buffer);
      if(Constants.NoError != error) {
        _log.Abort("resp",
                   linkId,
                   error,
                   _logMask);

        return new EvaluateGetSegmSizeRespRes(new GciErr(error));
      }

      EvaluateGetSegmSizeRespRes res = new EvaluateGetSegmSizeRespRes(buffer.GetUintFromParameter(3));

      _log.Neop("leave",
                linkId,
                res.SegmSize,
                res.ErrorCode,
                _logMask);

      return res;
    }

    /// <summary>
    /// Uses the same size and error checks as EvaluateGetSegmSizeResp. The four 32-bit words P1 to
    /// P4 are returned unchanged, in that order, and SuppSvc is not updated here.
    /// </summary>
    public EvaluateGetSuppSvcRespRes EvaluateGetSuppSvcResp(byte[] resp,
                                                            int    size,
                                                            string linkId) {
      _log.Neop("enter RX",
                linkId,
                resp,
                _logMask);

      if(size != Constants.SizeTheoreticalGciFrame) {
        _log.Abort("resp size",
                   linkId,
                   Constants.SizeTheoreticalGciFrame,
                   resp.Length,
                   GciError.RqstRespLength,
                   _logMask);

        return new EvaluateGetSuppSvcRespRes(new GciErr(GciError.RqstRespLength));
      }

      GciFrame buffer = new GciFrame(resp);
      uint     error  = CheckRespErr(buffer);
      if(Constants.NoError != error) {
        _log.Abort("resp",
                   linkId,
                   error,
                   _logMask);

        return new EvaluateGetSuppSvcRespRes(new GciErr(error));
      }

      uint[] suppSvcList = {
                             buffer.P1,
                             buffer.P2,
                             buffer.P3,
                             buffer.P4
                           };

      _log.Neop("leave",
                linkId,
                suppSvcList[0],
                suppSvcList[1],
                suppSvcList[2],
                suppSvcList[3],
                Constants.NoError,
                _logMask);

      return new EvaluateGetSuppSvcRespRes(suppSvcList);
    }

    /// <summary>
    /// Returns the request cached by the constructor rather than building a new one, so every call
    /// gets the same object, with its index as converted at construction.
    /// </summary>
    public GenerateRqstRes GenerateKeepAliveRqst() {
      return _i1000ReadRqst;
    }
  }
}
