namespace Shared.Resource.OrganizationService
{
    using Core.Models;
    using System.Collections.Generic;

    /// <inheritdoc />
    /// <summary>
    ///     The search mapping.
    /// </summary>
    public class SearchMapping : ICachable
    {
        /// <summary>
        ///     Constructs a new instance of <see cref="SearchMapping" />
        /// </summary>
        public SearchMapping()
        {
            this.SchoolMapping = new Dictionary<string, string> { };
            this.SectionMapping = new Dictionary<string, string> { };
            this.TeacherMapping = new Dictionary<string, string> { };
            this.StudentMapping = new Dictionary<string, string> { };
        }

        /// <inheritdoc />
        public string Id { get; set; }

        /// <summary>
        ///     Gets or sets the school mapping.
        /// </summary>
        public Dictionary<string, string> SchoolMapping { get; set; }

        /// <summary>
        ///     Gets or sets the section mapping.
        /// </summary>
        public Dictionary<string, string> SectionMapping { get; set; }

        /// <summary>
        ///     Gets or sets the teacher mapping.
        /// </summary>
        public Dictionary<string, string> TeacherMapping { get; set; }

        /// <summary>
        ///     Gets or sets the student mapping.
        /// </summary>
        public Dictionary<string, string> StudentMapping { get; set; }
    }
}
