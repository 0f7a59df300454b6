namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// The parameter menu shown as the jalousie (the parameter list's menu where the device's parameter list extension
    /// asks for no tree menu); here in the tree's plain form.
    /// </summary>
    public class ParameterMenuControl : ParameterMenuTreeControl
    {
    }
}
