/*
 * Declares one member that maps a file name to a local file path.
 */
namespace X_CuneiformMemory
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
    }
}
