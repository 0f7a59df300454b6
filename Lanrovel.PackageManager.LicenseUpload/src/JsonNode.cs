/*
 * Base for top-level document members, each writing itself into a shared StringBuilder.
 */
using System.Text;

namespace Lanrovel.PackageManager.LicenseUpload
{
  public abstract class JsonNode
  {
    public abstract void Print( StringBuilder sb );
  }
}
