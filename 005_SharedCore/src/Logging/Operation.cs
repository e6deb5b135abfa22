using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;

using Microsoft.Cloud.InstrumentationFramework.Events;

namespace Shared.Core.Logging
{
    /// <summary>
    /// This class represents each operation and pushes each operation instance into CallContext within the current code execution path.
    /// This allows to keep data logically tied with methods execution in current thread context without explicitly passing data as parameters
    /// </summary>
    public class Operation : IDisposable
    {
        private static readonly string DummyId = "99999999-9999-9999-9999-999999999999";

        /// <summary>
        /// Describes a API caller type
        /// </summary>
        public enum OperationApiType
        {
            /// <summary>
            /// Operation represents an API call
            /// </summary>
            ServiceApi = 1,

            /// <summary>
            /// Operation represents not an API call
            /// </summary>
            InternalCall = 0
        }

        /// <summary>
        /// Represents final values of operation result
        /// </summary>
        public enum ResultState
        {
            /// <summary>
            /// Undefined result state
            /// </summary>
            Undefined = -1,

            /// <summary>
            /// Operation was successful
            /// </summary>
            Success = 1,

            /// <summary>
            /// Operation failed
            /// </summary>
            Failure = 3,

            /// <summary>
            /// Operation completed due to time out error
            /// </summary>
            Timeout = 4,

            /// <summary>
            /// Operation completed due to error from client passed parameters and so,  reported as failed to telemetry pipeline
            /// </summary>
            ClientError = 2
        }

        /// <summary>
        /// Start an operation
        /// </summary>
        /// <param name="name">Operation name</param>
        /// <param name="callingMember"></param>
        /// <param name="callingMemberFile"></param>
        /// <param name="callingMemberLine"></param>
        /// <returns>Operation instance</returns>
        public static Operation StartNew(string name,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            Operation operation = EventTrace.Log.IsInitialized
                ? new CmaOperation()
                : new Operation();
            return operation.Start(name, ResultState.Undefined, callingMember, callingMemberFile, callingMemberLine);
        }

        /// <summary>
        /// ID of the entire processing pipeline. Set once at the beginning and is not mutable.
        ///   Recommended format: "[cell name]/[provider id]/[gateway/edge/agent id]/[partner id as supplier name]"
        /// </summary>
        public virtual string Id => DummyId;

        /// <summary>
        /// Goes to checker or ant to indicate partial, and retryable error state
        /// </summary>
        public virtual bool HasErrors => ErrorCount > 0;

        /// <summary>
        /// Azure activity ID , equals to IT-TotalLatency-Server. Set once at the beginning and is not mutable.
        /// </summary>
        public virtual string RootActivityId => DummyId;

        /// <summary>
        /// To determine if an operation is for a Service Request
        /// </summary>
        public virtual OperationApiType OperationType { set { } }

        /// <summary>
        /// To support checker - represent downstream guid to track latency - Downstream is SL and ADF
        /// </summary>
        public virtual string ResourceId { set { } }

        /// <summary>
        /// To determine the type of the resource
        /// </summary>
        public virtual string ResourceType { set { } }

        /// <summary>
        /// for downstream latency tracking. represent server address and do NOT log domain. Protocol://Host[:port]
        /// </summary>
        public virtual string TargetEndpointAddress { set { } }

        /// <summary>
        /// For downstream latency tracking. Log caller IP
        /// </summary>
        public virtual string CallerIpAddress { set { } }
        /// <summary>
        ///  Additional result information
        /// </summary>
        public string ResultDetails { get; set; }

        /// <summary>
        ///  Additional error result description
        /// </summary>
        public string ResultSignature { get; set; }

        /// <summary>
        /// To override result after call to Succeded() or Failed() methods
        /// </summary>
        public ResultState State { get; protected set; }

        public static Operation CurrentOperation => CallContext.LogicalGetData(CallContextCurrentOperation) as Operation;

        protected bool _disposed;

        private Operation _parentOperation;

        protected ConcurrentDictionary<string, string> ExtensionData { get; set; } = new ConcurrentDictionary<string, string>();

        // allows to track events happened outside the automatically managed scopes,
        // though these events are important to take into account for overall operation status
        protected int ErrorCount;

        protected Operation()
        {
            State = ResultState.Undefined;
        }

        /// <summary>
        /// Call context variable, is used with logical call context, e.g. current thread execution pipeline
        /// </summary>
        protected const string CallContextCurrentOperation = "Edu-CurrentOperation";
        protected const string CallContextParentOperation = "Edu-ParentOperation";

        protected const ResultState DefaultStartState = ResultState.Undefined;

        /// <summary>
        /// Start new operation
        /// </summary>
        /// <param name="operationName">Operation name</param>
        /// <param name="defaultStartState">Specify result in case if Succeed() or Fail() methods are not called</param>
        /// <param name="callingMember"></param>
        /// <param name="callingMemberFile"></param>
        /// <param name="callingMemberLine"></param>
        /// <returns></returns>
        protected virtual Operation Start(string operationName,
            ResultState defaultStartState = DefaultStartState,
            string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
            Operation parentOperation = (Operation) CallContext.LogicalGetData(CallContextCurrentOperation);
            _parentOperation = parentOperation;
            // Copy parent info to child
            if (parentOperation != null)
            {
                CallContext.LogicalSetData(CallContextParentOperation, parentOperation);
                AddPropertyBag(parentOperation.GetPropertyBag());
            }

            CallContext.LogicalSetData(CallContextCurrentOperation, this);

            return this;
        }

        #region Dictionary manipulation
        /// <summary>
        /// Add additional property to log record as key and value pair
        /// This method is used to add additional technical properties to specific operation
        /// </summary>
        /// <param name="key">Property name which can be alphanumeric and underscored </param>
        /// <param name="value">Value which may not be empty</param>
        public virtual void AddProperty(string key, string value)
        {
            if (String.IsNullOrWhiteSpace(key) || String.IsNullOrEmpty(value))
                return;

            ExtensionData.AddOrUpdate(key, value, (k, v) => v.Split(';').Contains(value) ? v : string.Join(";", v, value));
        }

        /// <summary>
        /// Add properties to log record as key value pairs, e.g. dictionary
        /// </summary>
        /// <param name="propertyBag">Dictionary of properties which may not be empty</param>
        public virtual void AddPropertyBag(IDictionary<string, string> propertyBag)
        {
            foreach (KeyValuePair<string, string> kv in propertyBag)
            {
                AddProperty(kv.Key, kv.Value);
            }
        }

        /// <summary>
        ///  Checks and set result as succeeded
        /// </summary>
        /// <param name="resultSignature">Represents category of success</param>
        /// <param name="resultDetails">Represents details of success</param>
        public virtual void Succeed(string resultSignature = null, string resultDetails = null, string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
        }

        /// <summary>
        ///  Checks and set operation result as failed
        /// </summary>
        /// <param name="resultSignature">Represents category of failure and will be used facet on dashboard</param>
        /// <param name="resultDetails">Represents details of failure</param>
        /// <param name="exception">Write exception reason and stack</param>
        /// <param name="state">Represents current state of exit, e.g. an object</param>
        /// <param name="failureState">Failed or client error</param>
        /// <param name="callingMember"></param>
        /// <param name="callingMemberFile"></param>
        /// <param name="callingMemberLine"></param>
        public virtual void Fail(string resultSignature = null,
            string resultDetails = null, Exception exception = null, object state = null, ResultState failureState = ResultState.Failure,
            string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Complete operation, dispose scoped resource and update recorded record in repository
        /// </summary>
        /// <param name="resultSignature"></param>
        /// <param name="resultDetails"></param>
        /// <param name="exception"></param>
        /// <param name="state"></param>
        protected virtual void End(string resultSignature = null, string resultDetails = null, Exception exception = null, object state = null,
            string callingMember = "", string callingMemberFile = "", int callingMemberLine = 0)
        {
        }

        public virtual IDictionary<string, string> GetPropertyBag()
        {
            return ExtensionData.ToDictionary(x => x.Key, x => x.Value);
        }

        #endregion

        #region IDisposable pattern

        public virtual void Dispose()
        {
            Operation parentOperation = _parentOperation;
            if (parentOperation != null)
            {
                CallContext.LogicalSetData(CallContextCurrentOperation, parentOperation);
                CallContext.LogicalSetData(CallContextParentOperation, parentOperation._parentOperation);
                return;
            }

            CallContext.FreeNamedDataSlot(CallContextCurrentOperation);
            CallContext.FreeNamedDataSlot(CallContextParentOperation);
        }

        #endregion
    }

}
