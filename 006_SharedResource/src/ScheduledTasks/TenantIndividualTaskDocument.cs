/*
 * Describes a tenant-wide task document whose id is tenant, metadata type and task type joined by
 * dots, without any profile part.
 */
namespace Shared.Resource.ScheduledTasks
{
    public class TenantIndividualTaskDocument : IndividualTaskDocument
    {
        protected override string CreatedDocumentId()
        {
            return this.TenantId + "." + this.SdsMetadataDocumentType.ToString() + "." + this.TaskType.ToString();
        }
    }
}
