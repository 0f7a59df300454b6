namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The outcome of releasing a package.
    /// </summary>
    public class ReleaseResult
    {
        public ReleaseResult(bool success)
        {
            this.Success = success;
        }

        public bool Success { get; }

        public IPackage Package { get; }

        public string Message { get; }
    }
}
