/*
 * Holds the outcome of a package update. It records whether the package changed, and also either
 * an error message or a list of change descriptions, depending on which constructor built it.
 */
using System;
using System.Collections.Generic;

using Lanrovel.Model.PackageBuilder;


namespace Lanrovel.Implementations.PackageBuilder
{
    internal class PackageUpdateResult : IPackageUpdateResult
    {
      /// <summary>
      /// The initializer leaves an empty list when the error constructor is used, so Changes is not
      /// null in that case.
      /// </summary>
      private readonly List<String> changes = new List<string>();


      public PackageUpdateResult(Boolean packageUpated, String errorMessage)
      {
        this.PackageUpdated = packageUpated;
        this.ErrorMessage = errorMessage;
      }
  
      public PackageUpdateResult(Boolean packageUpated, IEnumerable<String> changes)
      {
        this.PackageUpdated = packageUpated;
        // Copies the sequence into a new list, so later changes to the caller's collection do not
        // show up in Changes; a null sequence makes the List constructor throw.
        this.changes = new List<string>(changes);
      }


      #region IPackageUpdateResult Members

      public Boolean PackageUpdated { get; private set; }

      public IEnumerable<String> Changes
      {
        get { return this.changes; }
      }

      public String ErrorMessage { get; private set; }

      public Boolean HasError
      {
        // True exactly when a non-null message was passed; the changes constructor leaves
        // ErrorMessage null, and so does an error constructor given null.
        get { return this.ErrorMessage != null; }
      }

      #endregion
    }
}
