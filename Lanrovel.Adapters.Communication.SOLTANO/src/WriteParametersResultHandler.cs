/*
 * Merges write results from several segment replies into one result. Append copies each segment's
 * entries at a running position and returns that position. The first failing entry sets Success to
 * false and supplies the error. If the failed entries' errors differ, or the segment also had
 * successes, that error code is replaced with a fixed code of class ErrClassSoltano.
 */
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using System;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  internal class WriteParametersResultHandler : ServiceReference.WriteParametersResult
  {
    private const uint ErrClassSoltano = 4096;
    private int indexToWrite;

    internal WriteParametersResultHandler(int itemCnt)
    {
      // The array is sized once for all items, so the counts of all appended segments together
      // must not exceed itemCnt.
      WriteResults = new ServiceReference.WriteParameterResult[itemCnt];
      Success = true;
      this.indexToWrite = 0;
    }
    internal WriteParametersResultHandler(ServiceReference.WriteParametersResult results)
    {
      WriteResults = results.WriteResults;
      Error = results.Error;
      Success = results.Success;
      this.indexToWrite = 0;
    }

    internal int Append(ServiceReference.WriteParametersResult segmentResult)
    {
      var accumulatedError = new ServiceReference.Error();
      int succCount = 0;

      foreach (var wrResult in segmentResult.WriteResults)
      {
        // Writing past the array's end throws IndexOutOfRangeException.
        WriteResults[this.indexToWrite] = wrResult;
        this.indexToWrite++;

        if (wrResult.Success)
        {
          succCount++;
          continue;
        }
        if (Success)
        {
          accumulatedError = wrResult.Error;
          Success = false;
          continue;
        }
        // happens only, if not all succeeded and errors not equal
        if (!accumulatedError.Equals(wrResult.Error))
        {
          accumulatedError.ErrorCode = unchecked((uint)-572452865);
          accumulatedError.ErrorClass = ErrClassSoltano;
        }
      }

      // A segment with both failures and successes gets this code whether or not its failures
      // agreed.
      if (!Success && succCount != 0)
      {
        accumulatedError.ErrorCode = unchecked((uint)-572522481);
        accumulatedError.ErrorClass = ErrClassSoltano;
      }
      // Error is replaced only when this segment had a failure, so a segment that fully succeeded
      // keeps the earlier error.
      if (succCount != segmentResult.WriteResults.Length)
      {
        Error = accumulatedError;
      }
      return this.indexToWrite;
    }

    internal WriteParametersResult GetResults()
    {
      return this;
    }
  }
}
