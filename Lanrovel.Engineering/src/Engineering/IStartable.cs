/*
 * Single-method contract; an implementing component runs its startup work when StartUp is called.
 */
namespace Lanrovel.Engineering
{
    internal interface IStartable
    {
        /// <summary>
        /// Loads the startup class and schedule the tasks.
        /// </summary>
        void StartUp();
    }
}
