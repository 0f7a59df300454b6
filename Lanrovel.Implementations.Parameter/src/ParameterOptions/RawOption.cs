/*
 * Raw option that records a byte length from the element's data type, only for octet-string items;
 * for any other item type StringLength stays 0.
 */
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;
using DorsaVo;

namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
    internal class RawOption : ParameterOptionBase, IRawOption
    {
        public RawOption(IParameter parameter, LXDElement lxdElement) : base(parameter)
        {
            if (this.Parameter.ItemDataType == ItemDataType.OCTET_STRING)
            {
                LXDDataType lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdElement);
                this.StringLength = lxdDataType.GetByteLength();
            }
        }

        public int StringLength { get; }
    }
}
