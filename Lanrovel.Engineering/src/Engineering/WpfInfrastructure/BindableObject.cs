namespace Lanrovel.Engineering.WpfInfrastructure
{
    /// <summary>
    /// The observable base of view models and command items under the name the parts use.
    /// </summary>
    public class BindableObject : ObservableObject
    {
    }
}
