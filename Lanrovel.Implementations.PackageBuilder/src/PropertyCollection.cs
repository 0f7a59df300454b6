/*
 * Adapts a LanrovelPackage manifest property collection to IPropertyCollection. It exposes the
 * keys as property names, returns null for names that are absent, and writes values through the
 * wrapped collection's indexer.
 */
using System;
using System.Collections.Generic;

using LanrovelPackage.Manifest;

using Lanrovel.Model.PackageBuilder;


namespace Lanrovel.Implementations.PackageBuilder
{
    internal class PropertyCollection : IPropertyCollection
    {
      private readonly LanrovelPackage.Manifest.PropertyCollection lpkPropertyCollection;


      public PropertyCollection(LanrovelPackage.Manifest.PropertyCollection lpkPropertyCollection)
      {
        this.lpkPropertyCollection = lpkPropertyCollection;
      }


      #region IPropertyCollection Members

      public IEnumerable<String> PropertyNames
      {
        get { return lpkPropertyCollection.Keys; }
      }


      public String GetValue(String propertyName)
      {
        // Checking ContainsKey first makes an unknown name give null instead of depending on how
        // the indexer treats a missing key.
        if (lpkPropertyCollection.ContainsKey(propertyName))
          return lpkPropertyCollection[propertyName];
        else
          return null;
      }


      public void SetProperty(String propertyName, String propertyValue)
      {
        // Goes through the indexer, so the wrapped collection decides whether an existing name is
        // replaced or added.
        lpkPropertyCollection[propertyName] = propertyValue;
      }

      #endregion
    }
}
