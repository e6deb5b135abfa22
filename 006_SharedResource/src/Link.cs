namespace Shared.Resource
{
    /// <summary>
    /// HATEOAS Activity link.
    ///
    /// Links are used to return the URL of the specific target activity.
    ///
    /// Links are intended for:
    /// - Message endpoints, like aggregation hubs, inbox triage, and experiences such as conversations and task reminders.
    /// - Providers, like email providers, attachment providers, card providers, task providers, and action providers.
    /// - Help and support. You can point support providers like Stackoverflow to contextual pages related to specific activities to make getting support easier.
    /// </summary>
    public class Link
    {
        private string title, href;
        /// <summary>
        /// Creates a <see cref="Link"/> instance.
        /// </summary>
        public Link()
        {

        }

        public Link(string href)
        {
            this.href = href;
        }

        public Link(string title, string href)
        {
            this.title = title;
            this.href = href;
        }

        /// <summary>
        /// Gets or sets the title of the link.
        /// </summary>
        public string Title { get { return title; } set { title = value; } }

        /// <summary>
        /// Gets or sets the link URI.
        /// </summary>
        public string Href { get { return href; } set { href = value; } }
    }

    /// <summary>
    /// Represents a dictionary of links, specifying how will the client be able to read and edit a resource.
    /// </summary>
    public class Links
    {
        /// <summary>
        /// Gets or sets the link which can be used by client to do a GET operation to read a resource.
        /// </summary>
        public Link Self { get; set; }
    }
}
