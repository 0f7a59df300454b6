/*
 * Declares the logging contract: Shutdown, a set of category methods with identical signatures,
 * and Sync. Each category method takes its message as up to thirteen separate object parts, plus
 * the caller's member name, source file and line, which the compiler fills in at every call site
 * through the Caller attributes. Because every part is optional, a call passes only the parts it
 * has, and an unfilled part reaches the implementation as null, exactly like a part passed as
 * null. Value-type parts are boxed at every call, whatever the implementation later does with
 * them.
 */
using System.Runtime.CompilerServices;

namespace Soltano.Logger.Contracts
{
    /// <summary>
    /// The log that the Soltano server, its drivers and protocols write to: one method a log
    /// category, each taking up to thirteen message parts and the caller's place.
    /// </summary>
    public interface ISoltanoLog
    {
        void Shutdown();

        /// <summary>
        /// A caller should not pass method, file or line itself, because values given explicitly
        /// replace the compiler-supplied ones. A fourteenth positional argument does not become a
        /// message part: a string binds to method, and any other type fails to compile.
        /// </summary>
        void Std(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);

        /// <summary>
        /// Same shape as Std. Only the method chosen tells the implementation which category the
        /// entry belongs to.
        /// </summary>
        void Neop(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);

        void Dbg(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);

        void Any(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);

        void Abort(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);

        /// <summary>
        /// Same shape as the other categories; parts are joined or formatted only by the
        /// implementation, never by the caller.
        /// </summary>
        void Error(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);

        /// <summary>
        /// An exception passed here is just another object part, since the signature gives it no
        /// parameter of its own.
        /// </summary>
        void Catch(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);

        /// <summary>
        /// Unlike the category methods, Sync takes fixed arguments: the step from SyncSteps, a
        /// name, the object being synchronised and one optional extra value typed as object,
        /// followed by the same compiler-filled caller member, file and line.
        /// </summary>
        void Sync(SyncSteps syncStep, string name, object syncObj, object timeoutOrResult = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0);
    }
}
