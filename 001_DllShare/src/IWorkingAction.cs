/*
 * Interface that takes an integer count through SetCount and a parameterless SetAction call.
 */
namespace DllShare
{
    public interface IWorkingAction
    {
        void SetCount(int n);
        void SetAction();
    }
}
