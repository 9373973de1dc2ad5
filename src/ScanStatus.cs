/*
 * Receives scan progress: status text, a progress fraction and completion.
 */
namespace Riptide.Common
{
    public interface ScanStatus
    {
        void UpdateStatus(string status);
        void SetProgress(float percentage);
        void DoneProcessing();
    }
}
