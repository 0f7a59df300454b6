using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  /// <summary>
  /// override the ServiceReference.ReadParametersResult in order to provide position logic and/or direct append
  /// </summary>
  internal class SegmentableReadParametersResult : ReadParametersResult
  {
    public List<ReadParameterResult> SegmentableReadResults;

    private bool firstSegmentAppended;

    public SegmentableReadParametersResult()
    {
      this.SegmentableReadResults = new List<ReadParameterResult>();
    }

    public SegmentableReadParametersResult AppendSegmentResult(ReadParametersResult segmentResult)
    {
      // The first segment supplies Error and Success, even when it returns no results.
      if (!firstSegmentAppended) //first time assignment
      {
        firstSegmentAppended = true;
        this.Error   = segmentResult.Error;
        this.Success = segmentResult.Success;
      }
      else if (this.Success)
      {
        if (segmentResult.Success == false)
        {
          this.Success = false;
          this.Error.ErrorCode =  unchecked((uint)-572522482);
          this.Error.ErrorClass = 0x00001000; //ErrClassSoltano
        }
      }
      
      // Results are kept in arrival order across segments.
      SegmentableReadResults.AddRange(segmentResult.ReadResults);
      return this;
    }

    /// <summary>
    /// Must be called after the last append and before ReadResults is read. Until then ReadResults
    /// does not hold the merged list.
    /// </summary>
    public void GetReadParametersResult()
    {
      int writePos = 0;
      this.ReadResults = new ReadParameterResult[this.SegmentableReadResults.Count];

      foreach (var readResult in this.SegmentableReadResults)
      {
        this.ReadResults[writePos] = readResult;
        writePos++;
      }
    }
  }
}
