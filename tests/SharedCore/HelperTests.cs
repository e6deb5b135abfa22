/*
 * Tests the Check guard helpers, ExecuteAndRetryHelper.ExecuteAndRetry, and a set of small
 * utilities: HashGenerator, StackTrace.TryGetExceptionSourceInfo and the SetHeader/GetHeader
 * extensions on HTTP messages. Each Check case pairs a condition that holds with the action that
 * should then run and the exception type it should raise.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Shared.Core.Exceptions;
using Shared.Core.Logging;
using Shared.Core.Utilities;
using Xunit;

namespace Tests.SharedCore
{
    [Collection(SharedCoreCollection.Name)]
    public class HelperTests
    {
        public static TheoryData<Action, Type> FailedChecks => new TheoryData<Action, Type>
        {
            { () => Check.IfNull<string>(null).ThrowArgumentNullException("school"), typeof(ArgumentNullException) },
            { () => Check.IfNullOrEmptyOrBlank(" \t").ThrowArgumentException("name is blank"), typeof(ArgumentException) },
            { () => Check.IfNullOrEmpty(new int[0]).ThrowInvalidOperationException("no rows"), typeof(InvalidOperationException) },
            { () => Check.IfFalse(false).ThrowNotFoundException<HelperTests>("7"), typeof(NotFoundException<HelperTests>) },
            { () => Check.IfTrue(true).Throw(new TimeoutException()), typeof(TimeoutException) },
            { () => Check.IfEmpty(string.Empty).Do(() => throw new FormatException()), typeof(FormatException) },
        };

        // A failed check throws; a passed one does nothing.
        [Theory]
        [MemberData(nameof(FailedChecks))]
        public void Check_ThrowsWhenTheCheckFails(Action failedCheck, Type expected)
        {
            Assert.IsType(expected, Record.Exception(failedCheck));
            // Spaces around a letter are not blank, so this passed check must not throw.
            Check.IfNullOrEmptyOrBlank(" a ").ThrowArgumentException("name is blank");
        }

        /// <summary>
        /// The columns are failures before success, attempt limit, expected error and calls made.
        /// With a limit of 2, two timeouts still succeed on the third call, while three timeouts
        /// stop after three calls with the timeout. A non-timeout error is rethrown after one call.
        /// </summary>
        [Theory]
        [InlineData(2, 2, null, 3)]
        [InlineData(3, 2, typeof(TimeoutException), 3)]
        [InlineData(1, 2, typeof(IndexOutOfRangeException), 1)]
        public async Task ExecuteAndRetry_RetriesOnlyTimeouts(int failures, int maximumAttempts, Type expected, int calls)
        {
            var made = 0;
            Func<Task<int>> action = async () =>
            {
                // Makes the action complete asynchronously, so the helper's awaiting path runs
                // instead of a task that is already finished.
                await Task.Yield();
                if (++made <= failures)
                {
                    throw expected == typeof(IndexOutOfRangeException) ? new IndexOutOfRangeException() : (Exception)new TimeoutException();
                }

                return made;
            };

            var error = await Record.ExceptionAsync(() => ExecuteAndRetryHelper.ExecuteAndRetry(action, TimeSpan.FromMilliseconds(1), maximumAttempts));

            Assert.Equal(expected, error?.GetType());
            Assert.Equal(calls, made);
        }

        [Fact]
        public void Helpers_HashTraceAndSetHeaders()
        {
            // The digest is pinned as a literal, so any change to text encoding or hex formatting
            // fails here.
            Assert.Equal("108ac3b41850b9d3aa283d4c8e82b7904036da488603f984ae75102fae36b068", HashGenerator.GetHashSha256("roster"));

            var error = Record.Exception(() => ReadRosterAsync().Wait());
            // Wait wraps the failure in an AggregateException, so the source info is expected to
            // come from its inner exception. The reported method name is expected to be
            // ReadRosterAsync itself.
            Assert.Same(error.InnerException, StackTrace.TryGetExceptionSourceInfo(error, out var method, out _, out _));
            Assert.Equal(nameof(ReadRosterAsync), method);

            var request = new HttpRequestMessage();
            var response = new HttpResponseMessage(HttpStatusCode.OK);
            request.SetHeader("X-Classroom-TenantId", "tenant-1");
            // Setting the same header twice keeps only the last value, and an absent header reads
            // as null.
            request.SetHeader("X-Classroom-TenantId", "tenant-2");
            response.SetHeader("X-Classroom-Correlation-Id", "c-1");
            Assert.Equal("tenant-2", request.Headers.GetHeader("X-Classroom-TenantId"));
            Assert.Equal("c-1", response.Headers.GetHeader("X-Classroom-Correlation-Id"));
            Assert.Null(request.Headers.GetHeader("X-Classroom-UserId"));
        }

        private static async Task ReadRosterAsync()
        {
            await Task.Yield();
            throw new InvalidOperationException("roster unreadable");
        }
    }
}
