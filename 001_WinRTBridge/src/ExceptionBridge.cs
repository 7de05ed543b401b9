/*
 * Carries exceptions between managed code and a registered native handler. SetupExceptionHandler
 * stores the handler and also registers HandleException as the fast-call exception hook on
 * MonoBehaviour. From then on, reported exceptions go to the handler as a new store handle plus a
 * formatted text. RaiseException turns a numeric code into a thrown exception.
 * GetExceptionDescription goes the other way and reads a stored exception back into a description
 * record. Invoke runs an action and reports, instead of rethrowing, whatever it throws.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;

namespace WinRTBridge
{
    sealed class ExceptionBridge : global::BridgeInterface.IExceptionHandling
    {
        private static BridgeInterface.ExceptionHandler _exceptionHandler;

        public void SetupExceptionHandler(BridgeInterface.ExceptionHandler handler)
        {
            _exceptionHandler = handler;
            UnityEngine.MonoBehaviour.SetupFastCallExceptionHandler(HandleException);
        }

        public void RaiseException(Int32 exceptionType, String exceptionMessage)
        {
            // Only code 0 is mapped, and it throws UnityException. Any other code returns without
            // doing anything.
            switch (exceptionType)
            {
                case 0:
                    throw new UnityEngine.UnityException(exceptionMessage);
            }
        }

        public BridgeInterface.ExceptionDescription GetExceptionDescription(Int64 handleId)
        {
            var exceptionDescription = new BridgeInterface.ExceptionDescription();
            var obj = GCHandledObjectStore.GCHandleToObject(handleId);
            // The placeholders are filled in first, so if the cast or property reads below throw,
            // the caller still receives a complete record.
            exceptionDescription.condition = "<Exception occured while getting exception description.";
            exceptionDescription.strippedStacktrace = "<Unknown>";
            exceptionDescription.stacktrace = "<Unknown>";
            exceptionDescription.errorNum = 0;
            exceptionDescription.file = "<Unknown>";
            exceptionDescription.line = 0;
            try
            {
                // A handle to something that is not an Exception makes this cast throw. A handle
                // of -1 gives null, so ex.GetType() throws. Both cases end in the catch.
                var ex = (Exception)obj;
                // For example, an InvalidOperationException with message "bad" yields
                // "InvalidOperationException: bad".
                exceptionDescription.condition = ex.GetType().Name + ": " + ex.Message;
                exceptionDescription.stacktrace = ex.StackTrace ?? "";
                exceptionDescription.strippedStacktrace = exceptionDescription.stacktrace;
            }
            catch (Exception e)
            {
                HandleException(e, "GetExceptionDescription(" + handleId + ")");
            }

            return exceptionDescription;
        }


        static internal void HandleException(Exception ex)
        {
            HandleException(ex, null);
        }

        static internal void HandleException(Exception ex, string additionalInfo)
        {
            // Before SetupExceptionHandler has run, or when ex is null, the exception is dropped
            // without any report.
            if (_exceptionHandler != null && ex != null)
            {
                // The exception is handed over as a newly allocated store handle with a reference
                // count of 1, along with a text block listing message, type, source, inner
                // message, extra info and stack trace.
                _exceptionHandler(GCHandledObjectStore.ObjectToGCHandle(ex), string.Format("Exception: {0}\nType: {1}\nModule: {2}\nInnerException: {3}\nAdditionalInfo:{4}\n{5}",
                    ex.Message,
                    ex.GetType().FullName,
                    ex.Source,
                    ex.InnerException != null ? ex.InnerException.Message : "<No Data>",
                    additionalInfo != null ? additionalInfo : "<No Data>",
                    ex.StackTrace));
            }
        }

        /// <summary>
        /// Exceptions thrown by the action stop here after being reported and do not reach the
        /// caller.
        /// </summary>
        static internal void Invoke(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }
}
