/*
 * Plain data holders with no logic: DataWrapper groups a parameter, its value, display text, back
 * color and an optional choice list, and CustomList pairs a list of choices with the one selected.
 */
using System.Collections.Generic;
using System.Drawing;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.Common
{
    public class DataWrapper
    {
        public CustomList ComboValues { get; set; }

        public IParameter Parameter { get; set; }

        public IParameterValue ParameterValue { get; set; }

        public Color ControlBackGroundColor { get; set; }

        public string Text { get; set; }
    }

    public class CustomList
    {
        /// <summary>
        /// The list is stored by reference, so later changes to it show through Values.
        /// </summary>
        public CustomList(List<object> list, object selectedValue)
        {
            this.Values = list;
            this.SelectedValue = selectedValue;
        }

        public List<object> Values { get; set; }

        public object SelectedValue { get; set; }
    }
}
