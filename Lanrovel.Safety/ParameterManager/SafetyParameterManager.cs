/*
 * Keeps an editable list of encrypted parameter values, one per parameter id, built from a
 * description's defaults by the imported coder. The single-value and batch setters store into the
 * list. They then publish a display-status event for every held parameter, followed by the
 * checksum computed by the imported parameter-set manager. A parameter is shown disabled while
 * some relation of the description is active, meaning the related parameter's current value equals
 * the relation's value. Verification checks convertibility, then select-list membership or numeric
 * limits.
 */
namespace Lanrovel.Safety.ParameterManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Events;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Holds the safety parameter set being edited: one value a parameter, in the order of the
    /// description, each encrypted by the parameter coder. Every change publishes the new
    /// parameter set checksum and the parameters that the description's relations disable.
    /// </summary>
    [Export(typeof(ISafetyParameterManager))]
    internal class SafetyParameterManager : ISafetyParameterManager
    {
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Position follows the description at creation; Store appends values for parameters not
        /// yet held at the end.
        /// </summary>
        private readonly List<IParameterValue> parameterValues = new List<IParameterValue>();
        /// <summary>
        /// Null means no set exists; it also leaves the relations empty, so every parameter counts
        /// as enabled.
        /// </summary>
        private ISafetyOptionDescription description;

        /// <summary>
        /// The imported properties are set only after this constructor runs, so the coder and
        /// manager cannot be used here.
        /// </summary>
        [ImportingConstructor]
        public SafetyParameterManager(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        [Import]
        internal IParameterCoder ParameterCoder { get; set; }

        [Import]
        internal IParametersetManager ParametersetManager { get; set; }

        public bool HasParameterset => this.description != null;

        /// <summary>
        /// Recomputed on every read from the current values.
        /// </summary>
        public Checksum ParametersetChecksum => this.ParametersetManager.CalculateChecksum(this.ParameterValues);

        public ReadOnlyCollection<IParameterValue> ParameterValues => this.parameterValues.AsReadOnly();

        /// <summary>Creates the set from the description's default values.</summary>
        public OperationResult CreateParameterset(ISafetyOptionDescription description)
        {
            if (description == null)
            {
                throw new ArgumentNullException(nameof(description));
            }

            // Built apart so that a failing encryption returns early and leaves the previous
            // description and values unchanged.
            var values = new List<IParameterValue>();
            foreach (ISafetyParameter parameter in description.Parameters)
            {
                OperationResult<IParameterValue> result = this.ParameterCoder.EncryptValue(parameter, parameter.DefaultValue);
                if (!result.Success)
                {
                    return result;
                }

                values.Add(result.ResultObject);
            }

            this.description = description;
            this.parameterValues.Clear();
            this.parameterValues.AddRange(values);
            // No events are published here; ResetParameterset publishes them after a successful
            // rebuild.
            return new OperationResult(true);
        }

        public OperationResult ResetParameterset()
        {
            if (this.description == null)
            {
                return new OperationResult(false);
            }

            OperationResult result = this.CreateParameterset(this.description);
            if (result.Success)
            {
                // The reset event comes before the display-status and checksum events.
                this.eventAggregator.GetEvent<ParametersetResetEvent>().Publish(new ParametersetResetEvent());
                this.OnParametersetChanged();
            }

            return result;
        }

        public void RemoveParameterset()
        {
            // Publishes no events, unlike the setters.
            this.description = null;
            this.parameterValues.Clear();
        }

        /// <summary>Replaces the value of the same parameter; a value of a parameter not in the set is added.</summary>
        public void SetParameterValue(IParameterValue value)
        {
            this.Store(value);
            this.OnParametersetChanged();
        }

        public void SetParameterValues(IEnumerable<IParameterValue> values)
        {
            // All values are stored before a single round of events, so listeners see only the
            // final state.
            foreach (IParameterValue value in values)
            {
                this.Store(value);
            }

            this.OnParametersetChanged();
        }

        /// <summary>Null when the set holds no value of the parameter.</summary>
        public IParameterValue GetParameterValue(ISafetyParameter parameter)
        {
            // Matched by Id, not by reference.
            return this.parameterValues.FirstOrDefault(v => v.Parameter.Id == parameter.Id);
        }

        /// <summary>The text must convert to the parameter's data type and the value lie in its range.</summary>
        public bool VerifyParameterValue(ISafetyParameter parameter, string value)
        {
            return value != null && Converter.CanConvert(parameter.DataType, value)
                && this.VerifyParameterValue(parameter, Converter.ConvertToObject(parameter.DataType, value));
        }

        public bool VerifyParameterValue(ISafetyParameter parameter, object value)
        {
            if (value == null || !Converter.CanConvert(parameter.DataType, value))
            {
                return false;
            }

            if (parameter.ValueRange is ISelectList selectList)
            {
                // Compared as invariant-culture text, so an int 3 matches a list entry held as the
                // string "3".
                return selectList.Values.Any(v => Equals(Convert.ToString(v, CultureInfo.InvariantCulture), Convert.ToString(value, CultureInfo.InvariantCulture)));
            }

            // Bools skip the limit check and pass; limits are inclusive, so with 0 and 10 the
            // value 10 passes and 10.5 fails.
            if (parameter.ValueRange is IValueRange limits && !(value is bool))
            {
                decimal number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                return number >= Convert.ToDecimal(limits.Minimum, CultureInfo.InvariantCulture)
                    && number <= Convert.ToDecimal(limits.Maximum, CultureInfo.InvariantCulture);
            }

            // With no range or select list, any convertible value passes.
            return true;
        }

        public bool VerifyParameterValue(ISafetyParameter parameter, IParameterValue parameterValue)
        {
            return parameterValue != null && this.VerifyParameterValue(parameter, parameterValue.Value);
        }

        /// <summary>A parameter is disabled while another parameter holds a value whose relation lists it.</summary>
        public ParameterDisplayState GetParameterDisplayStatus(ISafetyParameter parameter)
        {
            bool disabled = this.ActiveRelations().Any(r => r.IrrelevantParameters.Any(p => p.Id == parameter.Id));
            return new ParameterDisplayState(parameter, !disabled);
        }

        private IEnumerable<IParameterRelation> ActiveRelations()
        {
            var relations = this.description?.ParameterRelations ?? Enumerable.Empty<IParameterRelation>();
            // object.Equals compares types as well, so an int 1 does not activate a relation whose
            // value is a long 1. A parameter without a value gives null.
            return relations.Where(r => Equals(this.GetParameterValue(r.Parameter)?.Value, r.Value));
        }

        private void Store(IParameterValue value)
        {
            // Replacing a value keeps the parameter's position in the list.
            int index = this.parameterValues.FindIndex(v => v.Parameter.Id == value.Parameter.Id);
            if (index < 0)
            {
                this.parameterValues.Add(value);
            }
            else
            {
                this.parameterValues[index] = value;
            }
        }

        private void OnParametersetChanged()
        {
            // States are built only for parameters that hold a value, each recomputed from all
            // active relations.
            var states = this.parameterValues.Select(v => this.GetParameterDisplayStatus(v.Parameter)).ToList();
            this.eventAggregator.GetEvent<ParameterDisplayStatusChangedEvent>().Publish(new ParameterDisplayStatusChangedEvent(states));
            this.eventAggregator.GetEvent<ParametersetChangedEvent>().Publish(this.ParametersetChecksum);
        }
    }
}
