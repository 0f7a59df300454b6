/*
 * Holds a signal source for a variable in the project identified by ProjectId, adding a scaling
 * callback to the scalable base. UpdateScalingValues runs the ConfigureScaling delegate on this
 * instance. New instances are marked to configure scaling after upload. Clone carries the callback
 * and flags over together with the limits and unit.
 */
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal class Iec1131VariableSignalSource : ScalableSignalSource, IIec1131VariableSignalSource
    {
        public uint ProjectId
        {
            get
            {
                return _projectId;
            }

        }

        private readonly uint _projectId;
        
        public Iec1131VariableSignalSource(uint projectId, string name, INumberSet numberSet, IVariableAddress address, INumber defaultLowerLimit, INumber defaultUpperLimit, string defaultUnit) :
            base(name, numberSet, address, defaultLowerLimit, defaultUpperLimit, defaultUnit)
        {
            _projectId = projectId;
            // Set in the constructor so every new source asks for scaling after upload; Clone's
            // initializer then overwrites it with the original's current value.
            ConfigureScalingAfterUpload = true;
        }

        public override ISignalSource Clone()
        {
            // Address is passed through an "as" cast, so the copy gets null if the address is not
            // an IVariableAddress.
            return new Iec1131VariableSignalSource(ProjectId, Name, NumberSet, Address as IVariableAddress, DefaultLowerLimit, DefaultUpperLimit, DefaultUnit)
            {
                Parent = Parent,
                Unit = Unit,
                LowerLimit = LowerLimit,
                UpperLimit = UpperLimit,
                OriginalLowerLimit = OriginalLowerLimit,
                OriginalUpperLimit = OriginalUpperLimit,
                ConfigureScaling = ConfigureScaling,
                IsConfigurationEnabled = IsConfigurationEnabled,
                ConfigureScalingAfterUpload = ConfigureScalingAfterUpload
            };            
        }

        public ConfigureScaling ConfigureScaling { get; set; }
        public bool ConfigureScalingAfterUpload { get; set; }
        public bool IsConfigurationEnabled { get; set; }

        /// <summary>
        /// Returns false when no callback is set; otherwise returns whatever the callback reports
        /// for this source.
        /// </summary>
        public bool UpdateScalingValues()
        {
            return ConfigureScaling != null && ConfigureScaling(this);
        }
    }
}
