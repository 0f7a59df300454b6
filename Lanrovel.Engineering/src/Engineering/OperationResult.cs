/*
 * Carries an operation's result object together with an optional error object, and in the derived
 * type also the context the operation ran in. An error counts as present exactly when the error
 * object is non-null; the result object is stored independently and may be set alongside an error.
 */
using System.Text;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Ergebnis eines Vorgangs
    /// </summary>
    /// <typeparam name="TContextType">Typ des Kontexts in dem der Vorgang stattfand</typeparam>
    /// <typeparam name="TResultType">Typ des Ergebnisses</typeparam>
    public class ContextualOperationResult<TContextType, TResultType> : OperationResult<TResultType>, IContextResult<TContextType, TResultType>, IResult<TResultType>
    {
        /// <summary>
        /// Fixed at construction; the base class holds result and error.
        /// </summary>
        private readonly TContextType contextObject;

        public ContextualOperationResult(TContextType contextObject, TResultType resultObject, object error) : base(resultObject, error)
        {
            this.contextObject = contextObject;
        }

        public TContextType ContextObject
        {
            get { return contextObject; }
        }
    }

    public class OperationResult<TResultType> : IResult<TResultType>
    {
        private readonly TResultType resultObject;
        private readonly object error;

        public OperationResult(TResultType resultObject, object error)
        {
            this.resultObject = resultObject;
            this.error = error;
        }

        public TResultType ResultObject
        {
            get { return resultObject; }
        }

        public bool HasError
        {
            get { return error != null; }
        }

        public object ErrorObject
        {
            get { return error; }
        }

        public override string ToString()
        {
            // Null parts append nothing; e.g. result 5 with no error gives "Result [Result = 5,
            // Error = ]".
            var sb = new StringBuilder("Result [");
            sb.Append("Result = ");
            sb.Append(ResultObject);
            sb.Append(", Error = ");
            sb.Append(ErrorObject);
            sb.Append("]");
            return sb.ToString();
        }
    }
}
