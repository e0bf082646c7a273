/*
 * Interface for forms that report a title and carry out a parameterless Remit.
 */
namespace DllShare
{
    public interface IShareForm
    {
        void Remit();
        string GetTitle();
    }
}
