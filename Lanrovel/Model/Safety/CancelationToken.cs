namespace Lanrovel.Model.Safety
{
    /// <summary>
    /// Lets a caller stop a running safety data upload.
    /// </summary>
    public class CancelationToken
    {
        public bool IsAborted { get; private set; }

        public void Abort()
        {
            this.IsAborted = true;
        }
    }
}
