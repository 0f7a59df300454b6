namespace Lanrovel.Safety.Strategies
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;

    /// <summary>
    /// The rules of the safety parameter plausibility check. A firmware version's checker picks
    /// the rules and their options in <see cref="DoCheck"/>; each rule returns the errors it finds
    /// in the parameter set being checked.
    /// </summary>
    public abstract class PlausibilityCheckerBase : IPlausibilityCheckStrategy
    {
        public abstract string Name { get; }

        /// <summary>The loaded description; rules 2, 6 and 7 need it and find nothing without it.</summary>
        [Import(AllowDefault = true)]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>The parameter set being checked.</summary>
        protected IList<IParameterValue> ParameterValues { get; private set; } = new IParameterValue[0];

        /// <summary>The device family the description names for the check.</summary>
        protected string DeviceFamily { get; private set; }

        private ISafetyOptionDescription Description => this.DescriptionManager?.SafetyOptionDescription;

        public OperationResult<PlausibilityErrorCollection> CheckPlausibility(IEnumerable<IParameterValue> parameterValues, string deviceFamily)
        {
            this.ParameterValues = parameterValues?.ToList() ?? new List<IParameterValue>();
            this.DeviceFamily = deviceFamily;
            return this.DoCheck();
        }

        protected abstract OperationResult<PlausibilityErrorCollection> DoCheck();

        /// <summary>Rule 1: every value belongs to a parameter and has a value.</summary>
        protected IEnumerable<PlausibilityError> CheckRule1()
        {
            return this.ParameterValues
                .Where(v => v == null || v.Parameter == null || v.Value == null)
                .Select(v => Error("Rule 1: the parameter {0} has no value.", v?.Parameter));
        }

        /// <summary>
        /// Rule 2: a code parameter is a whole number of units of <paramref name="bitsPerUnit"/>
        /// bits long (the parameter file stores whole bytes), and the safety parameters packed
        /// into it fit in its bits.
        /// </summary>
        protected IEnumerable<PlausibilityError> CheckRule2(int bitsPerUnit)
        {
            var mappings = this.Description?.ParameterMappings ?? Enumerable.Empty<IParameterMapping>();
            foreach (var mapping in mappings)
            {
                int bits = mapping.CodeParameter.DataLength;
                int packedBits = mapping.SafetyParameters.Sum(mapping.GetDataLength);
                if (bits % bitsPerUnit != 0 || packedBits > bits)
                {
                    yield return new PlausibilityError(string.Format(CultureInfo.CurrentCulture,
                        "Rule 2: the {0} bits of the parameters packed into C{1}.{2} do not fit in its {3} bits of whole {4}-bit units.",
                        packedBits, mapping.CodeParameter.Code, mapping.CodeParameter.SubCode, bits, bitsPerUnit));
                }
            }
        }

        /// <summary>Rule 3: no parameter has more than one value in the set.</summary>
        protected IEnumerable<PlausibilityError> CheckRule3()
        {
            return this.ParameterValues.Where(v => v?.Parameter != null)
                .GroupBy(v => v.Parameter.Id)
                .Where(g => g.Count() > 1)
                .Select(g => Error("Rule 3: the parameter {0} has more than one value.", g.First().Parameter));
        }

        /// <summary>
        /// Rule 4: values lie within their parameter's limits; with <paramref name="checkStep"/>
        /// they must also lie on the step from the lower limit.
        /// </summary>
        protected IEnumerable<PlausibilityError> CheckRule4(bool checkStep)
        {
            foreach (var value in this.ValuesWith<IValueRange>())
            {
                var limits = (IValueRange)value.Parameter.ValueRange;
                decimal number = Convert.ToDecimal(value.Value, CultureInfo.InvariantCulture);
                decimal minimum = Convert.ToDecimal(limits.Minimum, CultureInfo.InvariantCulture);
                decimal step = Convert.ToDecimal(limits.ValueStep, CultureInfo.InvariantCulture);
                if (number < minimum || number > Convert.ToDecimal(limits.Maximum, CultureInfo.InvariantCulture))
                {
                    yield return Error("Rule 4: the value of {0} is out of its limits.", value.Parameter);
                }
                else if (checkStep && step != 0 && (number - minimum) % step != 0)
                {
                    yield return Error("Rule 4: the value of {0} is not on its step.", value.Parameter);
                }
            }
        }

        /// <summary>Rule 5: a selection value is one of its parameter's select list.</summary>
        protected IEnumerable<PlausibilityError> CheckRule5()
        {
            return this.ValuesWith<ISelectList>()
                .Where(v => !((ISelectList)v.Parameter.ValueRange).Values.Contains(v.Value))
                .Select(v => Error("Rule 5: the value of {0} is not in its select list.", v.Parameter));
        }

        /// <summary>Rule 6: every parameter of the description has a value in the set.</summary>
        protected IEnumerable<PlausibilityError> CheckRule6()
        {
            var ids = new HashSet<string>(this.ParameterValues.Where(v => v?.Parameter != null).Select(v => v.Parameter.Id));
            var parameters = this.Description?.Parameters ?? Enumerable.Empty<ISafetyParameter>();
            return parameters.Where(p => !ids.Contains(p.Id)).Select(p => Error("Rule 6: the parameter {0} is missing.", p));
        }

        /// <summary>Rule 7: a parameter that a relation makes irrelevant keeps its default value.</summary>
        protected IEnumerable<PlausibilityError> CheckRule7()
        {
            var relations = this.Description?.ParameterRelations ?? Enumerable.Empty<IParameterRelation>();
            foreach (var relation in relations.Where(r => Equals(this.ValueOf(r.Parameter), r.Value)))
            {
                foreach (var parameter in relation.IrrelevantParameters)
                {
                    var value = this.ValueOf(parameter);
                    if (value != null && !Equals(value, parameter.DefaultValue))
                    {
                        yield return Error("Rule 7: the parameter {0} is not used with this setting and must keep its default value.", parameter);
                    }
                }
            }
        }

        /// <summary>Rule 8: every value has its parameter's data type.</summary>
        protected IEnumerable<PlausibilityError> CheckRule8()
        {
            return this.ParameterValues
                .Where(v => v?.Parameter != null && v.Value != null && v.Parameter.DataType != ParameterDataType.Selection
                            && v.Parameter.DataType != ParameterDataType.None && v.Value.GetType() != Converter.GetValueType(v.Parameter.DataType))
                .Select(v => Error("Rule 8: the value of {0} does not have the parameter's data type.", v.Parameter));
        }

        private static PlausibilityError Error(string format, ISafetyParameter parameter)
        {
            return new PlausibilityError(
                string.Format(CultureInfo.CurrentCulture, format, parameter?.Id),
                parameter == null ? new ISafetyParameter[0] : new[] { parameter });
        }

        private IEnumerable<IParameterValue> ValuesWith<TRange>()
        {
            return this.ParameterValues.Where(v => v?.Parameter?.ValueRange is TRange && v.Value != null);
        }

        private object ValueOf(ISafetyParameter parameter)
        {
            return this.ParameterValues.FirstOrDefault(v => v?.Parameter != null && v.Parameter.Id == parameter.Id)?.Value;
        }
    }
}
