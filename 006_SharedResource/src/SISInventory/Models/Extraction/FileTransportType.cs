namespace Shared.Resource.SISInventory.Models.Extraction
{
    /// <summary>
    /// Data source transport type.
    /// </summary>
    public enum FileTransportType
    {
        AzureBlobTransport
    }
}
