/*
 * Error resource with rel "Error" that carries a message and a correlation id.
 */
namespace Shared.Resource
{
    public class ErrorResource : Resource
    {
        private const string RelName = "Error";

        public override string Rel => RelName;

        public string CorrelationId { get; set; }

        public string Message { get; set; }
    }
}
