/*
 * Declares how long work reports progress, status and sub-status text and completion, and checks
 * whether it was cancelled.
 */
namespace LogonEight.Types.Interface
{
    public interface IProgressContext
    {
        void UpdateProgress(double progress);
        void UpdateStatus(string status);
        void UpdateSubStatus(string status);
        void Finish();
        bool Cancelled { get; }
    }
}
