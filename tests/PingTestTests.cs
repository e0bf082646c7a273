/*
 * Exercises the PingTest windows: a ping scan over a loopback range, the version dialog's label
 * and mail button image, and the exit menu item.
 */
using System.Linq;
using System.Windows.Forms;
using PingTest;
using Xunit;

namespace Tests
{
    public class PingTestTests
    {
        [Fact]
        public void PingScanListsEveryHostOfTheRange()
        {
            Ui.Run(() =>
            {
                using (CMainForm Form = new CMainForm())
                {
                    Form.Show();
                    // The three boxes give the first three octets, and the scan covers hosts 0 to
                    // 255 of that range.
                    Form.Controls["TB_IPアドレス1"].Text = "127";
                    Form.Controls["TB_IPアドレス2"].Text = "0";
                    Form.Controls["TB_IPアドレス3"].Text = "0";
                    Button B_テスト = (Button)Form.Controls["B_テスト"];
                    B_テスト.PerformClick();
                    // The second click must not lead to a second scan, since each host may appear
                    // only once.
                    B_テスト.PerformClick();
                    DataGridView Grid = (DataGridView)Form.Controls["DGB_PING結果"];
                    Ui.PumpUntil(() => B_テスト.Enabled);

                    // Every host once; Mono's event queue can hand a burst of reports over out of order.
                    Assert.Equal(Enumerable.Range(0, 256).Select(Host => "127.0.0." + Host),
                        Grid.Rows.Cast<DataGridViewRow>().Select(Row => (string)Row.Cells[0].Value).OrderBy(Address => int.Parse(Address.Substring(8))));
                    // 127.0.0.x are loopback addresses, so every host is expected to answer.
                    Assert.All(Grid.Rows.Cast<DataGridViewRow>(), Row => Assert.Equal("○", Row.Cells[1].Value));
                }
            });
        }

        [Fact]
        public void VersionDialogShowsTheMailButtonImage()
        {
            Ui.Run(() =>
            {
                using (Cバージョン情報 Box = new Cバージョン情報())
                {
                    Box.Show();
                    Assert.Equal("Ping Test Ver. 1.21", Box.Controls["L_Version"].Text);
                    // The mail button must have its image loaded.
                    Assert.NotNull(((Button)Box.Controls["B_TxMail"]).Image);
                }
            });
        }

        [Fact]
        public void ExitMenuClosesTheMainWindow()
        {
            Ui.Run(() =>
            {
                CMainForm Form = new CMainForm();
                Form.Show();
                // The first item of the first menu is exit; clicking it must close and dispose the
                // form.
                MenuItem Exit = Form.Menu.MenuItems[0].MenuItems[0];
                Assert.Equal("アプリケーションの終了", Exit.Text);
                Exit.PerformClick();
                Assert.True(Form.IsDisposed);
            });
        }
    }
}
