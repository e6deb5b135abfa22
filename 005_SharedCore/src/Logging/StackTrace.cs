using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Shared.Core.Utilities;

namespace Shared.Core.Logging
{
    /// <summary>
    ///     Class provides method to get source method, sourceFile and source line of an exception.
    ///     Combined with CallerMemberName (and related) attributes it provides an alternative for the .NET Framework 4.5.1 version.
    /// </summary>
    /// <example>
    /// <code>
    ///     public void MethodExecutingSomething(string anArgumentValue)
    ///     {
    ///         try
    ///         {
    ///             SomeOtherCall(anArgumentValue);
    ///         }
    ///         catch(Exception ex)
    ///         {
    ///             Log.ExceptionCapture.Log(ex);
    ///         }
    ///     }
    ///     
    ///     [AsyntType]
    ///     public async Task AsyncMethodWrapper()
    ///     {
    ///         try
    ///         {
    ///             await SomeAsyncCall();                
    ///         }
    ///         catch (Exception ex)
    ///         {
    ///             Log.ExceptionCapture.Log(ex);
    ///         }
    ///     }
    /// </code>
    /// </example>
    public static class StackTrace
    {
        static readonly Regex RegexAsyncMethod = new Regex(@"^\<(?<name>\w+)\>\w+");

        /// <summary>
        ///     Validates the outer Exception StackTrace, and tries to find the right StackFrame
        /// </summary>
        /// <param name="exception">The exception thrown</param>
        /// <param name="callingMember" 
        ///         example="[CallerMemberName] string callingMember = &quot;&quot;"/>
        /// <param name="callingMemberFile" 
        ///         example="[CallerFilePath] string callingMemberFile = &quot;&quot;"/>
        /// <param name="callingMemberLine" 
        ///         example="[CallerLineNumber] int callingMemberLine = 0"/>
        /// <param name="sourceMethod">Out variable which will be set to either <paramref name="callingMember" /> or a local variable containing the info about the exception source.</param>
        /// <param name="sourceFile">Out variable which will be set to either <paramref name="callingMemberFile" /> or a local variable containing the info about the exception source.</param>
        /// <param name="sourceLine">Out variable which will be set to either <paramref name="callingMemberLine" /> or a local variable containing the info about the exception source.</param>
        /// <param name="useInnermostException">
        ///     Indicates whether <see cref="TryGetExceptionSourceInfo"/> should try to find the source info of the apparent original exception (in case of an <see cref="AggregateException"/>)
        /// </param>
        /// <param name="findCorrectAsyncMethodName">
        ///     Tries to extract the actual method invoking <paramref name="exception"/> from a class member of a compiled type (<see cref="AsyncStateMachineAttribute"/>)
        /// </param>
        /// <returns><paramref name="exception"/> if parsing the StackTrace was a success, otherwise null</returns>
        public static Exception TryGetExceptionSourceInfo(Exception exception, out string sourceMethod,
            out string sourceFile,
            out int sourceLine, bool useInnermostException = true, bool findCorrectAsyncMethodName = true,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            Check.IfNull(exception).ThrowArgumentException(nameof(exception));

            // assign out variable defaults
            sourceMethod = callingMember;
            sourceFile = callingMemberFile;
            sourceLine = callingMemberLine;

            // get the apparent source exception if useInnermostException is true
            while (useInnermostException && exception.InnerException != null)
                exception = exception.InnerException;

            try
            {
                StackFrame stackFrame = new System.Diagnostics.StackTrace(exception, fNeedFileInfo: true).GetFrame(0);
                if (stackFrame == null)
                {
                    return null;
                }
                    
                string sourceMethodName = GetStackFrameMethodName(stackFrame, findCorrectAsyncMethodName);

                // all exceptions should have a valid source outside these blocks
                sourceMethod = sourceMethodName;
                sourceFile = stackFrame.GetFileName();
                sourceLine = stackFrame.GetFileLineNumber();
            }
            catch
            {
                return null;
            }
            return exception;
        }

        static string GetStackFrameMethodName(StackFrame exStackframe, bool findCorrectAsyncMethodName)
        {
            if (exStackframe.GetMethod() == null)
                return null;

            string sourceMethodName = exStackframe.GetMethod().Name;

            if (findCorrectAsyncMethodName && exStackframe.GetMethod().ReflectedType != null)
            {
                string declaringTypeName = exStackframe.GetMethod()?.ReflectedType?.Name;
                if (declaringTypeName != null && declaringTypeName != sourceMethodName)
                {
                    Match asyncMethodNameMatch = RegexAsyncMethod.Match(declaringTypeName);

                    if (asyncMethodNameMatch.Success)
                    {
                        sourceMethodName = asyncMethodNameMatch.Groups["name"].Value;
                    }
                }
            }
            return sourceMethodName;
        }
    }
}
