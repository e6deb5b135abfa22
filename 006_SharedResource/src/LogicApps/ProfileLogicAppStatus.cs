using System.Collections.ObjectModel;
using System.Linq;

namespace Shared.Resource.LogicApps
{
    public class ProfileLogicAppStatus
    {
        public WorkflowState WorkflowState { get; set; }
        public WorkflowRunStatus RunStatus { get; set; }
        public string RunStartTime { get; set; }
        public string RunEndTime { get; set; }

        public string DataExtractionErrorFileUrl { get; set; }
        public string ExtractionStartTime { get; set; }
        public Collection<SchoolExtractionStatus> SchoolExtractionStatus { get; set; }
        public string LastUpdatedTime { get; set; }


        public bool IsRunInProgress() {
            return this.RunStatus == WorkflowRunStatus.Running || this.RunStatus == WorkflowRunStatus.Waiting;
        }

        public bool IsExtractionInProgress()
        {
            if (this.IsRunInProgress())
            {
                return true;
            }
            // The RunInProgress can be false while the ingestion could still be happening
            // as the data is flowed through a batching queue that is async to the extraction process. 
            // Until all the flow messages for a extraction are complete the extraction is 
            // considered to be in progress. The ProcessIngest trigger tracks the flow status 
            // per extraction and sets the ExtractionStartTime to null when all messages 
            // for a extraction have been processed
            if (string.IsNullOrEmpty(this.ExtractionStartTime))
            {
                return false;
            }
            return true;
        }

        public bool IsLogicAppEnabled()
        {
            return this.WorkflowState == WorkflowState.Enabled ||
                this.IsRunInProgress();
        }

        public bool IsRunFailed()
        {
            return new[] {
                        WorkflowRunStatus.Suspended,
                        WorkflowRunStatus.Skipped,
                        WorkflowRunStatus.Ignored,
                        WorkflowRunStatus.Aborted,
                        WorkflowRunStatus.Cancelled,
                        WorkflowRunStatus.Faulted,
                        WorkflowRunStatus.Failed,
                        WorkflowRunStatus.TimedOut
                    }.Contains(this.RunStatus);
        }
    }
}
