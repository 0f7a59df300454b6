/*
 * Builds the user menu from parameter code 517 on the device, where each subcode holds one menu
 * entry. When the device description defines 517 as an array code, every subcode known to the
 * parameter manager is read in one batch, and each result is turned into ids by EvaluateResult.
 * Null results and null ids are dropped. A missing or non-array 517 gives an empty collection,
 * never null. ParameterManager, DescriptionManager and Device must be set first, and subclasses
 * change only the decoding.
 */
namespace Lanrovel.Engineering.StrategyLibrary.UserMenu
{
    using System.Collections.Generic;
    using System.Globalization;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.UserMenu;
    using Unity;

    [StrategyComponent]
    public class UserMenuParameterizedC517 : IUserMenu
    {
        private const int UserMenuParameter = 517;

        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        [Dependency]
        public ILxdDescriptionManager DescriptionManager { get; set; }

        public IDevice Device { get; set; }

        public ReadOnlyCollection<ParameterId> ReadUserMenu()
        {
            List<ParameterId> codeList = new List<ParameterId>();
            var codeDefinition = this.DescriptionManager.GetLxd(this.Device).CodeList.GetCode(UserMenuParameter);
            if ((codeDefinition != null) && codeDefinition.IsArrayCode)
            {
                List<IParameter> list = new List<IParameter>();
                foreach (var subCode in codeDefinition.SubCodeArray.SubCodes)
                {
                    var parameterId = new CodeId(codeDefinition.Number, subCode.Number);
                    // Subcodes for which the parameter manager has no parameter are left out of
                    // the batch.
                    IParameter parameter = this.ParameterManager.GetParameter(this.Device, parameterId);
                    if (parameter != null)
                    {
                        list.Add(parameter);
                    }
                }

                // Results are consumed as the manager returns them, and each can add zero, one or
                // several ids.
                foreach (var result in this.ParameterManager.Read(list))
                {
                    var newCodes = this.EvaluateResult(result);
                    if (newCodes != null)
                    {
                        foreach (var code in newCodes)
                        {
                            if (code != null)
                            {
                                codeList.Add(code);
                            }
                        }
                    }
                }
            }

            return new ReadOnlyCollection<ParameterId>(codeList);
        }

        public bool RefreshUserMenuOnShow
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A read error or a value of 0 marks an empty slot and gives null, which ReadUserMenu
        /// skips.
        /// </summary>
        protected virtual IEnumerable<ParameterId> EvaluateResult(IParameterResult readResult)
        {
            if (readResult.HasError)
            {
                return null;
            }

            var value = System.Convert.ToDouble(readResult.ParameterValue.Value, CultureInfo.InvariantCulture);

            if (value == 0)
            {
                return null;
            }

            // The code is the whole part; the subcode, the fraction in thousandths, is rounded.
            int code = (int)value;
            // Convert.ToInt32 rounds instead of truncating, which absorbs floating-point error:
            // 12.003 gives code 12 and a difference near 2.9999, so the subcode is 3 rather than
            // 2.
            int subcode = System.Convert.ToInt32((value - code) * 1000);
            return new List<ParameterId>() { new CodeId(code, subcode) };
        }
    }
}
