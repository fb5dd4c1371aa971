/*
 * Contract for finding the asset folder and getting the logo and each status image as prefixed
 * Base64 text.
 */
namespace AlraLio.Report.Generator.IO
{
    public interface IAssetManager
    {
        string GetAssetFolderPath();
        string GetFailedStatusImageAsBase64();
        string GetPendingStatusImageAsBase64();
        string GetSuccessStatusImageAsBase64();
        string GetAlraLioLogoAsBase64();
    }
}
