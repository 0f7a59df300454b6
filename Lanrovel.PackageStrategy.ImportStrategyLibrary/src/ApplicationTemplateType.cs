namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
   /// <summary>
   /// Who made an application template: the vendor ("Lanrovel") or a user.
   /// </summary>
   public enum ApplicationTemplateType
   {
      Unknown,
      Lanrovel,
      User
   }
}
