/*
 * Variant of the code-517 user menu in which each slot holds a whole code number with no subcode
 * part. The override looks that code up in the device's code list and expands it into ids: subcode
 * 0 for a simple code, or every listed subcode for a record or array code. Read errors, a value of
 * 0 and codes the list does not define give null, which ReadUserMenu skips. A code of none of the
 * three kinds gives an empty list.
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

    [StrategyComponent]
    public class UserMenuParameterizedC517NoSubcode : UserMenuParameterizedC517
    {
        protected override IEnumerable<ParameterId> EvaluateResult(IParameterResult readResult)
        {
            if (readResult.HasError)
            {
                return null;
            }

            // A floating-point value is rounded by Convert.ToInt32, so 12.6 selects code 13 rather
            // than being split into a subcode.
            int value = System.Convert.ToInt32(readResult.ParameterValue.Value, CultureInfo.InvariantCulture);

            if (value == 0)
            {
                return null;
            }

            var codeDefinition = this.DescriptionManager.GetLxd(this.Device).CodeList.GetCode(value);

            if (codeDefinition == null)
            {
                return null;
            }

            List<ParameterId> userMenuList = new List<ParameterId>();
            if (codeDefinition.IsSimpleCode)
            {
                userMenuList.Add(new CodeId(value, 0));
            }
            else if (codeDefinition.IsRecordCode)
            {
                foreach (var subCode in codeDefinition.SubCodeRecord.SubCodes)
                {
                    userMenuList.Add(new CodeId(value, subCode.Number));
                }
            }
            else if (codeDefinition.IsArrayCode)
            {
                foreach (var subCode in codeDefinition.SubCodeArray.SubCodes)
                {
                    userMenuList.Add(new CodeId(value, subCode.Number));
                }
            }

            return userMenuList;
        }
    }
}
