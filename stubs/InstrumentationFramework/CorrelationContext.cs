// Stand-in for the telemetry agent's CorrelationContext: the activity id and the correlation
// context of the current logical call. Both flow with the call (across awaits) and are made on
// first use, so Get never hands back null bytes.
using System;
using System.Threading;

namespace Microsoft.Cloud.InstrumentationFramework
{
    public static class CorrelationContext
    {
        private static readonly AsyncLocal<Guid?> ActivityId = new AsyncLocal<Guid?>();
        private static readonly AsyncLocal<byte[]> Context = new AsyncLocal<byte[]>();

        /// <summary>
        /// Gets the activity id of the current logical call, starting one when there is none.
        /// </summary>
        /// <returns>The activity id.</returns>
        public static Guid GetActivityId()
        {
            if (!ActivityId.Value.HasValue)
            {
                ActivityId.Value = Guid.NewGuid();
            }

            return ActivityId.Value.Value;
        }

        /// <summary>
        /// Sets the activity id of the current logical call.
        /// </summary>
        /// <param name="activityId">The activity id.</param>
        public static void SetActivityId(Guid activityId)
        {
            ActivityId.Value = activityId;
        }

        /// <summary>
        /// Gets the correlation context of the current logical call; when none was set, it is made
        /// from the activity id.
        /// </summary>
        /// <returns>The serialized correlation context.</returns>
        public static byte[] Get()
        {
            if (Context.Value == null)
            {
                Context.Value = GetActivityId().ToByteArray();
            }

            return (byte[])Context.Value.Clone();
        }

        /// <summary>
        /// Sets the correlation context of the current logical call, as received from a caller.
        /// </summary>
        /// <param name="context">The serialized correlation context.</param>
        public static void Set(byte[] context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            Context.Value = (byte[])context.Clone();
        }
    }
}
