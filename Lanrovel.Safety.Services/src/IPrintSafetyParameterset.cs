/*
 * Prints or previews parameter groups with an optional header and footer, and each call returns a
 * bool.
 */
using System.Collections.ObjectModel;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IPrintSafetyParameterset
    {
        bool PrintParameterset(ReadOnlyCollection<IParameterGroup> parameterGroupList, bool addHeader, bool addFooter);

        bool PrintPreviewParameterset(ReadOnlyCollection<IParameterGroup> parameterGroupList, bool addHeader, bool addFooter);
    }
}
