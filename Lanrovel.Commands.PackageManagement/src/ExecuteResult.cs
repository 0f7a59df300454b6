/*
 * Carries the outcome of a command: plain success, success with a result object, or an error
 * number with an optional message template, error object and exception. The error text is built
 * only when ErrorMessage is read, either from the explicit template or from a resource named after
 * the error number. ResultObject holds the installed and skipped counts of a batch installation.
 */
using System;
using System.Globalization;

namespace Lanrovel.Commands.PackageManagement;

public class ExecuteResult
{
    private readonly object errorObject;
    private readonly string errorMessage;

    public const int ParameterNotDefined = 100;
    public const int FileNotFound = 101;
    public const int OpenPackageFailed = 102;

    /// <summary>
    /// succesful execute and no result object
    /// </summary>
    public ExecuteResult()
    {
    }

    /// <summary>
    /// This constructor always marks an error. Its second argument is the object inserted into the
    /// resource message, not the message itself.
    /// </summary>
    public ExecuteResult(int errorNumber, string errorObject)
    {
        HasError = true;
        ErrorNumber = errorNumber;
        this.errorObject = errorObject;
    }

    public ExecuteResult(int errorNumber, string errorMessage, string errorObject)
    {
        // An error number of zero makes this a plain success that still carries the message and
        // the object.
        if (errorNumber != 0)
        {
            HasError = true;
        }
        ErrorNumber = errorNumber;
        this.errorMessage = errorMessage;
        this.errorObject = errorObject;
    }


    public ExecuteResult(int errorNumber, string errorMessage, string errorObject, Exception innerException)
    {
        HasError = true;
        ErrorNumber = errorNumber;
        this.errorMessage = errorMessage;
        this.errorObject = errorObject;
        InnerException = innerException;
    }

    /// <summary>
    /// Copies the error state from origin but swaps in a new error object; Result and
    /// InnerException are not carried over.
    /// </summary>
    public ExecuteResult(ExecuteResult origin, string errorObject)
    {
        HasError = origin.HasError;
        ErrorNumber = origin.ErrorNumber;
        this.errorMessage = origin.errorMessage;
        this.errorObject = errorObject;
    }

    public ExecuteResult(object result)
    {
        HasResult = true;
        Result = result;
    }

    public bool HasError { get; private set; }

    public bool HasResult { get; private set; }

    public int ErrorNumber { get; private set; }

    public object Result { get; private set; }

    public string ErrorMessage
    {
        get
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return string.Format(CultureInfo.CurrentCulture, errorMessage, errorObject);
            }
            else
            {
                // For example, ErrorNumber 101 looks up the resource Error_101 and formats it with
                // the missing file's name; if no such resource exists, the message is empty.
                var resourceName = string.Format(CultureInfo.InvariantCulture, "Error_{0}", ErrorNumber);
                var tempErrorMessage = Properties.Resources.ResourceManager.GetString(resourceName);
                if (!string.IsNullOrEmpty(tempErrorMessage))
                {
                    return string.Format(CultureInfo.CurrentCulture, tempErrorMessage, errorObject); 
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }

    public Exception InnerException { get; private set; }

    public override string ToString()
    {
        return string.Format(CultureInfo.CurrentCulture, "{0} {1}", ErrorNumber, ErrorMessage);
    }
}

public class ResultObject
{
    public ResultObject()
    {
    }

    public ResultObject(int installedPackages, int skippedPackages)
    {
        InstalledPackages = installedPackages;
        SkippedPackages = skippedPackages;
    }

    public int InstalledPackages { get; }

    public int SkippedPackages { get; }
}
