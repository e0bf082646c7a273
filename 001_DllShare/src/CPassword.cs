namespace DllShare
{
    public class CPassword
    {
        public const string SupportWebAddress = "https://pingtool.example";

        private string SystemPassword;
        private string InputPassword;

        // The caller hands in the system password; it is kept in lower case because
        // CSystemPasswordDlg lowers what is typed.
        public CPassword(string _SystemPassword)
        {
            SystemPassword = _SystemPassword.ToLowerInvariant();
        }

        public void SetPassword(string _Password)
        {
            InputPassword = _Password;
        }

        public bool ChkPassword()
        {
            return InputPassword == SystemPassword;
        }
    }
}
