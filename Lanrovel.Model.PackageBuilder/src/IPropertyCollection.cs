using System.Collections.Generic;

namespace Lanrovel.Model.PackageBuilder
{
  /// <summary>
  /// Named string properties, each name holding at most one value.
  /// </summary>
  public interface IPropertyCollection
  {
    /// <summary>
    /// Returns collection of PropertyNames
    /// </summary>
    IEnumerable<string>  PropertyNames
    {
      // Lists the names that currently hold a value.
      get;
    }

    /// <summary>
    /// Return the value of the property with the indicated name, or null
    /// if there is no such value.
    /// </summary>
    /// <param name="propertyName">The property name</param>
    /// <returns>The property value or null</returns>
    string GetValue(string propertyName);

    /// <summary>
    /// Sets the value of a property, overriding any previous setting.
    /// </summary>
    /// <param name="propertyName">The property name</param>
    /// <param name="propertyValue">The property value</param>
    void SetProperty(string propertyName, string propertyValue);
  }
}
