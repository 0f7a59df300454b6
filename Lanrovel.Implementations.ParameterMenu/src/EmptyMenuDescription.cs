/*
 * A menu node with a caller-given caption, sort index and children that contributes no parameters
 * of its own.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.ParameterMenu;


namespace Lanrovel.Implementations.ParameterMenu
{
    public class EmptyMenuDescription : MenuDescriptionBase
    {
        public EmptyMenuDescription(string text, int index, ReadOnlyCollection<IMenuDescription> subMenus) : base(subMenus)
        {
            Text = text;
            Index = index;
        }
    }
}
