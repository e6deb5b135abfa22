using Bond;
using Ifx;

namespace Shared.Core.Logging
{
    /// <summary>
    /// Base class for Ifx events to include a name and state.
    /// Two fields were chosen as a light-weight representation, other candidates include: EntityType, FriendlyName, Tag
    /// Common naming pattern is EventAction or ActionEvent, using present tense.
    /// </summary>
    [Schema]
    public class ExtendedBondObject : AuditSchema
    {
        [Id(10)]
        public string Name { get; set; }

        [Id(20)]
        public string State { get; set; }
    }
}
