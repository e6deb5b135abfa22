/*
 * Checks ExceptionHttpStatusCodeMapper against a table of exceptions and expected status codes,
 * and checks ExceptionAnalyzer.FindException on a nested exception tree. The two
 * WebClientException rows show that a not-found status passes through, while a bad request becomes
 * an internal server error.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Web.Http;
using Shared.Core.ExceptionHandling;
using Shared.Core.Exceptions;
using Shared.Core.Utilities;
using Xunit;

namespace Tests.SharedCore
{
    [Collection(SharedCoreCollection.Name)]
    public class ExceptionTests
    {
        /// <summary>
        /// Expression-bodied, so each read builds fresh exception objects.
        /// </summary>
        public static TheoryData<Exception, HttpStatusCode> Mappings => new TheoryData<Exception, HttpStatusCode>
        {
            { new UserUnauthorizedException("no"), HttpStatusCode.Unauthorized },
            { new NotFoundException<ExceptionTests>("42"), HttpStatusCode.NotFound },
            { new NotImplementedException(), HttpStatusCode.NotImplemented },
            { new WebClientException("gone", HttpStatusCode.NotFound), HttpStatusCode.NotFound },
            { new WebClientException("bad", HttpStatusCode.BadRequest), HttpStatusCode.InternalServerError },
            { new ServiceWebException("busy", HttpStatusCode.Conflict, "Try later"), HttpStatusCode.Conflict },
            { new HttpResponseException(HttpStatusCode.Forbidden), HttpStatusCode.Forbidden },
        };

        [Theory]
        [MemberData(nameof(Mappings))]
        public void Mapper_GivesEachExceptionItsStatusCode(Exception exception, HttpStatusCode expected)
        {
            Assert.Equal(expected, new ExceptionHttpStatusCodeMapper().MapException(exception));
        }

        [Fact]
        public void Analyzer_FindsANestedExceptionThroughAggregates()
        {
            var socket = new SocketException((int)SocketError.ConnectionRefused);
            // The socket exception sits in the aggregate's second branch, under two levels of
            // InnerException, so the search must pass the first inner exception and follow inner
            // chains. No TimeoutException appears anywhere, so null is expected.
            var error = new AggregateException(new InvalidOperationException("first"), new HttpRequestException("send", new WebException("io", socket)));

            Assert.Same(socket, ExceptionAnalyzer.FindException<SocketException>(error));
            Assert.Null(ExceptionAnalyzer.FindException<TimeoutException>(error));
        }
    }
}
