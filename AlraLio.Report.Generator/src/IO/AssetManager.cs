/*
 * Finds the report's image assets in an Assets folder under the process's current working
 * directory and returns each one as text from the injected IFileManager, so builders can embed
 * images without handling paths. Each public getter joins the folder path with one fixed file name
 * and passes it to GetFileAsBase64. Nothing is cached, so every call reads the file again.
 */
namespace AlraLio.Report.Generator.IO
{
    public class AssetManager : IAssetManager
    {
        public const string ASSETS_FOLDER_NAME = "Assets";
        public const string ALRALIO_LOGO_FILE_NAME = "logo.png";
        public const string SUCCESS_STATUS_FILE_NAME = "success-status.png";
        public const string FAILED_STATUS_FILE_NAME = "failed-status.png";
        public const string PENDING_STATUS_FILE_NAME = "pending-status.png";

        private readonly IFileManager _fileManager;

        public AssetManager(IFileManager fileManager)
        {
            // A null file manager fails here, at construction, not later at the first image
            // request.
            _fileManager = fileManager ?? throw new ArgumentNullException(nameof(fileManager));
        }

        public string GetAlraLioLogoAsBase64()
        {
            string path = GetAssetPathFromFolder(ALRALIO_LOGO_FILE_NAME);
            return _fileManager.GetFileAsBase64(path);
        }

        public string GetSuccessStatusImageAsBase64()
        {
            string path = GetAssetPathFromFolder(SUCCESS_STATUS_FILE_NAME);
            return _fileManager.GetFileAsBase64(path);
        }

        public string GetFailedStatusImageAsBase64()
        {
            string path = GetAssetPathFromFolder(FAILED_STATUS_FILE_NAME);
            return _fileManager.GetFileAsBase64(path);
        }

        public string GetPendingStatusImageAsBase64()
        {
            string path = GetAssetPathFromFolder(PENDING_STATUS_FILE_NAME);
            return _fileManager.GetFileAsBase64(path);
        }

        private string GetAssetPathFromFolder(string fileName)
        {
            string filePath = Path.Combine(
                GetAssetFolderPath(),
                fileName);

            return filePath;
        }

        /// <summary>
        /// The path follows the current working directory, not the executable's location, so
        /// starting the process from another folder points at a different Assets folder.
        /// </summary>
        public string GetAssetFolderPath()
        {
            string assetFolderPath = Path.Combine(
                Directory.GetCurrentDirectory(),
                ASSETS_FOLDER_NAME);

            return assetFolderPath;
        }
    }
}
