/*
 * Describes a service operation job: its id, name, user, type and state, along with the number of
 * completed tasks and its execution batch size.
 */
namespace Shared.Resource.ServiceOps
{
    using Newtonsoft.Json;

    public class ServiceOperationJobResource
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string UserId { get; set; }

        public int CompletedTasksCount { get; set; }

        public ServiceOperationJobType Type { get; set; }

        public int ExecutionBatchSize { get; set; }

        public ServiceOperationState State { get; set; }
    }
}
