using Lanrovel.Datalogger.Contracts.Session;

namespace Lanrovel.Datalogger.Implementation.Services
{
    /// <summary>
    /// This class Provides a reference to Implemented services via ISession
    /// </summary>
    public abstract class SystemService: ISystemService
    {
        private ISession currentSession;

        #region ISystemService Members

        /// <summary>
        /// <para>Sets the reference of parent context</para>
        /// </summary>
        /// <param name="session">Referring session context</param>
        public void SetSession(ISession session)
        {
            currentSession = session;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// <para>Gets reference to the parent context</para>
        /// </summary>
        protected ISession Session
        {
            get
            {
                return this.currentSession;
            }
        }

        /// <summary>
        /// <para>Gets reference to the Domain Context</para>
        /// </summary>
        protected IDomainObject Context
        {
            get
            {
                return this.currentSession.Context;
            }
        }  

        #endregion
    }



    /// <summary>
    /// Constants definition for resource strings
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal  class Strings
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        /// <summary>
        /// Cached resource manager used by this class
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Lanrovel.Engineering.Core.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Culture used for resource lookups
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// String resource for Read Error
        /// </summary>
        internal static string ReadError
        {
            get
            {
                return ResourceManager.GetString("ReadError", resourceCulture);
            }
        }

        internal static string WriteError
        {
            get
            {
                return ResourceManager.GetString("WriteError", resourceCulture);
            }
        }
    }
}
