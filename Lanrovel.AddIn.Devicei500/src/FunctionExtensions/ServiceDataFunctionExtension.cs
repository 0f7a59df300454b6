/*
 * Supplies a fixed set of identification parameters for the device in Context, resolved through
 * IParameterManager each time the property is read.
 */
namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using System.Collections.Generic;
    using Engineering;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.FunctionExtensions.ServiceDataUpload;
    using Model.Device;
    using Model.Parameter;
    using Services.Parameter;

    /// <summary>
    /// i500 implementation of Function Extension interface IServiceDataFunctionExtension.
    /// </summary>
    public class ServiceDataFunctionExtension : IServiceDataFunctionExtension
    {
        /// <summary>
        /// Index and subindex pairs in the order the result keeps. The list is shared by all
        /// instances and never changed.
        /// </summary>
        private static readonly List<IndexId> ListOfIndexIds = new List<IndexId>
        {
            new IndexId(0x2001, 0),
            new IndexId(0x2000, 1),
            new IndexId(0x2000, 2),
            new IndexId(0x2000, 5),
            new IndexId(0x2000, 4),
            new IndexId(0x2002, 4),
            new IndexId(0x2002, 6),
            new IndexId(0x2002, 5),
            new IndexId(0x2002, 7),
        };

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets the  list of all relevant identification parameters for motion service functionalities.
        /// </summary>
        public IList<IParameter> IdentificationParameters
        {
            get
            {
                // A context that is not an IDevice is passed on to GetParameter as null.
                var device = this.Context as IDevice;
                var parameterManager = SystemManager.GetService<IParameterManager>();
                var listOfParameters = new List<IParameter>();

                foreach (var id in ListOfIndexIds)
                {
                    var parameter = parameterManager.GetParameter(device, id);
                    // Ids the manager cannot resolve are skipped, so the result can hold fewer
                    // than nine entries but keeps their relative order.
                    if (parameter != null)
                    {
                        listOfParameters.Add(parameter);
                    }
                }

                // A new list is built on each read, so changes made by a caller do not affect
                // later reads.
                return listOfParameters;
            }
        }
    }
}
