/*
 * Azure Table Storage entity for one named setting: new instances go in the "SDS" partition and
 * the setting name is the row key.
 */
using Microsoft.WindowsAzure.Storage.Table;

namespace Shared.Resource
{
    public class ServiceSetting : TableEntity
    {
        public const string PartitionKeyValue = "SDS";

        public ServiceSetting()
        {
            SettingPartitionKey = PartitionKeyValue;
        }

        /// <summary>
        /// IgnoreProperty keeps these aliases out of stored columns, since PartitionKey and RowKey
        /// are already saved.
        /// </summary>
        [IgnoreProperty]
        public string SettingPartitionKey
        {
            get => this.PartitionKey;
            private set
            {
                this.PartitionKey = value;
            }
        }

        [IgnoreProperty]
        public string Name
        {
            get => this.RowKey;
            set
            {
                this.RowKey = value;
            }
        }

        public string Value { get; set; }
    }
}
