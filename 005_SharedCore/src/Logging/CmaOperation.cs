/*
 * Times and logs one operation. Start keeps the name and caller details, sets the starting State
 * and starts the stopwatch. Succeed and Fail then change State and the result fields, and the
 * write-only setters store the call's context. None of this is logged until Dispose calls End,
 * once, which writes everything as a message or a warning with the elapsed milliseconds.
 */
using System;
using System.Diagnostics;

namespace Shared.Core.Logging
{
    /// <summary>
    /// The operation used once telemetry is initialized. It has its own ID, takes the activity ID
    /// of the logical call as its root activity ID, keeps its result, and logs itself on Dispose.
    /// </summary>
    internal class CmaOperation : Operation
    {
        /// <summary>
        /// Generated once per instance, so Id stays the same for the object's life. RootActivityId
        /// is instead read from Correlation.ActivityId each time it is asked for.
        /// </summary>
        private readonly string _id = Guid.NewGuid().ToString();
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private string _name;
        private string _callingMember;
        private string _callingMemberFile;
        private int _callingMemberLine;
        /// <summary>
        /// InternalCall unless the OperationType setter replaces it; the value appears only as a
        /// string in the End log.
        /// </summary>
        private OperationApiType _operationType = OperationApiType.InternalCall;
        private string _resourceId;
        private string _resourceType;
        private string _targetEndpointAddress;
        private string _callerIpAddress;
        private Exception _exception;
        private object _state;

        /// <inheritdoc />
        public override string Id => _id;

        /// <inheritdoc />
        public override string RootActivityId => Correlation.ActivityId;

        /// <inheritdoc />
        public override OperationApiType OperationType { set { _operationType = value; } }

        /// <inheritdoc />
        public override string ResourceId { set { _resourceId = value; } }

        /// <inheritdoc />
        public override string ResourceType { set { _resourceType = value; } }

        /// <inheritdoc />
        public override string TargetEndpointAddress { set { _targetEndpointAddress = value; } }

        /// <inheritdoc />
        public override string CallerIpAddress { set { _callerIpAddress = value; } }

        /// <inheritdoc />
        protected override Operation Start(string operationName,
            ResultState defaultStartState = DefaultStartState,
            string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
            // The caller details are kept because Dispose has none of its own and passes these to
            // End.
            _name = operationName;
            _callingMember = callingMember;
            _callingMemberFile = callingMemberFile;
            _callingMemberLine = callingMemberLine;
            State = defaultStartState;
            // Timing runs from here until Dispose stops it in End, so the logged milliseconds
            // cover the whole using block.
            _stopwatch.Start();
            return base.Start(operationName, defaultStartState, callingMember, callingMemberFile, callingMemberLine);
        }

        /// <inheritdoc />
        public override void Succeed(string resultSignature = null, string resultDetails = null, string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
            State = ResultState.Success;
            // A null argument keeps the earlier value, so calling Succeed() with no arguments does
            // not erase a signature set before. The caller arguments are not used here.
            ResultSignature = resultSignature ?? ResultSignature;
            ResultDetails = resultDetails ?? ResultDetails;
        }

        /// <inheritdoc />
        public override void Fail(string resultSignature = null,
            string resultDetails = null, Exception exception = null, object state = null, ResultState failureState = ResultState.Failure,
            string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
            State = failureState;
            ResultSignature = resultSignature ?? ResultSignature;
            ResultDetails = resultDetails ?? ResultDetails;
            _exception = exception ?? _exception;
            _state = state ?? _state;
            // Counts each Fail call: failing twice gives 2, while State keeps only the last
            // failureState.
            ErrorCount++;
        }

        /// <inheritdoc />
        protected override void End(string resultSignature = null, string resultDetails = null, Exception exception = null, object state = null,
            string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
            _stopwatch.Stop();
            // For example, an operation named GetUser that succeeds after 42 ms gives "Operation
            // GetUser ended Success in 42 ms".
            var message = $"Operation {_name} ended {State} in {_stopwatch.ElapsedMilliseconds} ms";
            var operationState = new
            {
                Id,
                RootActivityId,
                OperationType = _operationType.ToString(),
                ResourceId = _resourceId,
                ResourceType = _resourceType,
                TargetEndpointAddress = _targetEndpointAddress,
                CallerIpAddress = _callerIpAddress,
                ResultSignature = resultSignature,
                ResultDetails = resultDetails,
                State = state,
                Properties = GetPropertyBag(),
            };

            // Undefined is treated like success and logged as a plain message. Any other state,
            // including a custom failureState, is logged as a warning with the exception.
            if (State == ResultState.Success || State == ResultState.Undefined)
            {
                EventTrace.Log.Message(message, operationState, null, callingMember, callingMemberFile, callingMemberLine);
            }
            else
            {
                EventTrace.Log.Warning(message, exception, operationState, null, callingMember, callingMemberFile, callingMemberLine);
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // Without this guard, a second Dispose would log the operation again and dispose the
            // base again.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            // End logs whatever Succeed or Fail set last, and it runs before base.Dispose.
            End(ResultSignature, ResultDetails, _exception, _state, _callingMember, _callingMemberFile, _callingMemberLine);
            base.Dispose();
        }
    }
}
