/*
 * Checks that CSystemPasswordDlg closes with OK after B_OK and hands the typed text to the
 * CPassword, whose check then accepts the right password in any case and rejects an empty one.
 */
using System.Windows.Forms;
using DllShare;
using Xunit;

namespace Tests
{
    public class CSystemPasswordDlgTests
    {
        private static CPassword Enter(string Typed)
        {
            CPassword Password = new CPassword("Secret");
            Ui.Run(() =>
            {
                using (CSystemPasswordDlg Dialog = new CSystemPasswordDlg(Password))
                {
                    Dialog.Show();
                    Dialog.Controls["TB_Password"].Text = Typed;
                    ((Button)Dialog.Controls["B_OK"]).PerformClick();
                    Assert.Equal(DialogResult.OK, Dialog.DialogResult);
                }
            });
            return Password;
        }

        [Fact]
        public void RightPasswordInAnyCaseIsAccepted()
        {
            // sECRET matches because the dialog and CPassword both lower their side.
            Assert.True(Enter("sECRET").ChkPassword());
        }

        [Fact]
        public void EmptyPasswordClosesWithoutAcceptance()
        {
            Assert.False(Enter("").ChkPassword());
        }
    }
}
